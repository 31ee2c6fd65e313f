/*
 * Two-way AutoMapper shape of a Sender for editing. Its length limits are taken from Sender's
 * constants, and IsActive is required by IPassivable. Related records are referenced by id, while
 * placeholders and reminder settings travel as domain objects.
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
using ZalbeTor.DoLI.Identity;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.Operators;
using ZalbeTor.DoLI.Validation;
namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMap(typeof(Sender))]
    public class SenderEditDto : NullableIdDto, IPassivable
    {
        [Required]
        [MaxLength(Sender.MaxNameLength)]
        public string Name { get; set; }
        
        [MaxLength(Sender.MaxIdentifierLength)]
        public string Identifier { get; set; }
        
        /// <summary>
        /// Capped at Sender.MaxTaxNumberLength, so a 14-character value fails validation.
        /// </summary>
        [MaxLength(Sender.MaxTaxNumberLength)]
        public string TaxNumber { get; set; }
        public int VATPaymentType { get; set; }

        /// <summary>
        /// Kept out of ABP audit logs and capped at 256 characters.
        /// </summary>
        [MaxLength(Sender.MaxEmailAddressLength)]
        [DisableAuditing]
        public string EmailAddress { get; set; }
        
        [MaxLength(Sender.MaxEmailDisplayNameLength)]
        public string EmailDisplayName { get; set; }
        
        /// <summary>
        /// These related records are referenced by nullable ids only, so each may be absent.
        /// </summary>
        public int? AddressId { get; set; }
        public bool IsActive { get; set; }
        public long? ContactId { get; set; }
        public Guid? LogoId { get; set; }
        public Guid? CompanyStampId { get; set; }
        public Guid? VisualIdentityPictureId { get; set; }

        /// <summary>
        /// These collections use the domain types directly rather than separate DTOs.
        /// </summary>
        public IEnumerable<SenderPlaceholder> Placeholders { get; set; }
        public IEnumerable<SenderSigningReminderSettings> ReminderSettings { get; set; }
    }
}
