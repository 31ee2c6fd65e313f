namespace ZalbeTor.DoLI.Sendings.Dto
{
    /// <summary>
    /// Confirme des envois en testant les critères de recherche
    /// </summary>
    public class ConfirmEnvelopesInput
    {
        /// <summary>
        /// Identifiant du sending + critères de recherche. C'est le même modèle du web que pour la grille des envois
        /// </summary>
        public EnvelopesSearchCriteria Criteria { get; set; }

        /// <summary>
        /// Same defaults as ConfirmEnvelopeInput: both flags are true unless the caller sets them
        /// to false.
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
