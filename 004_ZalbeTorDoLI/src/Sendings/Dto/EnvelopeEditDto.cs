/*
 * Edit model for an envelope. AutoMap registers mappings in both directions with Envelope, so the
 * same DTO serves for loading an envelope and for writing changes back.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Addresses.Dto;
using ZalbeTor.DoLI.Primitives;
using ZalbeTor.DoLI.Recipients.Dto;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMap(typeof(Envelope))]
    public class EnvelopeEditDto : EntityDto
    {
        /// <summary>
        /// Both values equal the bool default, so a new instance starts with synchronization off
        /// and the address shown.
        /// </summary>
        public EnvelopeEditDto()
        {
            SynchronizeSelectedDeliveryServices = false;
            AddressMasked = false;
        }

        /// <summary>
        /// Validation rejects the DTO when Recipient or Address is null.
        /// </summary>
        [Required]
        public RecipientEditDto Recipient { get; set; }

        [Required]
        public AddressEditDto Address { get; set; }

        public EnvelopeStatus Status { get; set; }
        public string ProcessingReport { get; set; }

        public bool SynchronizeSelectedDeliveryServices { get; set; }
        /// <summary>
        /// This is nullable, so an envelope can carry no selected delivery service id.
        /// </summary>
        public int? SelectedDeliveryServiceId { get; set; }

        public string DeliveryServiceTypeName { get; set; }
        public bool AddressMasked { get; set; }

        /// <summary>
        /// Appliqué uniquement aux enveloppes Chorus
        /// </summary>
        public string ChorusRecipientSiret { get; set; }

        /// <summary>
        /// Appliqué uniquement aux enveloppes Chorus
        /// </summary>
        public string ChorusRecipientDepartmentCode { get; set; }

        /// <summary>
        /// Appliqué uniquement aux enveloppes Chorus
        /// </summary>
        public string ChorusLegalCommitmentNumber { get; set; }

    }
}
