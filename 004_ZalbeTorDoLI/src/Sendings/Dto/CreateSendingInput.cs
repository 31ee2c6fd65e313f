/*
 * Input for creating a sending. AutoMapTo copies its matching properties onto a new Sending
 * object.
 */
using Abp.AutoMapper;
using ZalbeTor.DoLI.DocumentsClasses;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    /// <summary>
    /// Crée un envoi
    /// </summary>
    [AutoMapTo(typeof(Sending))]
    public class CreateSendingInput
    {
        [Required]
        public SendingType Type { get; set; }

        public Guid? DocumentClassId { get; set; }

        /// <summary>
        /// Limited to Sending.MaxNameLength, 128 characters.
        /// </summary>
        [MaxLength(Sending.MaxNameLength)]
        public string Name { get; set; }

        /// <summary>
        /// This is not nullable, so an omitted date arrives as DateTime.MinValue, not null.
        /// </summary>
        public DateTime RelatedDate { get; set; }

        public int SenderId { get; set; }

        /// <summary>
        /// The default value leaves Placeholders null, not an empty list, when the caller sends
        /// none.
        /// </summary>
        public IEnumerable<SendingPlaceholder> Placeholders { get; set; } = default;
    }
}
