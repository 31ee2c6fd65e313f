/*
 * List entry for a message, mapped both ways with IMessage. It holds its id, sender, subject and
 * arrival time, attachment and attempt counts, whether HTML and text parts are present, its size,
 * and its status with a label.
 */
using System;
using Abp.AutoMapper;

namespace ZalbeTor.DoLI.Emailing.Dto
{
    [AutoMap(typeof (IMessage))]
    public class MessageListDto
    {
        public string ID { get; set; }

        public string From { get; set; }

        public string Subject { get; set; }

        public DateTime ArrivedAt { get; set; }

        public int AttachmentCount { get; set; }

        public int AttemptCount { get; set; }

        public bool IsHTMLPartIncluded { get; set; }

        public bool IsTextPartIncluded { get; set; }

        public int MessageSize { get; set; }

        /// <summary>
        /// The status is kept both as the enum and as a separate label string, which the mapping
        /// fills only if the source has it.
        /// </summary>
        public MessageStatus MessageStatus { get; set; }

        public string MessageStatusLabel { get; set; }
    }
}
