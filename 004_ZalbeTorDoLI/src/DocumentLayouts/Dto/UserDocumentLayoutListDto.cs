/*
 * List entry for a layout linked to a sender, mapped from SenderDocumentLayout. It holds the
 * sender id, the full layout list DTO and a small sender summary.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Senders;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    [AutoMapFrom(typeof (SenderDocumentLayout))]
    public class UserDocumentLayoutListDto : EntityDto
    {
        public int SenderId { get; set; }

        public DocumentLayoutListDto DocumentLayout { get; set; }

        public SenderDto Sender { get; set; }

        /// <summary>
        /// The nested DTO maps only the sender's name and identifier.
        /// </summary>
        [AutoMapFrom(typeof (Sender))]
        public class SenderDto
        {
            public string Name { get; set; }

            public string Identifier { get; set; }
        }
    }
}
