using Abp.Application.Services.Dto;

namespace ZalbeTor.DoLI.Sendings.Dto
{
    /// <summary>
    /// Confirme un envoi demander le controle des documents, variables et formFields dans l'envoi
    /// </summary>
    public class ConfirmEnvelopeInput : EntityDto
    {
        /// <summary>
        /// The two flags below default to true, so a caller that omits them asks for both kinds of
        /// processing.
        /// </summary>
        public string DemoEmailAddress { get; set; }

        /// <summary>
        /// Indique que les traitements du connecteur doivent être executés sur OTK pour cette enveloppe au plus vite (dans le délai configuré côté impression de l'enveloppe)
        /// </summary>
        public bool ProcessDeliveryJob { get; set; } = true;

        /// <summary>
        /// Indique que les autres traitements doivent être executés sur OTK (pouvoir arrêter l'envoi du mail suivant indisponibilité du serveur mail par exemple)
        /// </summary>
        public bool ProcessOtherJobs { get; set; } = true;
    }
}
