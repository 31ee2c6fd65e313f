/*
 * Maps a merged document both ways: its short id and the page it goes to.
 */
using Abp.AutoMapper;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    [AutoMap(typeof (DocumentLayoutMergedDocument))]
    public class DocumentLayoutMergedDocumentDto
    {
        public short Id { get; set; }

        public short DestinationPage { get; set; }
    }
}
