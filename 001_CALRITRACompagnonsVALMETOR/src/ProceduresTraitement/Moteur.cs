using System;
using System.Collections.Generic;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Configuration chargée depuis le serveur de configuration : procédures, serveurs, sources
    /// de données, alertes et contexte de sécurité.
    /// </summary>
    public static class Moteur
    {
        #region Propriétés

        /// <summary>
        /// Procédures de traitement par nom (null tant que la configuration n'est pas chargée).
        /// </summary>
        public static SortedList<string, ProcedureTraitement> ProceduresTraitement { get; set; }

        /// <summary>
        /// Serveurs SMTP par nom.
        /// </summary>
        public static SortedList<string, ServeurSMTP> ServeursSMTP { get; set; }

        /// <summary>
        /// Sources de données par nom.
        /// </summary>
        public static SortedList<string, SourceDonnees> SourcesDonnees { get; set; }

        /// <summary>
        /// Serveurs FTP par nom.
        /// </summary>
        public static SortedList<string, ServeurFTP> ServeursFTP { get; set; }

        /// <summary>
        /// Nom du serveur SMTP des alertes ("" : pas d'alerte).
        /// </summary>
        public static string NomServeurSMTPAlertes { get; set; } = "";

        /// <summary>
        /// Expéditeur des alertes.
        /// </summary>
        public static string ExpediteurAlertes { get; set; } = "";

        /// <summary>
        /// Destinataires des alertes.
        /// </summary>
        public static string DestinatairesAlertes { get; set; } = "";

        /// <summary>
        /// Compte du contexte de sécurité.
        /// </summary>
        public static string SecurityContextAccount { get; set; } = "";

        /// <summary>
        /// Mot de passe chiffré du contexte de sécurité.
        /// </summary>
        public static string SecurityContextPassword { get; set; } = "";

        /// <summary>
        /// Mode d'impression réelle.
        /// </summary>
        public static ActualPrintingMode ActualPrinting { get; set; }

        /// <summary>
        /// Horodatage de la configuration chargée.
        /// </summary>
        public static DateTime InitializedAt { get; set; }

        /// <summary>
        /// Utilisateurs autorisés.
        /// </summary>
        public static UtilisateursAutorises AuthorizedUsers { get; } = new UtilisateursAutorises();

        #endregion

        #region Méthodes

        /// <summary>
        /// Envoie un message par un serveur SMTP de la configuration, de la part de ExpediteurAlertes.
        /// </summary>
        /// <param name="nomServeur">Nom du serveur SMTP.</param>
        /// <param name="destinataires">Adresses des destinataires, séparées par ';' ou ','.</param>
        /// <param name="sujet">Sujet.</param>
        /// <param name="corps">Corps (texte).</param>
        /// <param name="piecesJointes">Fichiers joints (null : aucun).</param>
        public static void TransmettreMessage(string nomServeur, string destinataires, string sujet, string corps, IEnumerable<string> piecesJointes)
        {
            if (ServeursSMTP == null || !ServeursSMTP.ContainsKey(nomServeur))
                throw new InvalidOperationException("Serveur SMTP inconnu : " + nomServeur + ".");

            ServeursSMTP[nomServeur].Envoyer(ExpediteurAlertes, destinataires, sujet, corps, piecesJointes);
        }

        #endregion
    }

    /// <summary>
    /// Utilisateurs autorisés par nom.
    /// </summary>
    public class UtilisateursAutorises : SortedList<string, UtilisateurAutorise>
    {
        /// <summary>
        /// Ajoute un utilisateur, une seule fois (la configuration est rechargée souvent).
        /// </summary>
        /// <param name="nom">Nom de l'utilisateur.</param>
        public void Add(string nom)
        {
            if (!ContainsKey(nom))
                Add(nom, new UtilisateurAutorise());
        }
    }

    /// <summary>
    /// Utilisateur autorisé.
    /// </summary>
    public class UtilisateurAutorise
    {
        /// <summary>
        /// Adresse électronique.
        /// </summary>
        public string Email { get; set; }
    }
}
