// Stand-in for VALMETOR's configuration server (WCF service IServerService), which cannot be had
// here. It serves a configuration folder:
//   settings.xml                  notification SMTP server, sender, recipients, security context,
//                                 actual-printing mode and the users allowed to use the service;
//   procedures/*.xml, smtp/*.xml, ftp/*.xml, datasources/*.xml
//                                 one definition per file, sent gzip'd under the file's name.
// The timestamp is the newest change in the folder, so an edit is seen by the client's next job.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Linq;

namespace ServerService
{
    /// <summary>The values the client's ActualPrintingMode holds.</summary>
    [DataContract(Name = "ActualPrintingMode", Namespace = "http://schemas.datacontract.org/2004/07/CALRITRA.Compagnons.VALMETOR")]
    public enum ActualPrintingMode
    {
        [EnumMember] Never,
        [EnumMember] Always,
        [EnumMember] NoProcedurePerformed,
        [EnumMember] NoPrintingPerformed
    }

    [DataContract(Name = "ServerConfiguration", Namespace = "http://schemas.datacontract.org/2004/07/CALRITRA.Compagnons.VALMETOR.Server")]
    public class ServerConfiguration
    {
        [DataMember] public string NotificationsSMTPServerName { get; set; }
        [DataMember] public string NotificationsFrom { get; set; }
        [DataMember] public string NotificationsTo { get; set; }
        [DataMember] public string SecurityContextAccount { get; set; }
        [DataMember] public string SecurityContextPassword { get; set; }
        [DataMember] public ActualPrintingMode ActualPrinting { get; set; }
        [DataMember] public Dictionary<string, byte[]> Procedures { get; set; }
        [DataMember] public Dictionary<string, byte[]> SMTPServers { get; set; }
        [DataMember] public Dictionary<string, byte[]> DataSources { get; set; }
        [DataMember] public Dictionary<string, byte[]> FTPServers { get; set; }
        [DataMember] public DateTime Timestamp { get; set; }
    }

    [ServiceContract(Name = "IServerService", Namespace = "http://tempuri.org/")]
    public interface IServerService
    {
        [OperationContract(Action = "http://tempuri.org/IServerService/GetConfiguration", ReplyAction = "http://tempuri.org/IServerService/GetConfigurationResponse")]
        ServerConfiguration GetConfiguration();

        [OperationContract(Action = "http://tempuri.org/IServerService/GetConfigurationTimestamp", ReplyAction = "http://tempuri.org/IServerService/GetConfigurationTimestampResponse")]
        DateTime GetConfigurationTimestamp();

        [OperationContract(Action = "http://tempuri.org/IServerService/VerifyUsageRights", ReplyAction = "http://tempuri.org/IServerService/VerifyUsageRightsResponse")]
        bool VerifyUsageRights(string token);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ConfigurationFolderService : IServerService
    {
        private readonly string folder;

        public ConfigurationFolderService(string folder)
        {
            this.folder = Path.GetFullPath(folder);
        }

        /// <summary>Hosts the service for the folder at the address, over BasicHttpBinding.</summary>
        public static ServiceHost Open(string folder, string address)
        {
            var host = new ServiceHost(new ConfigurationFolderService(folder));
            host.AddServiceEndpoint(typeof(IServerService), new BasicHttpBinding { MaxReceivedMessageSize = 16 * 1024 * 1024 }, address);
            host.Open();
            return host;
        }

        public ServerConfiguration GetConfiguration()
        {
            XElement settings = Settings();
            string password = (string)settings.Element("securityContextPassword") ?? "";
            return new ServerConfiguration
            {
                NotificationsSMTPServerName = (string)settings.Element("notificationsSMTPServerName") ?? "",
                NotificationsFrom = (string)settings.Element("notificationsFrom") ?? "",
                NotificationsTo = (string)settings.Element("notificationsTo") ?? "",
                SecurityContextAccount = (string)settings.Element("securityContextAccount") ?? "",
                // Sent encrypted with the key the client decrypts with; an empty password stays empty.
                SecurityContextPassword = password == "" ? "" : CALRITRA.Compagnons.VALMETOR.Encryption.Encrypt(password, "YOUR_ENCRYPTION_KEY"),
                ActualPrinting = (ActualPrintingMode)Enum.Parse(typeof(ActualPrintingMode), (string)settings.Element("actualPrinting") ?? "Never"),
                Procedures = Definitions("procedures"),
                SMTPServers = Definitions("smtp"),
                DataSources = Definitions("datasources"),
                FTPServers = Definitions("ftp"),
                Timestamp = GetConfigurationTimestamp()
            };
        }

        public DateTime GetConfigurationTimestamp()
        {
            var folderInfo = new DirectoryInfo(folder);
            return folderInfo.GetFileSystemInfos("*", SearchOption.AllDirectories)
                             .Select(i => i.LastWriteTimeUtc)
                             .Concat(new[] { folderInfo.LastWriteTimeUtc })
                             .Max();
        }

        /// <summary>True only for a user that settings.xml lists under authorizedUsers.</summary>
        public bool VerifyUsageRights(string token)
        {
            XElement users = Settings().Element("authorizedUsers");
            return users != null && users.Elements("user").Any(u => string.Equals(u.Value.Trim(), token, StringComparison.OrdinalIgnoreCase));
        }

        private XElement Settings()
        {
            string file = Path.Combine(folder, "settings.xml");
            return File.Exists(file) ? XDocument.Load(file).Root : new XElement("settings");
        }

        private Dictionary<string, byte[]> Definitions(string kind)
        {
            var definitions = new Dictionary<string, byte[]>();
            string directory = Path.Combine(folder, kind);
            if (!Directory.Exists(directory))
                return definitions;
            foreach (string file in Directory.GetFiles(directory, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                using (var compressed = new MemoryStream())
                {
                    using (var gzip = new GZipStream(compressed, CompressionMode.Compress))
                    using (var source = File.OpenRead(file))
                        source.CopyTo(gzip);
                    definitions.Add(Path.GetFileNameWithoutExtension(file), compressed.ToArray());
                }
            }
            return definitions;
        }
    }
}
