/*
 * One-way list item for an Operator. The mapped User is kept only in a private field and exposed
 * through the derived FullName and PhoneNumber. The user object itself is never returned.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Authorization.Users;
using ZalbeTor.DoLI.Operators;

namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMapFrom(typeof(Operator))]
    public class OperatorListDto : EntityDto
    {
        private User _user;

        public int SenderId { get; set; }
        /// <summary>
        /// Write-only: the mapper can set it, but with no getter the user object is not read back
        /// out.
        /// </summary>
        public User User { set { _user = value; } }
        public long UserId { get; set; }
        public string FullName
        {
            get
            {
                // With no user, both derived values are empty strings, not null; Name "A" and
                // Surname "B" give "A B", and a null Name gives " B".
                if (_user != null)
                {
                    return _user.Name + " " + _user.Surname;
                }
                return "";
            }
        }
        public string PhoneNumber
        { get {
                if (_user != null)
                {
                    return _user.PhoneNumber;
                }
                return ""; } }


        public ICollection<OperatorPermissionEditDto> Permissions { get; set; }
    }
}
