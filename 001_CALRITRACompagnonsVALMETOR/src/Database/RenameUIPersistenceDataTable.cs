/*
 * Migration that renames table dbo.UIPersistenceData to UIPersistentData on Up and reverses the
 * rename on Down.
 */
using System.Data.Entity.Migrations;
using System.Data.SqlServerCe;

namespace CALRITRA.Compagnons.VALMETOR.Database
{
    public partial class RenameUIPersistenceDataTable : DbMigration
    {
        public override void Up()
        {
			RenameTable("dbo.UIPersistenceData", "UIPersistentData");
        }

        public override void Down()
        {
			RenameTable("dbo.UIPersistentData", "UIPersistenceData");
        }
    }
}
