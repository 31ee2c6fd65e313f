namespace CALRITRA.Compagnons.VALMETOR.Database
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.1.0-30225")]
    public sealed class InitialCreate : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(InitialCreate));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201407041249155_InitialCreate"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            CreateTable(
                "dbo.Configurations",
                c => new
                    {
                        User = c.String(nullable: false, maxLength: 1024),
                        Identifier = c.String(maxLength: 1024),
                        Culture = c.String(maxLength: 128),
                        Justification = c.String(maxLength: 1024),
                        Arrondi = c.Int(),
                        Secondes = c.Boolean(nullable: false),
                        Codification = c.String(maxLength: 128),
                        Logo = c.Binary(),
                        ModeVisionCode = c.Int(nullable: false),
                        AfficherSceau = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.User);
            
            CreateTable(
                "dbo.Events",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        User = c.String(nullable: false, maxLength: 1024),
                        Identifier = c.Int(nullable: false),
                        Timestamp = c.DateTime(nullable: false),
                        LogTtype = c.String(maxLength: 2048),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.EventExecutionTraces",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Message = c.String(maxLength: 4000),
                        Date = c.DateTime(nullable: false),
                        Event_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Events", t => t.Event_Id, cascadeDelete: true)
                .Index(t => t.Event_Id);
            
            CreateTable(
                "dbo.EventVariables",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Key = c.String(maxLength: 128),
                        Value = c.String(maxLength: 2048),
                        Event_Id = c.Int(),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Events", t => t.Event_Id, cascadeDelete: true)
                .Index(t => t.Event_Id);
            
            CreateTable(
                "dbo.UIPersistenceData",
                c => new
                    {
                        User = c.String(nullable: false, maxLength: 1024),
                        Identifier = c.String(nullable: false, maxLength: 1024),
                        Data = c.Binary(),
                    })
                .PrimaryKey(t => new { t.User, t.Identifier });
            
            CreateTable(
                "dbo.PrintProcessingEvents",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        BarCodeMasterValue = c.String(maxLength: 1024),
                        ProcessingDateAndTimeCompleted = c.DateTime(nullable: false),
                        InstallOrCMODisplayCode = c.String(maxLength: 1024),
                        ProcessingTraces = c.String(maxLength: 1024),
                        ClientDateAndTimeOffset = c.Int(nullable: false),
                        ServerDateAndTimeOffset = c.Int(nullable: false),
                        ProcessingResult = c.Int(nullable: false),
                        DocumentCode = c.String(maxLength: 1024),
                        SignatureInfo = c.String(maxLength: 3072),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Events", t => t.Id)
                .Index(t => t.Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.PrintProcessingEvents", "Id", "dbo.Events");
            DropForeignKey("dbo.EventVariables", "Event_Id", "dbo.Events");
            DropForeignKey("dbo.EventExecutionTraces", "Event_Id", "dbo.Events");
            DropIndex("dbo.PrintProcessingEvents", new[] { "Id" });
            DropIndex("dbo.EventVariables", new[] { "Event_Id" });
            DropIndex("dbo.EventExecutionTraces", new[] { "Event_Id" });
            DropTable("dbo.PrintProcessingEvents");
            DropTable("dbo.UIPersistenceData");
            DropTable("dbo.EventVariables");
            DropTable("dbo.EventExecutionTraces");
            DropTable("dbo.Events");
            DropTable("dbo.Configurations");
        }
    }
}
