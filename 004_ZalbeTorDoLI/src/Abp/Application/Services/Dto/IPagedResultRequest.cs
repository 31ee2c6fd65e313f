/*
 * Contract for paged requests: implementers carry how many items to skip.
 */
namespace ZalbeTor.DoLI.AbpRepeats.Application.Services.Dto
{
    public interface IPagedResultRequest
    {
        int SkipCount { get; set; }
    }
}
