/*
 * Paged sender query with keywords, an operator user id, an operator permission name and a sending
 * type. Normalize defaults sorting to Name.
 */
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;
using ZalbeTor.DoLI.Sendings;

namespace ZalbeTor.DoLI.Senders.Dto
{
    public class GetSendersInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public string SearchKeywords { get; set; }
        /// <summary>
        /// A long to match user ids; null when no operator user is given.
        /// </summary>
        public long? OperatorUser { get; set; }
        public string OperatorPermissionName { get; set; }
        /// <summary>
        /// Nullable, so leaving it out sets no sending type.
        /// </summary>
        public SendingType? SendingType { get; set; }

        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = "Name";
            }
        }
    }
}
