using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CALRITRA.Compagnons.VALMETOR.TravauxImpression
{
    /// <summary>
    /// Travail d'impression capturé par l'imprimante virtuelle : &lt;nom&gt;.emf (les pages, un EMF
    /// complet par page, mis bout à bout) et &lt;nom&gt;.inf (la description, lignes Clé=Valeur).
    /// </summary>
    public class TravailImpression : IDisposable
    {
        #region Champs

        /// <summary>
        /// Longueur de l'enregistrement EMR_HEADER lue pour connaître la longueur d'une page
        /// (nBytes est à l'offset 48).
        /// </summary>
        private const int LongueurEntete = 52;

        /// <summary>
        /// Pages du travail, lues depuis la position courante.
        /// </summary>
        private Stream pages;

        #endregion

        #region Constructeurs

        /// <summary>
        /// Ouvre le travail d'impression &lt;nom&gt;.emf / &lt;nom&gt;.inf du dossier fourni.
        /// </summary>
        /// <param name="chemin">Dossier des fichiers du travail.</param>
        /// <param name="nom">Nom des fichiers du travail, sans extension.</param>
        public TravailImpression(string chemin, string nom)
        {
            string fichierPages = Path.Combine(chemin, nom + ".emf");

            // Valeurs retenues quand le .inf ne les donne pas.
            Nom = nom;
            Utilisateur = "";
            Signature = "";
            DateHeure = File.GetLastWriteTime(fichierPages);
            Parametres = new ParametresImpression();

            foreach (string ligne in File.ReadAllLines(Path.Combine(chemin, nom + ".inf")))
            {
                int i = ligne.IndexOf('=');
                if (i <= 0) continue;
                string valeur = ligne.Substring(i + 1).Trim();
                switch (ligne.Substring(0, i).Trim())
                {
                    case "Nom": Nom = valeur; break;
                    case "Utilisateur": Utilisateur = valeur; break;
                    case "DateHeure": DateHeure = DateTime.Parse(valeur, CultureInfo.InvariantCulture); break;
                    case "Signature": Signature = valeur; break;
                    case "Orientation": Parametres.Orientation = (OrientationImpression)Enum.Parse(typeof(OrientationImpression), valeur, true); break;
                    case "TaillePapier": Parametres.TaillePapier = short.Parse(valeur, CultureInfo.InvariantCulture); break;
                    case "Largeur": Parametres.Largeur = int.Parse(valeur, CultureInfo.InvariantCulture); break;
                    case "Hauteur": Parametres.Hauteur = int.Parse(valeur, CultureInfo.InvariantCulture); break;
                    case "Copies": Parametres.Copies = short.Parse(valeur, CultureInfo.InvariantCulture); break;
                }
            }

            pages = new FileStream(fichierPages, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>
        /// Document tiré d'un travail : sa description et les pages fournies, gardées en mémoire.
        /// </summary>
        /// <param name="travail">Travail d'où vient le document.</param>
        /// <param name="pagesDocument">Pages du document.</param>
        internal TravailImpression(TravailImpression travail, IEnumerable<Page> pagesDocument)
        {
            Nom = travail.Nom;
            Utilisateur = travail.Utilisateur;
            Signature = travail.Signature;
            DateHeure = travail.DateHeure;
            Parametres = travail.Parametres;

            pages = new MemoryStream();
            foreach (Page page in pagesDocument)
                pages.Write(page.Donnees, 0, page.Donnees.Length);
            pages.Position = 0;
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Nom du document imprimé.
        /// </summary>
        public string Nom { get; private set; }

        /// <summary>
        /// Utilisateur qui a imprimé.
        /// </summary>
        public string Utilisateur { get; private set; }

        /// <summary>
        /// Date et heure de l'impression.
        /// </summary>
        public DateTime DateHeure { get; private set; }

        /// <summary>
        /// Signature du poste ou de l'application d'origine.
        /// </summary>
        public string Signature { get; private set; }

        /// <summary>
        /// Mise en page demandée à l'impression.
        /// </summary>
        public ParametresImpression Parametres { get; private set; }

        #endregion

        #region Méthodes

        /// <summary>
        /// Revient à la première page.
        /// </summary>
        public void AllerAuDebut()
        {
            pages.Position = 0;
        }

        /// <summary>
        /// Lit la page suivante.
        /// </summary>
        /// <returns>La page (un EMF complet) ou null après la dernière.</returns>
        public Page LirePage()
        {
            byte[] entete = new byte[LongueurEntete];
            int lus = lire(entete, 0);
            if (lus == 0) return null;

            // Une page commence par EMR_HEADER (type 1) dont nBytes donne la longueur de tout l'EMF.
            int longueur = lus == LongueurEntete && BitConverter.ToInt32(entete, 0) == 1 ? BitConverter.ToInt32(entete, 48) : 0;
            if (longueur < LongueurEntete)
                throw new InvalidDataException("Page EMF invalide à la position " + (pages.Position - lus) + ".");

            byte[] donnees = new byte[longueur];
            Array.Copy(entete, donnees, LongueurEntete);
            if (lire(donnees, LongueurEntete) != longueur - LongueurEntete)
                throw new InvalidDataException("Page EMF incomplète.");

            return new Page(donnees);
        }

        /// <summary>
        /// Remplit le tampon à partir de l'offset fourni, jusqu'à sa fin ou à la fin des pages.
        /// </summary>
        /// <returns>Nombre d'octets lus.</returns>
        private int lire(byte[] tampon, int offset)
        {
            int total = 0, lus;
            while (offset + total < tampon.Length && (lus = pages.Read(tampon, offset + total, tampon.Length - offset - total)) > 0)
                total += lus;
            return total;
        }

        /// <summary>
        /// Ferme les pages.
        /// </summary>
        public void Dispose()
        {
            if (pages != null)
            {
                pages.Dispose();
                pages = null;
            }
        }

        #endregion
    }
}
