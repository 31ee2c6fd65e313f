/*
 * Migrations setup for ApplicationDb: automatic migrations are enabled and may lose data,
 * migration classes live in the Database folder, and Seed adds nothing.
 */
namespace CALRITRA.Compagnons.VALMETOR.Database
{
    using System.Data.Entity.Migrations;
	using CALRITRA.Compagnons.VALMETOR.Models;

    internal sealed class Configuration : DbMigrationsConfiguration<ApplicationDb>
    {
        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
			AutomaticMigrationDataLossAllowed = true;
			MigrationsDirectory = "Database";
        }

        protected override void Seed(ApplicationDb context)
        {
		}
    }
}
