/*
 * Paged, sorted and filtered input for listing layouts, with a document class id kept as a string
 * and search keywords.
 */
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;

namespace ZalbeTor.DoLI.DocumentLayouts.Dto
{
    public class GetDocumentLayoutsInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public string DocumentClassId { get; set; }

        public string SearchKeywords { get; set; }

        public void Normalize()
        {
            // ABP calls Normalize on IShouldNormalize inputs, so a null or empty sort falls back
            // to "Name".
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = "Name";
            }
        }
    }
}
