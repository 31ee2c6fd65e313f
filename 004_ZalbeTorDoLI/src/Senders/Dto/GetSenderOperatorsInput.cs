/*
 * Paged query for the operators of one sender, carrying a permission name and search keywords.
 * Normalize sets a default sort by user surname, then name, when the caller sends none.
 */
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;

namespace ZalbeTor.DoLI.Senders.Dto
{
    public class GetSenderOperatorsInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public int SenderId { get; set; }
        public string OperatorPermissionName { get; set; }
        public string SearchKeywords { get; set; }

        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                // Null or empty Sorting becomes this string; a caller-supplied order is left as
                // is.
                Sorting = "User.Surname, User.Name";
            }
        }
    }
}
