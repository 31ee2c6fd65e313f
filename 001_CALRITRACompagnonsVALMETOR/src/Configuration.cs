using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Security;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Models.IO;

namespace CALRITRA.Compagnons.VALMETOR
{
    /// <summary>
    /// The local configuration of one user, stored in the local database (ApplicationDb.Configurations).
    /// Passwords are stored encrypted, as FTPServer stores its own; the plain properties encrypt on
    /// set and decrypt on get.
    /// </summary>
    public class Configuration
    {
        #region Constructors

        /// <summary>
        /// A new configuration of the launching user. Its empty UriServerService makes the shell
        /// open the configuration window.
        /// </summary>
        public Configuration()
        {
            User = Global.UserApplicationLauncher;
            UriServerService = string.Empty;
            ApplicationLogMaxDays = 30;
            NotifyOnPrintingProcessed = false;
            SecurityContextAccount = null;
            ActualPrinting = null;
            AutomaticActualPrinting = false;
            DefaultPrinterName = string.Empty;
            DefaultPrintProperties = null;
            ProxyAccount = string.Empty;
            ProxyDomain = string.Empty;
            ProxyPassword = string.Empty;
            Maileva = new MailevaConfiguration();
        }

        #endregion

        #region Properties

        [Key]
        [Required]
        [MaxLength(1024)]
        public string User { get; set; }
        public string UriServerService { get; set; }

        public int ApplicationLogMaxDays { get; set; }

        public bool NotifyOnPrintingProcessed { get; set; }

        /// <summary>
        /// The account the print processing runs under; null leaves it to the server's configuration.
        /// </summary>
        public string SecurityContextAccount { get; set; }

        [NotMapped]
        public string SecurityContextPassword
        {
            get { return Decrypt(CryptedSecurityContextPassword); }
            set { CryptedSecurityContextPassword = Crypt(value); }
        }
        public string CryptedSecurityContextPassword { get; set; }

        /// <summary>
        /// A new read-only SecureString of SecurityContextPassword, owned by the caller; null when
        /// there is no password.
        /// </summary>
        [NotMapped]
        public SecureString SecureSecurityContextPassword
        {
            get
            {
                string password = SecurityContextPassword;
                if (password == null)
                    return null;

                SecureString securePassword = new SecureString();
                foreach (char c in password)
                    securePassword.AppendChar(c);
                securePassword.MakeReadOnly();
                return securePassword;
            }
        }

        /// <summary>
        /// Null leaves the actual printing mode to the server's configuration.
        /// </summary>
        public ActualPrintingMode? ActualPrinting { get; set; }

        public bool AutomaticActualPrinting { get; set; }
        public string DefaultPrinterName { get; set; }

        /// <summary>
        /// The DEVMODE buffer of the default printer.
        /// </summary>
        public byte[] DefaultPrintProperties { get; set; }
        public string ProxyAccount { get; set; }
        public string ProxyDomain { get; set; }

        [NotMapped]
        public string ProxyPassword
        {
            get { return Decrypt(CryptedProxyPassword); }
            set { CryptedProxyPassword = Crypt(value); }
        }
        public string CryptedProxyPassword { get; set; }

        public MailevaConfiguration Maileva { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The launching user's stored configuration, or a new one when none is stored.
        /// </summary>
        public static Configuration Load()
        {
            using (Database.ApplicationDb db = new Database.ApplicationDb())
            {
                string user = Global.UserApplicationLauncher;
                return db.Configurations.Include("Maileva.FTPServer").FirstOrDefault(c => c.User == user) ?? new Configuration();
            }
        }

        /// <summary>
        /// Stores this configuration: inserted the first time, its stored values replaced after.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(User))
                throw new InvalidOperationException(Messages.Configuration_SaveInvalidOperationException);

            using (Database.ApplicationDb db = new Database.ApplicationDb())
            {
                string user = User;
                Configuration stored = db.Configurations.Include("Maileva.FTPServer").FirstOrDefault(c => c.User == user);
                if (stored == null)
                {
                    stored = db.Configurations.Add(this);
                }
                else
                {
                    // The stored rows take this configuration's values; a Maileva block or FTP
                    // server created since the load is added.
                    db.Entry(stored).CurrentValues.SetValues(this);
                    if (stored.Maileva == null)
                    {
                        stored.Maileva = Maileva;
                    }
                    else
                    {
                        db.Entry(stored.Maileva).CurrentValues.SetValues(Maileva);
                        if (stored.Maileva.FTPServer == null)
                            stored.Maileva.FTPServer = Maileva.FTPServer;
                        else if (Maileva.FTPServer != null)
                            db.Entry(stored.Maileva.FTPServer).CurrentValues.SetValues(Maileva.FTPServer);
                    }
                }

                db.SaveChanges();
            }
        }

        internal static string Crypt(string value)
        {
            // A blank value is stored as given, without encryption.
            return !string.IsNullOrWhiteSpace(value) ? Encryption.Encrypt(value, "ENCRYPTION_KEY_PLACEHOLDER") : value;
        }

        internal static string Decrypt(string value)
        {
            // Blank stored text reads back as it is.
            return string.IsNullOrWhiteSpace(value) ? value : Encryption.Decrypt(value, "ENCRYPTION_KEY_PLACEHOLDER");
        }

        #endregion
    }

    /// <summary>
    /// The Maileva settings of a configuration: account, sender address, drop folder and FTP server.
    /// </summary>
    public class MailevaConfiguration
    {
        public MailevaConfiguration()
        {
            User = string.Empty;
            Password = string.Empty;
            SenderAddressLine1 = string.Empty;
            SenderAddressLine2 = string.Empty;
            SenderAddressLine3 = string.Empty;
            SenderAddressLine4 = string.Empty;
            SenderAddressLine5 = string.Empty;
            SenderAddressLine6 = string.Empty;
            SenderCountry = string.Empty;
            SenderCountryCode = string.Empty;
            Directory = string.Empty;
            FTPServer = null;
        }

        public int Id { get; set; }
        public string User { get; set; }

        [NotMapped]
        public string Password
        {
            get { return Configuration.Decrypt(CryptedPassword); }
            set { CryptedPassword = Configuration.Crypt(value); }
        }
        public string CryptedPassword { get; set; }
        public string SenderAddressLine1 { get; set; }
        public string SenderAddressLine2 { get; set; }
        public string SenderAddressLine3 { get; set; }
        public string SenderAddressLine4 { get; set; }
        public string SenderAddressLine5 { get; set; }
        public string SenderAddressLine6 { get; set; }
        public string SenderCountry { get; set; }
        public string SenderCountryCode { get; set; }

        /// <summary>
        /// The folder where the documents for Maileva are dropped.
        /// </summary>
        public string Directory { get; set; }

        /// <summary>
        /// The Maileva FTP server; null until the configuration window creates it.
        /// </summary>
        public FTPServer FTPServer { get; set; }
    }
}
