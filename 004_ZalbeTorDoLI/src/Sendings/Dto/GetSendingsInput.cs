/*
 * Paged, sorted and filtered query for sendings by type, status, error state, creation period,
 * keywords and operator. Normalize defaults the sort so that the newest come first.
 */
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Common;
using ZalbeTor.DoLI.Dto;
using System;
using System.Collections.Generic;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class GetSendingsInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        [Obsolete("Use Types")]
        public SendingType? Type { get; set; }

        public List<SendingType> Types { get; set; }

        public SendingStatus? Status { get; set; }

        public Bitwise StatusBitwise { get; set; }
        public bool? OnlyInError { get; set; }

        public DateTime? StartCreationTime { get; set; }

        public DateTime? EndCreationTime { get; set; }

        public string SearchKeywords { get; set; }

        public long? OperatorUser { get; set; }

        public string OperatorPermissionName { get; set; }

        public void Normalize()
        {
            // A null or empty Sorting becomes "CreationTime Desc", so an unsorted request lists
            // the latest sendings first.
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = $"CreationTime Desc";
            }
        }
    }
}
