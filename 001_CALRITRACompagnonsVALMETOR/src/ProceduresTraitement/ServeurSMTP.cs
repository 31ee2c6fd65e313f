/*
 * Loads one SMTP server's settings from an XML definition and sends plain-text messages through
 * it. ChargerDefinition must run first, because Envoyer reads the Hote, Port, SSL and credentials
 * it sets, and Hote is null before that call. Each send builds its own MailMessage and SmtpClient
 * and disposes both, so nothing is kept between messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Xml.Linq;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Serveur SMTP par lequel partent les messages.
    /// </summary>
    public class ServeurSMTP
    {
        #region Propriétés

        internal string Nom { get; private set; }
        internal string Hote { get; private set; }
        internal int Port { get; private set; }
        internal bool SSL { get; private set; }
        internal string Utilisateur { get; private set; }
        internal string MotDePasse { get; private set; }

        #endregion

        #region Méthodes

        /// <summary>
        /// Charge la définition XML du serveur.
        /// </summary>
        /// <param name="flux">Définition (XML).</param>
        /// <param name="nom">Nom du serveur.</param>
        public void ChargerDefinition(Stream flux, string nom)
        {
            XElement definition = XDocument.Load(flux).Root;
            Nom = nom;
            Hote = (string)definition.Attribute("Hote") ?? "";
            // Absent attributes default to port 25, no SSL and empty credentials; an empty
            // Utilisateur is what later makes Envoyer send without authentication.
            Port = (int?)definition.Attribute("Port") ?? 25;
            SSL = (bool?)definition.Attribute("SSL") ?? false;
            Utilisateur = (string)definition.Attribute("Utilisateur") ?? "";
            MotDePasse = (string)definition.Attribute("MotDePasse") ?? "";
        }

        /// <summary>
        /// Envoie un message.
        /// </summary>
        /// <param name="expediteur">Adresse de l'expéditeur.</param>
        /// <param name="destinataires">Adresses des destinataires, séparées par ';' ou ','.</param>
        /// <param name="sujet">Sujet.</param>
        /// <param name="corps">Corps (texte).</param>
        /// <param name="piecesJointes">Fichiers joints (null : aucun).</param>
        internal void Envoyer(string expediteur, string destinataires, string sujet, string corps, IEnumerable<string> piecesJointes)
        {
            using (MailMessage message = new MailMessage())
            {
                message.From = new MailAddress(expediteur);
                // Splitting on both separators and dropping empty entries means a list ending in
                // ';' or holding ';;' adds no blank recipient; each address is trimmed first, and
                // the collection throws on one it cannot parse.
                foreach (string destinataire in destinataires.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                    message.To.Add(destinataire.Trim());
                message.Subject = sujet;
                message.Body = corps;
                if (piecesJointes != null)
                    foreach (string fichier in piecesJointes)
                        message.Attachments.Add(new Attachment(fichier));

                using (SmtpClient client = new SmtpClient(Hote, Port))
                {
                    client.EnableSsl = SSL;
                    // Credentials are attached only when a user name was configured; with an empty
                    // one the client sends without authenticating.
                    if (Utilisateur != "")
                        client.Credentials = new NetworkCredential(Utilisateur, MotDePasse);
                    client.Send(message);
                }
            }
        }

        #endregion
    }
}
