/*
 * Pairs one envelope id with the document page ranges to attach to it, as one item of
 * AddAttachmentsInput.Attachments.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class AttachmentsInputDto
    {
        /// <summary>
        /// Envelope Id
        /// </summary>
        [Required]
        public int EnvelopeId { get; set; }

        public IEnumerable<EnvelopeDocumentInputDto> Documents { get; set; } = default;
    }
}
