/*
 * Read-only list item for a Recipient, filled by AutoMapper from the entity by matching property
 * names. The nested DeliveryServiceDto is mapped from DeliveryService the same way. As a result,
 * SelectedDeliveryService arrives as a name, method and type triple rather than the full service
 * object.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using ZalbeTor.DoLI.Recipients;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    [AutoMapFrom(typeof(Recipient))]
    public class EnvelopeRecipientListDto : EntityDto
    {
        public string Identifier { get; set; }
        public RecipientType Type { get; set; }
        public string Name { get; set; }
        public RecipientUserListDto User { get; set; }
        public DeliveryServiceDto SelectedDeliveryService { get; set; }
        public bool DenySendings { get; set; }
        public string AdditionalEmailAddresses { get; set; }
        /// <summary>
        /// A plain string kept beside SelectedDeliveryService; the two are mapped independently.
        /// </summary>
        public string DefaultDeliveryServiceName { get; set; }
        
        
        [AutoMapFrom(typeof(DeliveryService))]
        public class DeliveryServiceDto
        {
            public string Name { get; set; }

            public string DeliveryMethodName { get; set; }

            public string TypeName { get; set; }
        }
    }
}
