/*
 * Flattened read model of an envelope, built from Envelope by AutoMapFrom. It joins the envelope's
 * sending, recipient, address, documents, variables and form fields with its status, control,
 * delivery and email-tracking details.
 */
using Abp.Application.Services.Dto;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Addresses.Dto;
using ZalbeTor.DoLI.DocumentLayouts;
using ZalbeTor.DoLI.Emailing;
using ZalbeTor.DoLI.Primitives;
using ZalbeTor.DoLI.Recipients.Dto;
using ZalbeTor.DoLI.Senders.Dto;
using System;
using System.Collections.Generic;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    [AutoMapFrom(typeof(Envelope))]
    public class EnvelopeListDto : EntityDto
    {
        public EnvelopeSendingListDto Sending { get; set; }
        public EnvelopeRecipientListDto Recipient { get; set; }
        public AddressListDto Address { get; set; }
        public List<EnvelopeDocumentListDto> Documents { get; set; }
        public List<EnvelopeVariableListDto> Variables { get; set; }
        public string DocumentIdentifier { get; set; }
        public EnvelopeStatus Status { get; set; }
        public SenderUserListDto Controller { get; set; }
        public DateTime? ControlTime { get; set; }
        public DateTime? CompletionTime { get; set; }

        public string ProcessingReport { get; set; }

        /// <summary>
        /// These have the same names as the flags on ConfirmEnvelopeInput, where both default to
        /// true.
        /// </summary>
        public bool ProcessDeliveryJob { get; set; }
        public bool ProcessOtherJobs { get; set; }
        public string DeliveryServiceTypeName { get; set; }
        public string DeliveryServiceName { get; set; }
        public int? SelectedDeliveryServiceId { get; set; }
        /// <summary>
        /// The counts are nullable, so a missing value stays distinct from a real count of 0.
        /// </summary>
        public int? DocumentCount { get; set; }
        public int? MainDocumentPageCount { get; set; }
        public int? AttachmentsPageCount { get; set; }

        /// <summary>
        /// The sizes are nullable in the same way, so null means no value rather than a size of 0.
        /// </summary>
        public int? MainDocumentSize { get; set; }
        public int? AttachmentDocumentSize { get; set; }

        /// <summary>
        /// Correspond à l'Id du fichier de preuve d'envoi du mail
        /// </summary>
        public string EmailState { get; set; }
        public MessageStatus EmailStateType { get; set; }
        public bool IsOptOut { get; set; }
        public bool IsFirstSending { get; set; }
        public List<EnvelopeFormFieldListDto> FormFields { get; set; }
    }
}
