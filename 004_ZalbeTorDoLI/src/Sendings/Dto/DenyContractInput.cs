/*
 * Carries the int Id from EntityDto plus a personalized message and notes.
 */
using Abp.Application.Services.Dto;
namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class DenyContractInput : EntityDto
    {
        public string PersonalizedMessage { get; set; }
        public string Notes { get; set; }
    }
}
