/*
 * Maps pictures: the image bytes go to an unbounded binary column, the MIME type is required and
 * capped at 40 characters, and the SEO file name is capped at 300.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Media;

namespace CaldeTec.Data.Mapping.Media
{
    public class PictureMap : AppEntityTypeConfiguration<Picture>
    {
        public PictureMap()
        {
            this.HasKey(p => p.Id);
            this.Property(p => p.PictureBinary).IsMaxLength();
            this.Property(p => p.MimeType).IsRequired().HasMaxLength(40);
            this.Property(p => p.SeoFilename).HasMaxLength(300);
        }
    }
}
