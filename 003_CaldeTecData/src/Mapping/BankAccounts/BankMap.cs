/*
 * Maps banks with a required name of up to 250 characters, an optional operating country and a
 * required last updater.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.BankAccounts;

namespace CaldeTec.Data.Mapping.BankAccounts
{
    public class BankMap : AppEntityTypeConfiguration<Bank>
    {
        public BankMap()
        {
            HasKey(x => x.Id);
            Property(x => x.BankName).IsRequired().HasMaxLength(250);
            // Neither link cascades, so deleting a country or user never removes banks, and the
            // database refuses it while banks still refer to it.
            HasOptional(x => x.OperatingCountry).WithMany().HasForeignKey(x => x.OperatingCountryId).WillCascadeOnDelete(false);
            HasRequired(x => x.LastUpdatedByUser).WithMany().HasForeignKey(x => x.LastUpdatedByUserId).WillCascadeOnDelete(false);


        }
    }
}
