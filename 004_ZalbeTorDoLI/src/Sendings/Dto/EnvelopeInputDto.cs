/*
 * Describes one envelope to create: its required recipient, address, document page ranges,
 * variables, optional delivery service and two invoice flags.
 */
using Abp.AutoMapper;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Addresses.Dto;
using ZalbeTor.DoLI.Recipients.Dto;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class EnvelopeInputDto
    {
        public EnvelopeInputDto()
        {
            IsSage100CloudInvoice = false;
            IsSageFRP1000Invoice = false;
        }

        [Required]
        public RecipientInputDto Recipient { get; set; }

        /// <summary>
        /// DisableValidation makes ABP skip validating the address contents, so an incomplete
        /// address still passes input validation.
        /// </summary>
        [DisableValidation]
        public AddressInputDto Address { get; set; }

        public IEnumerable<EnvelopeDocumentInputDto> Documents { get; set; } = default;

        public IEnumerable<EnvelopeVariableInputDto> Variables { get; set; } = default;

        public int? SelectedDeliveryServiceId { get; set; }
        public bool IsSage100CloudInvoice { get; set; }
        public bool IsSageFRP1000Invoice { get; set; }
    }
}
