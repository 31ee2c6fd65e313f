using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Dto
{
    /// <summary>
    /// Paged input: MaxResultCount and SkipCount come from ABP's PagedResultRequestDto.
    /// </summary>
    public class PagedInputDto : PagedResultRequestDto
    {
    }
}
