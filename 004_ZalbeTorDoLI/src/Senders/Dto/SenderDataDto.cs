/*
 * Two sender data shapes: a lookup input holding an Id and a name, and a named value edited
 * through two-way mapping with SenderData.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Addresses;
using ZalbeTor.DoLI.Senders;

namespace ZalbeTor.DoLI.Senders.Dto
{
    public class GetSenderDataInput : EntityDto
    {
        public string Name { get; set; }
    }
    
    [AutoMap(typeof(SenderData))]
    public class SenderDataEditDto : NullableIdDto
    {
        public int SenderId { get; set; }
        /// <summary>
        /// Name is required and capped at SenderData.MaxNameLength (128); Value has no length limit
        /// here.
        /// </summary>
        [Required]
        [MaxLength(SenderData.MaxNameLength)]
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
