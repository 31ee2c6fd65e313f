/*
 * Two-way mapping of an Operator for editing: nullable sender and user ids, plus the operator's
 * permissions as OperatorPermissionEditDto items.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Operators;

namespace ZalbeTor.DoLI.Senders.Dto
{
    [AutoMap(typeof(Operator))]
    public class OperatorEditDto : NullableIdDto
    {
        public int? SenderId { get; set; }
        public long? UserId { get; set; }
        
        public ICollection<OperatorPermissionEditDto> Permissions { get; set; }
    }
}
