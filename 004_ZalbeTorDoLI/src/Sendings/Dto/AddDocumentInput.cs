/*
 * Request to add one file to a sending. Name is required and capped at Document.MaxNameLength
 * (128), and ContentType is optional but capped at 64. PageCount carries no attribute, so an
 * omitted value arrives as 0.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class AddDocumentInput
    {
        /// <summary>
        /// On Guid string without hyphen
        /// </summary>
        [Required]
        public string SendingId { get; set; }

        /// <summary>
        /// File in Base 64 string
        /// </summary>
        [Required]
        public string File { get; set; }

        [Required]
        [MaxLength(Document.MaxNameLength)]
        public string Name { get; set; }
        public DocumentType Type { get; set; }

        [MaxLength(Document.MaxContentTypeLength)]
        public string ContentType { get; set; }
        public int PageCount { get; set; }
    }
}
