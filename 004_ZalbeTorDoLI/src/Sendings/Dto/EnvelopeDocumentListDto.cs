/*
 * Read model of a document page range on an envelope, mapped from EnvelopeDocument. The nested
 * DocumentDto is mapped from Document and adds the document's name, type, page count and size.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Primitives;
using System;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapFrom(typeof(EnvelopeDocument))]
    public class EnvelopeDocumentListDto : EntityDto
    {
        public int DocumentId { get; set; }

        public int PageFrom { get; set; }

        public int PageTo { get; set; }

        public DocumentDto Document { get; set; }

        [AutoMapFrom(typeof(Document))]
        public class DocumentDto
        {
            public string Name { get; set; }
            public DocumentType Type { get; set; }
            public int PageCount { get; set; }
            public int Size { get; set; }
        }
    }
}
