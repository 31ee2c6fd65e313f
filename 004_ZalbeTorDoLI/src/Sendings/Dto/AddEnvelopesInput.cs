/*
 * Request to add several envelopes to one sending in a single call, along with a layout id and two
 * short values.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class AddEnvelopesInput
    {
        /// <summary>
        /// On Guid string without hyphen
        /// </summary>
        [Required]
        public string SendingId { get; set; }

        /// <summary>
        /// The default value leaves Envelopes null, not empty, when the caller omits it.
        /// </summary>
        public IEnumerable<EnvelopeInputDto> Envelopes { get; set; } = default;
        public int DocumentLayoutId { get; set; }

        public short MergedDocumentId { get; set; }

        public short DestinationPage { get; set; }
    }
}
