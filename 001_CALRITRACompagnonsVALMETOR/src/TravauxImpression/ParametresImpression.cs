namespace CALRITRA.Compagnons.VALMETOR.TravauxImpression
{
    /// <summary>
    /// Orientation d'un travail d'impression (valeurs du champ dmOrientation d'un DEVMODE).
    /// </summary>
    public enum OrientationImpression
    {
        Portrait = 1,
        Paysage = 2
    }

    /// <summary>
    /// Mise en page d'un travail d'impression.
    /// </summary>
    public class ParametresImpression
    {
        public ParametresImpression()
        {
            Orientation = OrientationImpression.Portrait;
            TaillePapier = -1;
            Largeur = -1;
            Hauteur = -1;
            Copies = 1;
        }

        /// <summary>
        /// Orientation.
        /// </summary>
        public OrientationImpression Orientation { get; internal set; }

        /// <summary>
        /// Format du papier (valeur DMPAPER_*, 9 pour A4), -1 s'il n'est pas donné.
        /// </summary>
        public short TaillePapier { get; internal set; }

        /// <summary>
        /// Largeur du papier en dixièmes de millimètre, -1 si elle n'est pas donnée.
        /// </summary>
        public int Largeur { get; internal set; }

        /// <summary>
        /// Hauteur du papier en dixièmes de millimètre, -1 si elle n'est pas donnée.
        /// </summary>
        public int Hauteur { get; internal set; }

        /// <summary>
        /// Nombre de copies.
        /// </summary>
        public short Copies { get; internal set; }
    }

    /// <summary>
    /// Page d'un travail d'impression.
    /// </summary>
    public class Page
    {
        internal Page(byte[] donnees)
        {
            Donnees = donnees;
        }

        /// <summary>
        /// La page, un EMF complet.
        /// </summary>
        public byte[] Donnees { get; private set; }
    }
}
