/*
 * Edit-form response pairing a recipient and its address with a list of sending services; only
 * Recipient is marked Required.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    public class GetRecipientForEditOutput
    {
        [Required]
        public RecipientWithAddressEditDto Recipient { get; set; }

        public List<SendingsServiceListDto> DeliveryServices { get; set; }
    }
}
