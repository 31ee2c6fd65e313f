/*
 * Request that attaches document page ranges to envelopes of one sending, with one
 * AttachmentsInputDto entry per envelope.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class AddAttachmentsInput
    {

        /// <summary>
        /// On Guid string without hyphen
        /// </summary>
        [Required]
        public string SendingId { get; set; }

        public IEnumerable<AttachmentsInputDto> Attachments { get; set; } = default;
    }
}
