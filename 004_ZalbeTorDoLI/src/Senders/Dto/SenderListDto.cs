/*
 * One-way list item for a Sender, with the address mapped to AddressListDto and placeholders
 * passed through as domain objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Abp.Auditing;
using Abp.Domain.Entities;
using Abp.Timing;
using ZalbeTor.DoLI.Addresses;
using ZalbeTor.DoLI.Addresses.Dto;
using ZalbeTor.DoLI.Identity;
using ZalbeTor.DoLI.SendingsServices.Dto;
using ZalbeTor.DoLI.Operators;
using ZalbeTor.DoLI.Sendings;
using ZalbeTor.DoLI.Senders;
using ZalbeTor.DoLI.Validation;
namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMapFrom(typeof(Sender))]
    public class SenderListDto : EntityDto
    {
        public string Name { get; set; }
        public string Identifier { get; set; }
        public string EmailAddress { get; set; }
        /// <summary>
        /// LogoId and IsActive are virtual, unlike the other members, so a subclass can override
        /// them.
        /// </summary>
        public virtual Guid? LogoId { get; set; }
        public virtual bool IsActive { get; set; }
        public AddressListDto Address { get; set; }
        public IEnumerable<SenderPlaceholder> Placeholders { get; set; }
    }
}
