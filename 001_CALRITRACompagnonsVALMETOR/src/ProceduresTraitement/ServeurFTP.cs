/*
 * Holds one FTP server's connection settings, read once from the root element of an XML definition
 * by ChargerDefinition; the setters are private, so an instance keeps nulls, port 0 and false
 * until that call.
 */
using System.IO;
using System.Xml.Linq;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Serveur FTP défini dans la configuration.
    /// </summary>
    public class ServeurFTP
    {
        #region Propriétés

        internal string Nom { get; private set; }
        internal string Hote { get; private set; }
        internal int Port { get; private set; }
        internal bool SSL { get; private set; }
        internal bool ModePassif { get; private set; }
        internal string Utilisateur { get; private set; }
        internal string MotDePasse { get; private set; }

        #endregion

        /// <summary>
        /// Charge la définition XML du serveur.
        /// </summary>
        /// <param name="flux">Définition (XML).</param>
        /// <param name="nom">Nom du serveur.</param>
        public void ChargerDefinition(Stream flux, string nom)
        {
            XElement definition = XDocument.Load(flux).Root;
            Nom = nom;
            // Each absent attribute falls back to a default: empty host and credentials, port 21,
            // no SSL, passive mode on; a Port or boolean attribute that is present but malformed
            // makes the cast throw FormatException.
            Hote = (string)definition.Attribute("Hote") ?? "";
            Port = (int?)definition.Attribute("Port") ?? 21;
            SSL = (bool?)definition.Attribute("SSL") ?? false;
            ModePassif = (bool?)definition.Attribute("ModePassif") ?? true;
            Utilisateur = (string)definition.Attribute("Utilisateur") ?? "";
            MotDePasse = (string)definition.Attribute("MotDePasse") ?? "";
        }
    }
}
