using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    /// <summary>
    /// Confirme toutes les enveloppes d'un envoi en testant les critères de recherche
    /// </summary>
    public class ConfirmSendingInput : EntityDto<string>
    {
        /// <summary>
        /// Only the demo address can be given here; there are no processing flags as in the
        /// envelope confirmations.
        /// </summary>
        public string DemoEmailAddress { get; set; }
    }
}
