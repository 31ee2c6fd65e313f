/*
 * Carries one chat message out to callers through an ABP AutoMapFrom mapping, which runs only from
 * ChatMessage to this DTO. It holds the sender and target user and tenant ids, the side, the read
 * state, the text and the creation time.
 */
using System;
using Abp.Application.Services.Dto;
using Abp.Auditing;
using Abp.AutoMapper;
using Abp.Timing;

namespace ZalbeTor.DoLI.Chat.Dto
{
    [AutoMapFrom(typeof (ChatMessage))]
    public class ChatMessageDto : EntityDto
    {
        public long UserId { get; set; }

        public int? TenantId { get; set; }

        public long TargetUserId { get; set; }

        public int? TargetTenantId { get; set; }

        public ChatSide Side { get; set; }

        public ChatMessageReadState ReadState { get; set; }

        /// <summary>
        /// [DisableAuditing] keeps the message text out of ABP audit log entries.
        /// </summary>
        [DisableAuditing]
        public string Message { get; set; }

        public DateTime CreationTime { get; set; }
    }
}
