/*
 * Edit shape for a delivery service: the base sending-service fields plus a required
 * DeliveryMethodName capped at Constants.MaxLength64. It overrides none of the mapping hooks.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Recipients;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.Sendings.Dto;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    [AutoMap(typeof(DeliveryService))]
    public class DeliveryServiceEditDto : SendingsServiceEditDto
    {
        [Required]
        [MaxLength(Constants.MaxLength64)]
        public string DeliveryMethodName { get; set; }
    }
}
