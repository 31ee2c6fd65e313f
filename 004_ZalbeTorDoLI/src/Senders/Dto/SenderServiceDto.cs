/*
 * Links a sender to a sending service for one sending type. The edit DTO carries only ids for
 * two-way mapping with SenderService. The list DTO maps one way and adds the mapped service and
 * two default-delivery flags.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Sendings;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMap(typeof(SenderService))]
    public class SenderServiceEditDto : NullableIdDto
    {
        public int SenderId { get; set; }
        public int SendingsServiceId { get; set; }
        public SendingType SendingType { get; set; }
    }
    
    [AutoMapFrom(typeof(SenderService))]
    public class SenderServiceListDto : EntityDto
    {
        public SenderServiceListDto()
        {
            // Starts false and stays false unless something sets it after construction.
            DefaultDeliveryServiceSwitchable = false;
        }
        
        public int SenderId { get; set; }
        /// <summary>
        /// The full service list item, alongside its raw id in SendingsServiceId.
        /// </summary>
        public SendingsServiceListDto SendingsService { get; set; }
        public int SendingsServiceId { get; set; }
        public bool IsDefaultDeliveryService { get; set; }
        public bool DefaultDeliveryServiceSwitchable { get; set; }
        public SendingType SendingType { get; set; }
    }
}
