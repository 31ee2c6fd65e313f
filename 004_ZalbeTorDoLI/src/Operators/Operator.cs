using Abp.Domain.Entities;
using ZalbeTor.DoLI.Authorization.Users;

namespace ZalbeTor.DoLI.Operators
{
    /// <summary>
    /// A user who acts for a sender; the operator DTOs are mapped from it.
    /// </summary>
    public class Operator : Entity
    {
        public int SenderId { get; set; }

        public long UserId { get; set; }

        public User User { get; set; }
    }
}
