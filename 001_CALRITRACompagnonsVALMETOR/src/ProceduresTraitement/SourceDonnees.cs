using System.IO;
using System.Xml.Linq;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Source de données définie dans la configuration.
    /// </summary>
    public class SourceDonnees
    {
        #region Propriétés

        internal string Nom { get; private set; }

        /// <summary>
        /// Nom invariant du fournisseur ADO.NET (ex. System.Data.SqlClient).
        /// </summary>
        internal string Fournisseur { get; private set; }

        internal string ChaineConnexion { get; private set; }

        #endregion

        /// <summary>
        /// Charge la définition XML de la source de données.
        /// </summary>
        /// <param name="flux">Définition (XML).</param>
        /// <param name="nom">Nom de la source de données.</param>
        public void ChargerDefinition(Stream flux, string nom)
        {
            XElement definition = XDocument.Load(flux).Root;
            Nom = nom;
            Fournisseur = (string)definition.Attribute("Fournisseur") ?? "";
            ChaineConnexion = (string)definition.Attribute("ChaineConnexion") ?? "";
        }
    }
}
