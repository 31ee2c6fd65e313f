/*
 * Input for creating a recipient, adding a sender id and an address to the RecipientInputDto
 * fields.
 */
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Addresses.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    public class CreateRecipientInput : RecipientInputDto
    {
        public int SenderId { get; set; }

        /// <summary>
        /// ABP skips validation of this nested address, so its own attributes are not checked on
        /// input.
        /// </summary>
        [DisableValidation]
        public AddressInputDto Address { get; set; }
    }
}
