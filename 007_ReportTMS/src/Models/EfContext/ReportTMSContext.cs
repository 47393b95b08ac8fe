using Microsoft.EntityFrameworkCore;

namespace ReportTMS.Models.EfContext
{
    /// <summary>
    /// The CaldeTec tables the site reads through EF; each maps to the table of its name.
    /// </summary>
    public class ReportTMSContext : DbContext
    {
        public ReportTMSContext(DbContextOptions<ReportTMSContext> options) : base(options)
        {
        }

        public DbSet<Language> Language { get; set; }
        public DbSet<LocaleStringResource> LocaleStringResource { get; set; }
        public DbSet<Setting> Setting { get; set; }
        public DbSet<Store> Store { get; set; }
        public DbSet<Picture> Picture { get; set; }
    }
}
