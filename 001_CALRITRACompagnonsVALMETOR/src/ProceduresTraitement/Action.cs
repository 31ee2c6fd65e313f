using System.IO;
using System.Xml.Linq;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Action d'une procédure, exécutée sur chaque document.
    /// </summary>
    public abstract class Action
    {
        protected Action(XElement definition)
        {
            Description = (string)definition.Attribute("Description") ?? "";
        }

        /// <summary>
        /// Description saisie dans la définition.
        /// </summary>
        public string Description { get; private set; }

        /// <summary>
        /// Vrai si l'action imprime.
        /// </summary>
        public abstract bool PrintingAction { get; }

        /// <summary>
        /// Vrai si la dernière exécution a imprimé.
        /// </summary>
        public bool PrintingPerformed { get; protected set; }

        /// <summary>
        /// Exécute l'action sur un document.
        /// </summary>
        /// <param name="procedure">Procédure en cours, par laquelle l'action signale sa progression et demande les interactions.</param>
        /// <param name="document">Pages du document.</param>
        internal abstract void Executer(ProcedureTraitement procedure, TravailImpression document);

        /// <summary>
        /// Crée l'action décrite par un élément de &lt;Actions&gt;.
        /// </summary>
        internal static Action Creer(XElement definition)
        {
            switch (definition.Name.LocalName)
            {
                case "Impression": return new ActionImpression(definition);
                default: throw new InvalidDataException("Action inconnue : " + definition.Name.LocalName + ".");
            }
        }
    }
}
