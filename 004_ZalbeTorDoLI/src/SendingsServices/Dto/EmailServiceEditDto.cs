/*
 * Edit shape for an email service that overrides the three mapping hooks of
 * SendingsServiceEditDto. Code holding a base reference can therefore convert between this DTO and
 * an EmailService without knowing the concrete type. Sender, copy and blind-copy addresses and the
 * service file password are kept out of ABP audit logs.
 */
using System.Net.Mail;
using Abp.AutoMapper;
using Abp.Auditing;
using Abp.ObjectMapping;
using ZalbeTor.DoLI.SendingsServices;
using System;
using ZalbeTor.DoLI.Recipients;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    [AutoMap(typeof(EmailService))]
    public class EmailServiceEditDto : DeliveryServiceEditDto
    {
        [MaxLength(Constants.MaxLength256)] 
        [DisableAuditing]
        public string FromEmailAddress { get; set; }
        
        [MaxLength(Constants.MaxLength128)]
        public string FromDisplayName { get; set; }
        
        public EmailDocumentsTransmissionMethod EmailDocumentsTransmissionMethod { get; set; }
        
        [MaxLength(Constants.MaxLength256)] 
        [DisableAuditing]
        public string Cc { get; set; }
        
        [MaxLength(Constants.MaxLength256)] 
        [DisableAuditing]
        public string Bcc { get; set; }
        
        /// <summary>
        /// The System.Net.Mail priority: Normal, Low or High.
        /// </summary>
        public MailPriority Priority { get; set; }
        
        public bool ReceiptAcknowledgment { get; set; }
        
        public bool ReadingConfirmation { get; set; }
        
        public Guid? ServiceFileId { get; set; }
        [MaxLength(Constants.MaxLength64)] 
        [DisableAuditing]
        public string ServiceFilePassword { get; set; }

        /// <summary>
        /// Ignores this instance's values and returns a new DTO mapped from service; the instance
        /// only selects the concrete type.
        /// </summary>
        public override SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return mapper.Map<EmailServiceEditDto>(service);
        }

        /// <summary>
        /// Builds a new EmailService from this DTO's values.
        /// </summary>
        public override SendingsService Map(IObjectMapper mapper)
        {
            return mapper.Map<EmailService>(this);
        }

        /// <summary>
        /// Copies this DTO onto an existing entity; the cast throws InvalidCastException unless
        /// service is an EmailService.
        /// </summary>
        public override void Map(IObjectMapper mapper, SendingsService service)
        {
            mapper.Map(this, (EmailService)service);
        }
    }
}
