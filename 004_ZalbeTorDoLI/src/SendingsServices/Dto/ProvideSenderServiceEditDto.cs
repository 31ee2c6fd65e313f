/*
 * Edit shape that adds no fields to DeliveryServiceEditDto. It overrides the three mapping hooks,
 * so callers holding a base reference can create, read and update a ProvideSenderService.
 */
using Abp.AutoMapper;
using Abp.ObjectMapping;
using ZalbeTor.DoLI.Recipients;
using ZalbeTor.DoLI.SendingsServices;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    [AutoMap(typeof(ProvideSenderService))]
    public class ProvideSenderServiceEditDto : DeliveryServiceEditDto
    {
        /// <summary>
        /// Builds a new DTO from service; this instance's values are not used.
        /// </summary>
        public override SendingsServiceEditDto GetDto(IObjectMapper mapper, SendingsService service)
        {
            return mapper.Map<ProvideSenderServiceEditDto>(service);
        }

        public override SendingsService Map(IObjectMapper mapper)
        {
            return mapper.Map<ProvideSenderService>(this);
        }

        public override void Map(IObjectMapper mapper, SendingsService service)
        {
            // The cast throws InvalidCastException if service is not a ProvideSenderService.
            mapper.Map(this, (ProvideSenderService)service);
        }
    }
}
