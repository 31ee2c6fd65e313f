/*
 * Paged input for a user search, with an optional tenant id and a text filter.
 */
using ZalbeTor.DoLI.Dto;

namespace ZalbeTor.DoLI.Common.Dto
{
    public class FindUsersInput : PagedInputDto
    {
        public int? TenantId { get; set; }

        public bool OnlyAuthorizedUsers { get; set; }

        public string Filter { get; set; }

        public FindUsersInput()
        {
            // A caller that leaves this unset sends true; only an explicit false changes it.
            OnlyAuthorizedUsers = true;
        }
    }
}
