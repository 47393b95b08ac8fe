using System;

using CaldeTec.Core.Domain.TransportRequests;

namespace CaldeTec.Data.Mapping.TransportRequests
{
    /// <summary>
    /// Yük Talebi Map
    /// </summary>
    public class TransportRequestMap : AppEntityTypeConfiguration<TransportRequest>
    {

        #region Constructors

        /// <summary>
        /// Varsayılan Yapıcı
        /// </summary>
        public TransportRequestMap() : base()
        {
            // Every relationship below turns cascade off, so deleting a company, user, status,
            // vehicle type or category that a request still points to fails at the database
            // instead of removing the request.
            this.HasKey(x => x.Id);

            this.Property(x => x.TransportRequestNumber).HasMaxLength(20);
            // Precision 18, 2 keeps two decimal places, so a volume of 12.345 is stored rounded to
            // 12.35 by the database.
            this.Property(x => x.TotalTransportVolume).HasPrecision(18, 2);
            this.Property(x => x.TotalTransportWeight).HasPrecision(18, 2);
            this.Property(x => x.AverageVolumePerVehicle).HasPrecision(18, 2);
            this.Property(x => x.AverageWeightPerVehicle).HasPrecision(18, 2);
            this.Property(x => x.DailyTonnage).HasPrecision(18, 2);
            this.Property(x => x.MonthlyTonnage).HasPrecision(18, 2);
            // The licence ids are held in one text column rather than a link table, so a list
            // longer than 500 characters is rejected on save.
            this.Property(x => x.RequiredLicenseIds).HasMaxLength(500);


            /* Ignore */
            this.Ignore(x => x.TransportRequestType);
            // Ignored members have no column; their values are lost on save and are not filled in
            // on load.
            this.Ignore(x => x.TransportRequestBiddingType);
            this.Ignore(x => x.TransportRequestPaymentType);

            /* İlişkiler */
            // Company (Tek - Birden Çoğa İlişki)
            this.HasRequired(x => x.Company).WithMany().HasForeignKey(x => x.CompanyId).WillCascadeOnDelete(false);

            // User (Tek - Birden Çoğa İlişki)
            this.HasRequired(x => x.User).WithMany().HasForeignKey(x => x.UserId).WillCascadeOnDelete(false);

            // Transport Vehicle Type (Tek - Birden Çoğa İlişki) 
            this.HasOptional(x => x.TransportVehicleType).WithMany().HasForeignKey(x => x.TransportVehicleTypeId).WillCascadeOnDelete(false);

            // Transport Vehicle Box Type (Nullable - Tek Yönlü)
            this.HasOptional(x => x.TransportVehicleBoxType).WithMany().HasForeignKey(x => x.TransportVehicleBoxTypeId).WillCascadeOnDelete(false);

            // Transport Request Status(Tek - Birden Çoğa İlişki) 
            this.HasRequired(x => x.TransportRequestStatus).WithMany().HasForeignKey(x => x.TransportRequestStatusId).WillCascadeOnDelete(false);

            // Deleted By User (nullable)
            this.HasOptional(x => x.DeletedByUser).WithMany().HasForeignKey(x => x.DeletedByUserId).WillCascadeOnDelete(false);

            // Targeting Category (Tek - Birden Çoğa İlişki)
            this.HasOptional(x => x.TargetingCategory).WithMany().HasForeignKey(x => x.TargetingCategoryId).WillCascadeOnDelete(false);
        }

        #endregion

    }
}
