/*
 * Paged query for sending services with keywords, a delivery-only flag and a historic-records
 * flag. Normalize defaults the sort to Name.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;
using ZalbeTor.DoLI.SendingsServices.Dto;
using ZalbeTor.DoLI.Recipients;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    public class GetSendingsServicesInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public GetSendingsServicesInput()
        {
            // Set to false, the same as the bool default, so historic records are included only
            // when the caller sends true.
            WithHistoricRecords = false;
        }
        
        public string SearchKeywords { get; set; }
        public bool OnlyDeliveryService { get; set; }
        
        public bool WithHistoricRecords { get; set; }

        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = "Name";
            }
        }
    }
}
