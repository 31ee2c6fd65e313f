/*
 * Paged Chorus structure search by identifier and keywords. Normalize sets sorting to Name when
 * the caller sends none, so null and "" both become "Name".
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;
using ZalbeTor.DoLI.SendingsServices.Dto;
using ZalbeTor.DoLI.Recipients;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    public class GetChorusStructuresInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public string Identifier { get; set; }
        public string SearchKeywords { get; set; }
        
        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = "Name";
            }
        }
    }
}
