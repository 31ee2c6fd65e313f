/*
 * Holds the settings for one FTP server. These are the host and port, explicit TLS, credentials,
 * passive mode and timeout, and an optional proxy with its own host, port and credentials.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;
using ZalbeTor.DoLI.SendingsServices;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class FTPServerSettingsEditDto
    {
        /// <summary>
        /// Length limits come from FTPServer constants, so changing those constants changes what
        /// validation accepts.
        /// </summary>
        [MaxLength(FTPServer.MaxHostLength)]
        [Required]
        public string Host { get; set; }

        public int Port { get; set; }

        public bool ExplicitTls { get; set; }

        [Required]
        public string UserName { get; set; }

        [DisableAuditing]
        [Required]
        public string Password { get; set; }

        public bool PassiveMode { get; set; }

        public int TimeOut { get; set; }

        /// <summary>
        /// Proxy fields have no Required attribute. MaxLength lets null through, so a missing proxy
        /// host passes validation.
        /// </summary>
        [MaxLength(FTPServer.MaxHostLength)]
        public string ProxyHost { get; set; }

        public int ProxyPort { get; set; }

        [MaxLength(FTPServer.MaxUserNameLength)]
        public string ProxyUserName { get; set; }

        [DisableAuditing]
        [MaxLength(FTPServer.MaxPasswordLength)]
        public string ProxyPassword { get; set; }
    }
}
