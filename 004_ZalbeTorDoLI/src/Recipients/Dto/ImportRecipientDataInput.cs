/*
 * Input for importing data for one recipient of a sender, identified by Identifier, with optional
 * contact details.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    public class ImportRecipientDataInput
    {
        /// <summary>
        /// Required on a non-nullable int always passes, so an omitted SenderId arrives as 0.
        /// </summary>
        [Required]
        public int SenderId { get; set; }

        [Required]
        public string DataToImport { get; set; }

        /// <summary>
        /// Capped at Recipient.MaxIdentifierLength, 64 characters.
        /// </summary>
        [Required]
        [MaxLength(Recipient.MaxIdentifierLength)]
        public string Identifier { get; set; }

        /// <summary>
        /// DisableAuditing keeps this value, like PhoneNumber below, out of ABP audit logs.
        /// </summary>
        [StringLength(256)]
        [DisableAuditing]
        public string EmailAddress { get; set; }

        [StringLength(32)]
        [DisableAuditing]
        public string PhoneNumber { get; set; }
    }
}
