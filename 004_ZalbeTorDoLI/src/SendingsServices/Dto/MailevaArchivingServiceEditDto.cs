/*
 * Edit shape for the archiving service that adds no fields to ArchivingServiceEditDto. It
 * overrides the three mapping hooks, so callers holding a base reference can map to and from
 * MailevaArchivingService.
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
    [AutoMap(typeof(MailevaArchivingService))]
    public class MailevaArchivingServiceEditDto : ArchivingServiceEditDto
    {
        /// <summary>
        /// Returns a new DTO mapped from service rather than filling this instance.
        /// </summary>
        public override SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return mapper.Map<MailevaArchivingServiceEditDto>(service);
        }

        public override SendingsService Map(IObjectMapper mapper)
        {
            return mapper.Map<MailevaArchivingService>(this);
        }

        public override void Map(IObjectMapper mapper, SendingsService service)
        {
            // The cast throws InvalidCastException if service is not a MailevaArchivingService.
            mapper.Map(this, (MailevaArchivingService)service);
        }
    }
}
