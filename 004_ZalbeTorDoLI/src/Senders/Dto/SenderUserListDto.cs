/*
 * Two-way user summary keyed by the long user id of EntityDto<long>, with name, contact details
 * and a nullable profile picture id.
 */
using System;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Authorization.Users;

namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMap(typeof(User))]
    public class SenderUserListDto : EntityDto<long>
    {
        public string Name { get; set; }
        public string Surname { get; set; }
        public string EmailAddress { get; set; }
        public string PhoneNumber { get; set; }
        public Guid? ProfilePictureId { get; set; }
    }
}
