/*
 * Paged, sorted and filtered criteria for searching envelopes in one or more sendings. ABP calls
 * Normalize on IShouldNormalize inputs during validation, and here Normalize only supplies a
 * default sort when none is given.
 */
using Abp.Runtime.Validation;
using ZalbeTor.DoLI.Common;
using ZalbeTor.DoLI.Dto;
using System;
using System.Collections.Generic;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    public class EnvelopesSearchCriteria : PagedSortedAndFilteredInputDto, IShouldNormalize
    {
        public EnvelopesSearchCriteria()
        {
            CheckEmailsState = false;
        }
        public string SendingId { get; set; }
        /// <summary>
        /// This accepts several sendings alongside the single SendingId.
        /// </summary>
        public List<string> SendingsIds { get; set; }
        public int? SenderId { get; set; }
        public int? RecipientId { get; set; }

        /// <summary>
        /// Correspond au type d'envoi c'est a dire pour l'archivage : R Envoi recommandé, DP Archivage simple, courrier simple JRS
        /// </summary>
        [Obsolete("Use SendingTypes")]
        public SendingType? SendingType { get; set; }

        /// <summary>
        /// Replaces the obsolete single SendingType filter, so one query can match several types.
        /// </summary>
        public List<SendingType> SendingTypes { get; set; }
        public SendingStatus? SendingStatus { get; set; }
        public Bitwise SendingStatusBitwise { get; set; }
        public DateTime? StartCreationTime { get; set; }
        public DateTime? EndCreationTime { get; set; }
        public DateTime? StartCompletionTime { get; set; }
        public DateTime? EndCompletionTime { get; set; }
        public EnvelopeStatus? EnvelopeStatus { get; set; }
        public Bitwise EnvelopeStatusBitwise { get; set; }
        public bool? OnlyEnvelopesInError { get; set; }
        public bool? OnlyEnvelopesOk { get; set; }
        public bool? Archived { get; set; }
        public string DocumentIdentifier { get; set; }
        public string VariableValue { get; set; }
        public string SearchKeywords { get; set; }
        public long? OperatorUser { get; set; }
        public string OperatorPermissionName { get; set; }
        public bool CheckEmailsState { get; set; }

        public void Normalize()
        {
            // A null or empty Sorting becomes "Id". For example, an empty string from the client
            // sorts by Id, while "Name desc" is left as it is.
            if (string.IsNullOrEmpty(Sorting))
            {
                Sorting = $"Id";
            }
        }
    }
}
