using System;

using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Data.Mapping.TransportRequests
{
    /// <summary>
    /// Yük Talebi İzleme Listesi Map
    /// </summary>
    public class TransportRequestWatchListMap : AppEntityTypeConfiguration<TransportRequestWatchList>
    {

        #region Constructors

        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TransportRequestWatchListMap() : base()
        {
            // A watch list entry needs a company and the user who added it; the owner company,
            // location and vehicle type are nullable filters left empty when unused.
            this.HasKey(x => x.Id);

            /* İlişkiler */
            // Company (Tek - Birden Çoğa İlişki)
            this.HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);

            // Transport Request Owner Company (Nullable) - TransportRequest'e doğrudan bağlantı yok
            this.HasOptional(x => x.TransportRequestOwnerCompany).WithMany().HasForeignKey(x => x.TransportRequestOwnerCompanyId).WillCascadeOnDelete(false);

            // Loading Country (Nullable)
            this.HasOptional(x => x.LoadingCountry).WithMany().HasForeignKey(x => x.LoadingCountryId).WillCascadeOnDelete(false);

            // Loading City (Nullable)
            this.HasOptional(x => x.LoadingCity).WithMany().HasForeignKey(x => x.LoadingCityId).WillCascadeOnDelete(false);

            // Loading Town (Nullable)
            this.HasOptional(x => x.LoadingTown).WithMany().HasForeignKey(x => x.LoadingTownId).WillCascadeOnDelete(false);

            // Transport Vehicle Type (Nullable)
            this.HasOptional(x => x.TransportVehicleType).WithMany().HasForeignKey(x => x.TransportVehicleTypeId).WillCascadeOnDelete(false);

            // Added By User (Tek - Birden Çoğa İlişki)
            this.HasRequired(x => x.AddedByUser).WithMany().HasForeignKey(x => x.AddedByUserId).WillCascadeOnDelete(false);
        }

        #endregion

    }
}
