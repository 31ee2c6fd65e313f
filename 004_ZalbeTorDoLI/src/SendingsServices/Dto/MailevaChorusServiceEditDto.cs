/*
 * Edit shape that adds no fields to DeliveryServiceEditDto. It overrides the three mapping hooks,
 * so callers holding a base reference can map to and from MailevaChorusService.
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
    [AutoMap(typeof(MailevaChorusService))]
    public class MailevaChorusServiceEditDto : DeliveryServiceEditDto
    {
        /// <summary>
        /// Returns a new DTO mapped from service, not this instance filled in.
        /// </summary>
        public override SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return mapper.Map<MailevaChorusServiceEditDto>(service);
        }

        public override SendingsService Map(IObjectMapper mapper)
        {
            return mapper.Map<MailevaChorusService>(this);
        }

        public override void Map(IObjectMapper mapper, SendingsService service)
        {
            // The cast throws InvalidCastException if service is not a MailevaChorusService.
            mapper.Map(this, (MailevaChorusService)service);
        }
    }
}
