using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    /// <summary>
    /// Permet de lancer le dépôt des enveloppes de l'envoi en choisissant le point de dépôt
    /// </summary>
    public class DeliverEnvelopesPendingChoiceInput : EntityDto<string>
    {
        /// <summary>
        /// Identifiant du point de dépôt
        /// </summary>
        public int DeliveryServiceId { get; set; }
    }
}
