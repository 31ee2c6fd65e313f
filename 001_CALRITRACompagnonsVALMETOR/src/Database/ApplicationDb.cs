/*
 * Entity Framework Code First context for the application's local database. The constructor
 * rewrites the configured connection string before any use: for SQL Server Compact the data
 * source, and for SQL Server an AttachDBFilename, has environment variables expanded and, when it
 * is a bare file name, is moved under Global.ApplicationData. OnModelCreating fixes keys, string
 * lengths, renamed columns, separate tables and cascade deletes for the FTP server, application
 * log and Maileva entities. ComplyStringProperties later reads those store lengths back from the
 * metadata workspace and cuts an entity's string values down to them through the entity's entry in
 * this context.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using CALRITRA.Compagnons.VALMETOR.Models;
using CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog;
using CALRITRA.Compagnons.VALMETOR.Models.IO;
using CALRITRA.Compagnons.VALMETOR.Models.Maileva;

namespace CALRITRA.Compagnons.VALMETOR.Database
{
	internal class ApplicationDb : DbContext
	{
		public ApplicationDb()
		{
			// An open connection's ConnectionString cannot be changed in ADO.NET, so the
			// constructor leaves it as it is.
			if (Database.Connection.State == ConnectionState.Open)
				return;

			// Exact type comparison: a subclass of SqlCeConnection, or any other provider, falls
			// through both branches and keeps its connection string unchanged.
			if (Database.Connection.GetType() == typeof(SqlCeConnection))
			{
				var connectionStringBuilder = new SqlCeConnectionStringBuilder(Database.Connection.ConnectionString);
				connectionStringBuilder.DataSource = System.Environment.ExpandEnvironmentVariables(connectionStringBuilder.DataSource);

				// A bare name such as "Data.sdf" has an empty directory part and becomes
				// Path.Combine(Global.ApplicationData, "Data.sdf"); a name with a folder keeps it,
				// and a root path, whose directory name is null rather than empty, is also kept.
				if (System.IO.Path.GetDirectoryName(connectionStringBuilder.DataSource) == string.Empty)
					connectionStringBuilder.DataSource = System.IO.Path.Combine(Global.ApplicationData, connectionStringBuilder.DataSource);

				// The rebuilt string must be written back before the connection is first opened,
				// or the unexpanded path would be used.
				Database.Connection.ConnectionString = connectionStringBuilder.ConnectionString;

				return;
			}

			if (Database.Connection.GetType() == typeof(SqlConnection))
			{
				var connectionStringBuilder = new SqlConnectionStringBuilder(Database.Connection.ConnectionString);

				// A server connection without an attached file is left exactly as configured; only
				// the AttachDBFilename part is rewritten, by the same rule as the SQL Server
				// Compact data source.
				if(!String.IsNullOrWhiteSpace(connectionStringBuilder.AttachDBFilename))
				{
					connectionStringBuilder.AttachDBFilename = System.Environment.ExpandEnvironmentVariables(connectionStringBuilder.AttachDBFilename);

					if (System.IO.Path.GetDirectoryName(connectionStringBuilder.AttachDBFilename) == string.Empty)
						connectionStringBuilder.AttachDBFilename = System.IO.Path.Combine(Global.ApplicationData, connectionStringBuilder.AttachDBFilename);

					Database.Connection.ConnectionString = connectionStringBuilder.ConnectionString;
				}

				return;
			}
		}

		/// <summary>
		/// Fully qualified because, inside this namespace, the plain name Configuration resolves to
		/// the migrations configuration class.
		/// </summary>
		public DbSet<CALRITRA.Compagnons.VALMETOR.Configuration> Configurations { get; set; }

		public DbSet<UIPersistentData> UIPersistentData { get; set; }

		// Models.ApplicationLog
		public DbSet<Event> Events { get; set; }

		// Models.Maileva
		public DbSet<Batch> MailevaBatches { get; set; }

		/// <summary>
		/// FTPServer has no DbSet on this context, so it enters the model only through the
		/// Entity&lt;FTPServer&gt;() calls below.
		/// </summary>
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			base.OnModelCreating(modelBuilder);

			// FTPServer
			modelBuilder.Entity<FTPServer>().HasKey(s => s.Id);
			modelBuilder.Entity<FTPServer>().Property(s => s.Name).HasMaxLength(128);
			modelBuilder.Entity<FTPServer>().Property(s => s.Server).HasMaxLength(512);
			modelBuilder.Entity<FTPServer>().Property(s => s.User).HasMaxLength(128);

			// The Password property is not persisted; the CryptedPassword value is stored instead,
			// in a column still named Password.
			modelBuilder.Entity<FTPServer>().Ignore(s => s.Password);
			modelBuilder.Entity<FTPServer>().Property(s => s.CryptedPassword).HasMaxLength(1024).HasColumnName("Password");

			modelBuilder.Entity<FTPServer>().Property(s => s.ProxyServer).HasMaxLength(512);
			modelBuilder.Entity<FTPServer>().Property(s => s.ProxyUser).HasMaxLength(128);

			// Same arrangement as Password: only CryptedProxyPassword is stored, in a column named
			// ProxyPassword.
			modelBuilder.Entity<FTPServer>().Ignore(s => s.ProxyPassword);
			modelBuilder.Entity<FTPServer>().Property(s => s.CryptedProxyPassword).HasMaxLength(1024).HasColumnName("ProxyPassword");

			// Event
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.Event>().HasKey(e => e.Id);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.Event>().Property(e => e.User).IsRequired()
				.HasMaxLength(1024);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.Event>().Property(e => e.Caption).HasMaxLength(2048);
			// Variables and ExecutionTraces get an optional foreign key with no navigation back to
			// Event, and deleting an Event also deletes those child rows.
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.Event>().HasMany(e => e.Variables).WithOptional().WillCascadeOnDelete();
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.Event>().HasMany(e => e.ExecutionTraces).WithOptional().WillCascadeOnDelete();

			// PrintProcessingEvent
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.PrintProcessingEvent>().Property(e => e.PrintingResourceName).HasMaxLength(1024);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.PrintProcessingEvent>().Property(e => e.PrintingName).HasMaxLength(1024);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.PrintProcessingEvent>().Property(e => e.ProcedureName).HasMaxLength(1024);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.PrintProcessingEvent>().Property(e => e.Error).HasMaxLength(1024);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.PrintProcessingEvent>().Property(e => e.StackTraceError).HasMaxLength(3072);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.PrintProcessingEvent>().ToTable("PrintProcessingEvents");

			// EventVariable
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.EventVariable>().HasKey(v => v.Id);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.EventVariable>().Property(v => v.Name).HasMaxLength(128);
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.EventVariable>().Property(v => v.Value).HasMaxLength(2048);

			// EventExecutionTrace
			modelBuilder.Entity<CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog.EventExecutionTrace>().HasKey(v => v.Id);

			// Batch
			modelBuilder.Entity<Batch>().HasKey(b => b.Id);
			modelBuilder.Entity<Batch>().Property(b => b.PrintingName).HasMaxLength(38);
			modelBuilder.Entity<Batch>().Property(b => b.PrintingUser).HasMaxLength(1024);
			// Requests hang off a Batch by an optional key with cascade delete, so removing a
			// batch removes its requests.
			modelBuilder.Entity<Batch>().HasMany(b => b.Requests).WithOptional().WillCascadeOnDelete();
			modelBuilder.Entity<Batch>().ToTable("MailevaBatches");

			// Request
			modelBuilder.Entity<Request>().HasKey(r => r.Id);
			modelBuilder.Entity<Request>().Property(r => r.Id).HasMaxLength(38);
			modelBuilder.Entity<Request>().Property(r => r.Reference).HasMaxLength(38);
			modelBuilder.Entity<Request>().Property(r => r.FTPServerName).HasMaxLength(128);
			modelBuilder.Entity<Request>().Property(r => r.Error).HasMaxLength(2048);
			// Attachment is given the provider's maximum length instead of a fixed cap.
			modelBuilder.Entity<Request>().Property(r => r.Attachment).IsMaxLength();
			modelBuilder.Entity<Request>().Property(r => r.AttachmentReadable).HasMaxLength(2048);
			// Campaign is not mapped, so it is never saved or loaded.
			modelBuilder.Entity<Request>().Ignore(r => r.Campaign);
			modelBuilder.Entity<Request>().ToTable("MailevaRequests");
		}

		/// <summary>
		/// Truncates each string property of entity to the MaxLength recorded in the store model; a
		/// property capped at 2048 holding 2100 characters keeps its first 2048, while null,
		/// shorter or uncapped values stay unchanged.
		/// </summary>
		public void ComplyStringProperties(object entity)
		{
			var objectContext = ((IObjectContextAdapter)this).ObjectContext;
			if (objectContext == null)
				return;

			// The store-space (SSpace) items describe tables and columns, carrying the lengths set
			// in OnModelCreating.
			var workspace = ((EntityConnection)objectContext.Connection).GetMetadataWorkspace();
			var items = workspace.GetItems(DataSpace.SSpace);
			if (items == null)
				return;

			// Deferred query: it is evaluated again for each string property in the loop below.
			var entityTypes = items.Where(s => s.BuiltInTypeKind == BuiltInTypeKind.EntityType).Select(s => s as EntityType);
			if (entityTypes == null)
				return;

			// Public string properties, inherited ones included; each is matched by name against
			// the store metadata.
			foreach (PropertyInfo property in entity.GetType().GetProperties().Where(p => p.PropertyType == typeof(string)))
			{
				int length = 0;
				// The store type is looked up under the declaring CLR type name, as Code First names
				// it (Event, Batch), or that name plus "s" (the derived PrintProcessingEvent's own
				// table gives PrintProcessingEvents); a property declared on a base type uses the
				// base type's name. With no match the property is skipped.
				EntityType entityType = entityTypes.Where(e => e.Name == property.DeclaringType.Name || e.Name == property.DeclaringType.Name + "s").FirstOrDefault();
				if (entityType != null)
				{
					// The column is found by the CLR property name, so only columns named like
					// their property are checked.
					EdmProperty edmProperty = entityType.Properties.Where(p => p.Name == property.Name).FirstOrDefault();
					if (edmProperty != null)
					{
						// A column with no MaxLength value leaves length at 0, and the property is
						// not truncated.
						if (edmProperty.MaxLength.HasValue)
							length = edmProperty.MaxLength.Value;
					}

					if (length > 0)
					{
						// Reads the tracked current value and writes the shortened one back
						// through the entry, so change tracking records the change.
						string value = Entry(entity).CurrentValues.GetValue<String>(property.Name);
						if (value != null)
						{
							if (value.Length > length)
								Entry(entity).Property(property.Name).CurrentValue = value.Substring(0, length);
						}
					}
				}
			}
		}
	}
}
