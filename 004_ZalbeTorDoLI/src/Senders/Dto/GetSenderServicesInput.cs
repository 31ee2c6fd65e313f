/*
 * Paged query for the services attached to one sender, with keyword, category and sending type
 * criteria. Normalize defaults the sort to the linked service's name.
 */
using Abp.Application.Services.Dto;
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Dto;
using ZalbeTor.DoLI.Sendings;
using ZalbeTor.DoLI.SendingsServices;
using System.Collections.Generic;

namespace ZalbeTor.DoLI.Senders.Dto
{
    public class GetSenderServicesInput : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public GetSenderServicesInput()
        {
            // Explicitly null, so no category is set unless the caller sends one.
            Category = null;
        }

        public int SenderId { get; set; }
        public string SearchKeywords { get; set; }

        /// <summary>
        /// Nullable, so "no category" can be told apart from any enum value; the obsolete flag
        /// below is replaced by this.
        /// </summary>
        public SendingServiceCategory? Category { get; set; }
        // Déprécié
        [System.Obsolete("Utilisez Category.")]
        public bool OnlyDeliveryService { get; set; }
        
        /// <summary>
        /// The constructor creates no list, so this stays null unless the caller sends one.
        /// </summary>
        public List<SendingType> SendingTypes { get; set; }
        public void Normalize()
        {
            if (string.IsNullOrEmpty(Sorting))
            {
                // Sorts through the SendingsService navigation, not a column of the link itself.
                Sorting = "SendingsService.Name";
            }
        }
    }
}
