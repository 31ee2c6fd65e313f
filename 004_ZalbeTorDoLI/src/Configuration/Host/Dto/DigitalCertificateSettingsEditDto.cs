/*
 * Identifies a certificate file by id and friendly name, with its password. No field is Required,
 * and the password is left out of audit logs.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class DigitalCertificateSettingsEditDto
    {
        public string FileId { get; set; }

        [DisableAuditing]
        public string FilePassword { get; set; }

        public string FriendlyName { get; set; }
    }
}
