/*
 * Edit shape for MailevaService covering credentials, archiving options, envelope and postage
 * settings, and print and return handling. It overrides the three mapping hooks for
 * MailevaService. It is also the base of MailevaDigiposteServiceEditDto, which inherits every
 * field and the copy-onto-entity hook.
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
    [AutoMap(typeof(MailevaService))]
    public class MailevaServiceEditDto : DeliveryServiceEditDto
    {
        /// <summary>
        /// CustomerCode, Password and ServicePassword are kept out of ABP audit logs; ServiceLogin
        /// is not.
        /// </summary>
        [MaxLength(Constants.MaxLength32)]
        [DisableAuditing]
        public string CustomerCode { get; set; }

        [MaxLength(Constants.MaxLength32)]
        [DisableAuditing]
        public string Password { get; set; }

        [MaxLength(Constants.MaxLength32)]
        public string ServiceLogin { get; set; }

        [MaxLength(Constants.MaxLength64)]
        [DisableAuditing]
        public string ServicePassword { get; set; }

        public bool NotificationLRE { get; set; }
        public bool ShrinkDocument { get; set; }
        public bool DigitalArchiving { get; set; }
        /// <summary>
        /// Plain ints with no range checks here, unlike the length-capped strings.
        /// </summary>
        public int DigitalArchivingOnline { get; set; }
        public int DigitalArchivingStandard { get; set; }
        
        /// <summary>
        /// EnvelopeType, EnvelopeWindowType and PostageClass are free strings, each capped at
        /// Constants.MaxLength32.
        /// </summary>
        [MaxLength(Constants.MaxLength32)]
        public string EnvelopeType { get; set; }
        
        [MaxLength(Constants.MaxLength32)]
        public string EnvelopeWindowType { get; set; }
        
        [MaxLength(Constants.MaxLength32)]
        public string PostageClass { get; set; }
        public bool PrintLogo { get; set; }
        /// <summary>
        /// No length limit here, unlike the envelope settings; ReturnEnvelopeRef below is also
        /// uncapped.
        /// </summary>
        public string LogoRef { get; set; }
        public bool PrintSenderAddress { get; set; }
        public bool PrintRecipTrackId { get; set; }
        public bool PrintDuplex { get; set; }
        public bool FoldPrintColor { get; set; }
        public bool UseFlyLeaf { get; set; }
        public bool TreatUndeliveredMail { get; set; }
        public bool TreatAR { get; set; }
        public bool ReturnEnvelope { get; set; }
        public string ReturnEnvelopeRef { get; set; }
        public bool RemoveInvalidReturnEnvelope { get; set; }

        /// <summary>
        /// Returns a new DTO mapped from service; when called on the subclass, the subclass's own
        /// override runs instead.
        /// </summary>
        public override SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return mapper.Map<MailevaServiceEditDto>(service);
        }

        public override SendingsService Map(IObjectMapper mapper)
        {
            return mapper.Map<MailevaService>(this);
        }

        /// <summary>
        /// The cast succeeds for a MailevaService or any type derived from it and throws
        /// InvalidCastException otherwise.
        /// </summary>
        public override void Map(IObjectMapper mapper, SendingsService service)
        {
            mapper.Map(this, (MailevaService)service);
        }
    }
}
