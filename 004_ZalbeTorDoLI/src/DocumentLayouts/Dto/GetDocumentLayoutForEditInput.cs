/*
 * Asks for a layout to edit by nullable id, with an optional document class id.
 */
using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    public class GetDocumentLayoutForEditInput : NullableIdDto
    {
        public System.Guid? DocumentClassId { get; set; }

        public GetDocumentLayoutForEditInput() { }
    }
}
