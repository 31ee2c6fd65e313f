/*
 * One permission held by an operator, mapped both ways with OperatorPermission; PermissionName is
 * required and capped at Constants.MaxLength128.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Operators;

namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMap(typeof(OperatorPermission))]
    public class OperatorPermissionEditDto : NullableIdDto
    {
        public int OperatorId { get; set; }
        [Required]
        [MaxLength(Constants.MaxLength128)]
        public string PermissionName { get; set; }
    }
}
