/*
 * Carries a document template for create and edit, mapped both ways with DocumentTemplateSetting.
 * It has optional tenant and sender ids, a name, language, subject and content, and a list of
 * variable names.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using static ZalbeTor.DoLI.DocumentTemplates.DocumentTemplateSetting;

namespace ZalbeTor.DoLI.DocumentTemplates.Dto
{
    [AutoMap(typeof (DocumentTemplateSetting))]
    public class DocumentTemplateEditDto : NullableIdDto
    {
        public int? TenantId { get; set; }

        public int? SenderId { get; set; }

        [Required]
        [MaxLength(MaxNameLength)]
        public string Name { get; set; }

        public string DisplayName { get; set; }

        [Required]
        [MaxLength(MaxLanguageNameLength)]
        public string LanguageName { get; set; }

        [MaxLength(MaxSubjectLength)]
        public string Subject { get; set; }

        /// <summary>
        /// MaxLength with no argument sets no fixed limit on the content.
        /// </summary>
        [MaxLength]
        public string Content { get; set; }

        public DocumentTemplateEditDto()
        {
            // Content and Variables start empty rather than null.
            Content = "";
            Variables = new List<string>();
        }

        public List<string> Variables { get; set; }

        public bool? IsCommonEmailTemplateSelected { get; set; }
    }
}
