/*
 * Edition fields for editing, mapped both ways with ABP's Edition: a nullable id and a required
 * display name.
 */
using System.ComponentModel.DataAnnotations;
using Abp.AutoMapper;
using Abp.Extensions;

namespace ZalbeTor.DoLI.Editions.Dto
{
    [AutoMap(typeof (Abp.Application.Editions.Edition))]
    public class EditionEditDto
    {
        public int? Id { get; set; }

        [Required]
        public string DisplayName { get; set; }
    }
}
