/*
 * Holds the host Maileva settings: a customer code and password limited by MailevaService
 * constants, and the FTP server used with them.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;
using ZalbeTor.DoLI.SendingsServices;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class MailevaSettingsEditDto
    {
        [MaxLength(MailevaService.MaxCustomerCodeLength)]
        [Required]
        public string CustomerCode { get; set; }

        [DisableAuditing]
        [MaxLength(MailevaService.MaxPasswordLength)]
        [Required]
        public string Password { get; set; }


        [Required]
        public FTPServerSettingsEditDto FTPServer { get; set; }

        public MailevaSettingsEditDto()
        {
            // The constructor creates an empty FTP server object, so a new instance starts with a
            // non-null FTPServer.
            FTPServer = new FTPServerSettingsEditDto();
        }
    }
}
