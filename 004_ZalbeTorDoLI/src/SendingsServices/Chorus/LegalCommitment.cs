using System;

namespace ZalbeTor.DoLI.SendingsServices.Chorus
{
    public class LegalCommitment
    {
        /// <summary>
        /// Identifiant unique de l'engagement juridique.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Type de l'engagement juridique. Valeurs possibles :
        /// • CT = tous CT en cours de préparation ou signés
        /// • DE = Demande d'Engagement
        /// • EJ = Engagement Juridique
        /// Note de cahier des charges 08-F02 — Consultation des engagements juridiques métiers :
        /// Chorus Pro intègre dans son application la notion d’engagement juridique défini par les règles de Gestion Budgétaire et
        /// Comptable Publique (articles 7 à 9 du décret GBCP – n° 2012-1246 - du 7 novembre 2012).
        /// Les demandes d’engagement et les actes modificatifs des engagements juridiques peuvent être consultés via Chorus Pro.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Numéro de l'engagement juridique.
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Nom de la structure.
        /// </summary>
        public string StructureName { get; set; }

        /// <summary>
        /// Identifiant unique de la structure chez l'éditeur.
        /// </summary>
        public string StructureIdentifier { get; set; }

        /// <summary>
        /// Libellé de la structure.
        /// </summary>
        public string StructureCaption { get; set; }
        /// <summary>
        /// Department code and name come without any documented format.
        /// </summary>
        public string DepartmentCode { get; set; }
        public string DepartmentName { get; set; }

        /// <summary>
        /// Date de notification de l'engagement.
        /// </summary>
        public DateTime NotificationDate { get; set; }

        /// <summary>
        /// État actuel de l'engagement juridique.
        /// </summary>
        public string CurrentState { get; set; }

        /// <summary>
        /// Montant global de l'engagement hors taxe.
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Le code de la devise en format ISO (3 lettres) dans laquelle est exprimé le montant de l'engagement.
        /// </summary>
        public string Currency { get; set; }
    }
}
