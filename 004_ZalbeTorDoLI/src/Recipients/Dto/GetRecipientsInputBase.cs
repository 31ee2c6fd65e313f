using ZalbeTor.DoLI.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    /// <summary>
    /// Paged and sorted recipient search; GetRecipientsInput fills its default sort.
    /// </summary>
    public class GetRecipientsInputBase : PagedSortedAndFilteredInputDto
    {
        public bool CheckDigiposteState { get; set; }
    }
}
