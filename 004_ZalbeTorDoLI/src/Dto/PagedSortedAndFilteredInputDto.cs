using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Dto
{
    /// <summary>
    /// Paged and sorted input: Sorting, which each input's Normalize fills when it is empty, comes
    /// from ABP's PagedAndSortedResultRequestDto; the filters are the inputs' own.
    /// </summary>
    public class PagedSortedAndFilteredInputDto : PagedAndSortedResultRequestDto
    {
    }
}
