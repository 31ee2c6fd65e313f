/*
 * Paged user query for senders with a keyword search and an authorized-only flag. Normalize sorts
 * by surname, then name, by default.
 */
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;

namespace ZalbeTor.DoLI.Senders.Dto
{
    public class GetSendersUsersInput: PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public GetSendersUsersInput()
        {
            // Defaults to true, so a caller who omits the flag gets only authorized users and must
            // send false to widen the list.
            OnlyAuthorizedUsers = true;
        }
        
        public bool OnlyAuthorizedUsers { get; set; }
        public string SearchKeywords { get; set; }
        
        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = "Surname, Name";
            }
        }
    }
}
