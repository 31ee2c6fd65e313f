/*
 * Holds the host-level Digiposte settings in three groups. One SFTP server handles repositories
 * and another handles documents, each with its own host, port, user and timeout. There are also a
 * public key, web service access through a certificate, and an email notification flag.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class DigiposteSettingsEditDto
    {
        [Required]
        public string RepositoriesSFTPHost { get; set; }

        public int RepositoriesSFTPPort { get; set; }

        [Required]
        public string RepositoriesSFTPUserName { get; set; }

        /// <summary>
        /// The repositories server is given a private key id, which has no Required attribute. The
        /// documents server uses a required password instead.
        /// </summary>
        public string RepositoriesSFTPPrivateKeyId { get; set; }

        public int RepositoriesSFTPTimeOut { get; set; }


        [Required]
        public string DocumentsSFTPHost { get; set; }

        public int DocumentsSFTPPort { get; set; }

        [Required]
        public string DocumentsSFTPUserName { get; set; }

        [DisableAuditing]
        [Required]
        public string DocumentsSFTPPassword { get; set; }

        /// <summary>
        /// Ports and timeouts carry no attribute, so unset values arrive as 0.
        /// </summary>
        public int DocumentsSFTPTimeOut { get; set; }

        [DisableAuditing]
        [Required]
        public string PublicKey { get; set; }


        [Required]
        public string WebServicesURL { get; set; }

        /// <summary>
        /// The certificate id and friendly name are optional, but the certificate password is
        /// Required and kept out of audit logs.
        /// </summary>
        public string WebServicesCertificateId { get; set; }

        public string WebServicesCertificateFriendlyName { get; set; }

        [DisableAuditing]
        [Required]
        public string WebServicesCertificatePassword { get; set; }

        public int WebServicesTimeOut { get; set; }


        //Notifications
        public bool SendingEmail { get; set; }
    }
}
