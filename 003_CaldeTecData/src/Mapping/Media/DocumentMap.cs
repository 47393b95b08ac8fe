/*
 * Maps documents through the Entity Framework fluent API: a key and four required text columns
 * (MIME type, display name, file name and extension), each with its own length cap.
 */
using System.Data.Entity.ModelConfiguration;
using CaldeTec.Core.Domain.Media;

namespace CaldeTec.Data.Mapping.Media
{
    public class DocumentMap : AppEntityTypeConfiguration<Document>
    {
        public DocumentMap()
        {
            this.HasKey(x => x.Id);

            this.Property(x => x.MimeType).IsRequired().HasMaxLength(200);
            this.Property(x => x.DisplayName).IsRequired().HasMaxLength(300);
            this.Property(x => x.FileName).IsRequired().HasMaxLength(500);
            this.Property(x => x.FileExtension).IsRequired().HasMaxLength(10);
        }
    }
}
