/*
 * Read-only view of a layout for lists, mapped one way from DocumentLayout. It has an int id from
 * EntityDto and lacks the edit DTO's DocumentClassId, SendingNameVariables and IsFormatImported.
 */
using System.Collections.Generic;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Extensions;
using ZalbeTor.DoLI.NamingPattern;
using ZalbeTor.DoLI.Recipients;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    [AutoMapFrom(typeof (DocumentLayout))]
    public class DocumentLayoutListDto : EntityDto, IDocumentLayoutDto
    {
        public string Name { get; set; }

        public string SendingNamePattern { get; set; }

        public RecipientType RecipientType { get; set; }

        /// <summary>
        /// The class, pages, variables and merged documents are nested DTOs and are filled only if
        /// the source provides them.
        /// </summary>
        public DocumentClassDto DocumentClass { get; set; }

        public List<DocumentLayoutPageDto> Pages { get; set; }

        public List<DocumentLayoutVariableDto> Variables { get; set; }

        public List<DocumentLayoutMergedDocumentDto> MergedDocuments { get; set; }

        public short SelectedPages { get; set; }

        public bool SameFormatPayslipPages { get; set; }
    }
}
