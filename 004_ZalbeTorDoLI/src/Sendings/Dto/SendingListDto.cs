/*
 * Read model of a sending for listings, mapped from Sending. It adds envelope counters by status
 * to the sending's type, status, sender and timestamps.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Abp.Domain.Entities.Auditing;
using ZalbeTor.DoLI.Primitives;
using ZalbeTor.DoLI.Senders;
using ZalbeTor.DoLI.Senders.Dto;
using System;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapFrom(typeof(Sending))]
    public class SendingListDto : EntityDto<Guid>, IHasCreationTime
    {
        public SendingListDto() {}
        public SendingType Type { get; set; }
        public SendingStatus Status { get; set; }
        public string Name { get; set; }
        public SenderDto Sender { get; set; }
        /// <summary>
        /// Sender holds only the name, and SenderId is nullable, so the DTO can carry no sender id.
        /// </summary>
        public int? SenderId { get; set; }
        public SenderUserListDto Preparator { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime? CompletionTime { get; set; }

        public virtual string ProcessingReport { get; set; }
        /// <summary>
        /// The counters are plain ints, so a status with no envelopes reports 0 rather than null.
        /// </summary>
        public int EnvelopeCount { get; set; }
        public int EnvelopesToControl { get; set; }
        public int EnvelopesInvalids { get; set; }
        public int EnvelopesCanceled { get; set; }
        public int EnvelopesToProcess { get; set; }
        public int EnvelopesPendingChoice { get; set; }
        public int EnvelopesCompleted { get; set; }
        public int EnvelopesFailed { get; set; }
        public int EnvelopesInError { get; set; }

        [AutoMapFrom(typeof(Sender))]
        public class SenderDto
        {
            public string Name { get; set; }
        }

    }
}
