/*
 * Carries a document layout for create and edit, mapped both ways with DocumentLayout through
 * AutoMap. It has a nullable int id from NullableIdDto. Besides the fields it shares with
 * DocumentLayoutListDto through IDocumentLayoutDto, it adds DocumentClassId, SendingNameVariables
 * and IsFormatImported.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Extensions;
using ZalbeTor.DoLI.NamingPattern;
using ZalbeTor.DoLI.Recipients;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    [AutoMap(typeof (DocumentLayout))]
    public class DocumentLayoutEditDto : NullableIdDto, IDocumentLayoutDto
    {
        [Required]
        public System.Guid DocumentClassId { get; set; }

        /// <summary>
        /// Name is Required and capped at DocumentLayout.MaxNameLength, which is 256.
        /// </summary>
        [Required]
        [MaxLength(DocumentLayout.MaxNameLength)]
        public string Name { get; set; }

        /// <summary>
        /// No length attribute is set here, so MaxSendingNamePatternLength is not checked on this
        /// property.
        /// </summary>
        public string SendingNamePattern { get; set; }

        public RecipientType RecipientType { get; set; }

        /// <summary>
        /// Get-only, so the value always comes from NamingPatternVariables.SendingNameVariables and
        /// is never bound from input.
        /// </summary>
        public List<NamingPatternVariable> SendingNameVariables
        {
            get { return NamingPatternVariables.SendingNameVariables; }
        }

        public DocumentClassDto DocumentClass { get; set; }

        public List<DocumentLayoutPageDto> Pages { get; set; }

        public List<DocumentLayoutVariableDto> Variables { get; set; }

        public List<DocumentLayoutMergedDocumentDto> MergedDocuments { get; set; }

        /// <summary>
        /// A short count or code for the selected pages; its meaning is set by code that reads it.
        /// </summary>
        public short SelectedPages { get; set; }

        public bool SameFormatPayslipPages { get; set; }

        public bool IsFormatImported { get; set; }
    }
}
