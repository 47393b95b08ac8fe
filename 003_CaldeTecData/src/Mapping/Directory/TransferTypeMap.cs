/*
 * Maps transfer types to their table, with required name and code and a required bonus type.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Directory;
using CaldeTec.Core.Domain.Payments;

namespace CaldeTec.Data.Mapping.Directory
{
    /// <summary>
    /// Mapping class
    /// </summary>
    public class TransferTypeMap : AppEntityTypeConfiguration<TransferType>
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TransferTypeMap()
        {
            //Primary Key
            HasKey(x => x.Id);

            //Properties
            Property(x => x.TransferTypeName).IsRequired();
            // Neither name nor code has a max length, so both use the default column length.
            Property(x => x.TransferTypeCode).IsRequired();
            // Each transfer type must reference a bonus type, which gets no back collection, and
            // cascade off means deleting a bonus type that is still in use fails rather than
            // removing its transfer types.
            HasRequired(x => x.BonusType).WithMany().HasForeignKey(x => x.BonusTypeId).WillCascadeOnDelete(false);
        }

        #endregion
    }
}
