/*
 * Variant of MailevaServiceEditDto adding a sender code, a required sender name, an archiving safe
 * number, a transmission method and document types. It overrides GetDto and the creating Map. It
 * does not override the Map that copies onto an existing entity, so that call runs
 * MailevaServiceEditDto's version, which casts to MailevaService.
 */
using System.Net.Mail;
using Abp.AutoMapper;
using Abp.Auditing;
using Abp.ObjectMapping;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.Recipients;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    [AutoMap(typeof(MailevaDigiposteService))]
    public class MailevaDigiposteServiceEditDto : MailevaServiceEditDto
    {
        [MaxLength(Constants.MaxLength32)]
        public string SenderCode { get; set; }
        /// <summary>
        /// Required and capped at Constants.MaxLength128, while SenderCode is optional and capped
        /// at Constants.MaxLength32.
        /// </summary>
        [Required]
        [MaxLength(Constants.MaxLength128)]
        public string SenderName { get; set; }
        public int DigitalArchivingRecipientSafe { get; set; }
        public EmailDocumentsTransmissionMethod EmailDocumentsTransmissionMethod { get; set; }
        
        public DocumentTypesToProcess DocumentTypesToProcess { get; set; }

        public override SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return mapper.Map<MailevaDigiposteServiceEditDto>(service);
        }

        /// <summary>
        /// Creates a new MailevaDigiposteService carrying both the inherited fields and those
        /// declared here.
        /// </summary>
        public override SendingsService Map(IObjectMapper mapper)
        {
            return mapper.Map<MailevaDigiposteService>(this);
        }
    }
}
