/*
 * Two-way AutoMapper shape for editing a recipient: values map to and from the Recipient entity by
 * property name. The nested DeliveryServiceEditDto maps to and from DeliveryService in the same
 * way. Length limits come from the shared Constants.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.SendingsServices;
using ZalbeTor.DoLI.SendingsServices.Dto;

namespace ZalbeTor.DoLI.Recipients.Dto
{
    [AutoMap(typeof(Recipient))]
    public class RecipientEditDto : NullableIdDto
    {
        /// <summary>
        /// Nullable, unlike CreateRecipientInput.SenderId, so an edit may carry no sender.
        /// </summary>
        public int? SenderId { get; set; }
        public RecipientType Type { get; set; }

        [Required]
        [MaxLength(Constants.MaxLength64)]
        public string Identifier { get; set; }

        [Required]
        public RecipientUserEditDto User { get; set; }

        [MaxLength(Constants.MaxLength128)]
        public string Name { get; set; }

        /// <summary>
        /// Both the service object and its id travel in the DTO; each maps to its own entity
        /// member.
        /// </summary>
        public DeliveryServiceEditDto SelectedDeliveryService { get; set; }
        public int? SelectedDeliveryServiceId { get; set; }
        public bool DenySendings { get; set; }

        [MaxLength(Constants.MaxLength1024)]
        public string AdditionalEmailAddresses { get; set; }

        public string ServiceUrl { get; set; }
        /// <summary>
        /// The only virtual member here, so a subclass can override it.
        /// </summary>
        public virtual string SecretWord { get; set; }
        public int DigiposteState { get; set; }

        /// <summary>
        /// This nested type shares its name with SendingsServices.Dto.DeliveryServiceEditDto;
        /// inside RecipientEditDto the name resolves to this nested one.
        /// </summary>
        [AutoMap(typeof(DeliveryService))]
        public class DeliveryServiceEditDto : NullableIdDto
        {
            public string Name { get; set; }

            public string DeliveryMethodName { get; set; }

            public string TypeName { get; set; }
        }
    }
}
