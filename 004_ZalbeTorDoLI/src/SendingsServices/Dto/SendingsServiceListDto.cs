/*
 * Flat list item for any sending service, mapped one way from SendingsService, DeliveryService or
 * ArchivingService. A mixed list of services therefore shares one shape.
 */
using System.Net.Mail;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.SendingsServices;

namespace ZalbeTor.DoLI.SendingsServices.Dto
{
    [AutoMapFrom(typeof(SendingsService), typeof(DeliveryService), typeof(ArchivingService))]
    public class SendingsServiceListDto : EntityDto
    {
        public SendingsServiceListDto()
        {
            // Starts false; nothing in this class sets it to true.
            Inherited = false;
        }

        public string TypeName { get; set; }
        public string DisplayTypeName { get; set; }
        public SendingServiceCategory Category { get; set; }
        public string Name { get; set; }
        public string DeliveryMethodName { get; set; }
        public bool RecipientEmailRequired { get; set; }
        public bool Inherited { get; set; }
        public bool OTPCompanyPhoneNumberPredefined { get; set; }

        public bool OTPRecipientPhoneNumberPredefined { get; set; }
    }
}
