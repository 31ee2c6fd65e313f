/*
 * Read model of the sending an envelope belongs to, mapped from Sending and used as
 * EnvelopeListDto.Sending. It implements IHasCreationTime, so CreationTime is reachable through
 * that ABP interface.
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
    public class EnvelopeSendingListDto : EntityDto<Guid>, IHasCreationTime
    {
        public SendingType Type { get; set; }
        public Guid? DocumentClassId { get; set; }
        public SendingStatus Status { get; set; }
        public string Name { get; set; }
        public SenderDto Sender { get; set; }
        public SenderUserListDto Preparator { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime? CompletionTime { get; set; }
        public virtual string ProcessingReport { get; set; }
        public virtual DateTime RelatedDate { get; set; }

        /// <summary>
        /// Nested sender summary mapped from Sender, holding only Id and Name.
        /// </summary>
        [AutoMapFrom(typeof(Sender))]
        public class SenderDto
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

    }
}
