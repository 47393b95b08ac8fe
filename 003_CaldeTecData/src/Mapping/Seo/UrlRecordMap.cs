/*
 * Maps URL records to the UrlRecord table, requiring an entity name and a slug of at most 400
 * characters each.
 */
using CaldeTec.Core.Domain.Seo;

namespace CaldeTec.Data.Mapping.Seo
{
    public partial class UrlRecordMap : AppEntityTypeConfiguration<UrlRecord>
    {
        #region Ctor

        public UrlRecordMap()
        {
            ToTable("UrlRecord");
            HasKey(lp => lp.Id);

            Property(lp => lp.EntityName).IsRequired().HasMaxLength(400);
            Property(lp => lp.Slug).IsRequired().HasMaxLength(400);
        }

        #endregion
    }
}
