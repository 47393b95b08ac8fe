/*
 * Sets up Entity Framework migrations for AppObjectContext so that schema changes come only from
 * explicit migration classes.
 */
namespace CaldeTec.Data.Migrations
{
    using System.Data.Entity.Migrations;

    internal sealed class Configuration : DbMigrationsConfiguration<AppObjectContext>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
        }

        /// <summary>
        /// Left empty, so no data is seeded after migrations run.
        /// </summary>
        protected override void Seed(AppObjectContext context)
        {
        }
    }
}
