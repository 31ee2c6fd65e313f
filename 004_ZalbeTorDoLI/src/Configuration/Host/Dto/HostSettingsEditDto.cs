/*
 * Gathers every host settings section into one object, so a single call can load or save them all.
 * Each section is marked Required, so a null section fails validation instead of being treated as
 * unchanged.
 */
using System.ComponentModel.DataAnnotations;
using ZalbeTor.DoLI.Common.Dto;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class HostSettingsEditDto
    {
        /// <summary>
        /// Sections are plain nested DTOs, and each has its own file and attributes.
        /// </summary>
        [Required]
        public GeneralSettingsEditDto General { get; set; }


        [Required]
        public HostUserManagementSettingsEditDto UserManagement { get; set; }

        [Required]
        public EmailSettingsEditDto Email { get; set; }


        [Required]
        public TenantManagementSettingsEditDto TenantManagement { get; set; }


        [Required]
        public SecuritySettingsEditDto Security { get; set; }


        /// <summary>
        /// The Maileva section builds its own FTP server object in its constructor.
        /// </summary>
        [Required]
        public MailevaSettingsEditDto Maileva { get; set; }

        [Required]
        public DigiposteSettingsEditDto Digiposte { get; set; }

        [Required]
        public DigitalCertificateSettingsEditDto DigitalCertificate { get; set; }

        [Required]
        public CDCArkhineoSettingsEditDto CDCArkhineo { get; set; }

        [Required]
        public ChorusProSettingsEditDto ChorusPro { get; set; }

        [Required]
        public PublicAPIGatewayEditDto PublicAPIGateway { get; set; }

        [Required]
        public ContraliaEditDto Contralia { get; set; }
    }
}
