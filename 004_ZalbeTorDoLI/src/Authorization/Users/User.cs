using Abp.Domain.Entities;

namespace ZalbeTor.DoLI.Authorization.Users
{
    /// <summary>
    /// A user of the server; OperatorListDto reads its name, surname and phone number.
    /// </summary>
    public class User : Entity<long>
    {
        public string Name { get; set; }

        public string Surname { get; set; }

        public string PhoneNumber { get; set; }
    }
}
