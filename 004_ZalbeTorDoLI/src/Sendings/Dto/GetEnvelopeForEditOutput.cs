/*
 * Bundles what editing an envelope needs: the parent sending, the editable envelope, its document
 * ranges and a list of delivery services.
 */
using ZalbeTor.DoLI.SendingsServices.Dto;
using System.Collections.Generic;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class GetEnvelopeForEditOutput
    {
        public SendingListDto Sending { get; set; }
        public EnvelopeEditDto Envelope { get; set; }
        public List<EnvelopeDocumentListDto> Documents { get; set; }
        public List<SendingsServiceListDto> DeliveryServices { get; set; }
    }
}
