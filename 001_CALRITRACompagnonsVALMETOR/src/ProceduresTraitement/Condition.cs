using System;
using System.Xml.Linq;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Opérateur d'une condition de procédure.
    /// </summary>
    public enum OperateurConditionnel
    {
        /// <summary>
        /// Pas de condition : la procédure est proposée à l'utilisateur.
        /// </summary>
        Aucun,
        Egal,
        Different,
        Contient,
        NeContientPas
    }

    /// <summary>
    /// Condition d'une procédure sur une variable du travail d'impression.
    /// </summary>
    public class Condition
    {
        internal Condition(XElement definition)
        {
            Variable = (string)definition.Attribute("Variable") ?? "";
            string operateur = (string)definition.Attribute("Operateur");
            Operateur = operateur == null ? OperateurConditionnel.Aucun : (OperateurConditionnel)Enum.Parse(typeof(OperateurConditionnel), operateur, true);
            Valeur = (string)definition.Attribute("Valeur") ?? "";
        }

        /// <summary>
        /// Nom de la variable comparée.
        /// </summary>
        internal string Variable { get; private set; }

        /// <summary>
        /// Opérateur.
        /// </summary>
        public OperateurConditionnel Operateur { get; private set; }

        /// <summary>
        /// Valeur comparée (casse ignorée).
        /// </summary>
        internal string Valeur { get; private set; }

        /// <summary>
        /// Détermine si la valeur de la variable remplit la condition.
        /// </summary>
        internal bool Verifier(string valeur)
        {
            switch (Operateur)
            {
                case OperateurConditionnel.Egal: return string.Equals(valeur, Valeur, StringComparison.OrdinalIgnoreCase);
                case OperateurConditionnel.Different: return !string.Equals(valeur, Valeur, StringComparison.OrdinalIgnoreCase);
                case OperateurConditionnel.Contient: return valeur.IndexOf(Valeur, StringComparison.OrdinalIgnoreCase) >= 0;
                case OperateurConditionnel.NeContientPas: return valeur.IndexOf(Valeur, StringComparison.OrdinalIgnoreCase) < 0;
                default: return true;
            }
        }
    }
}
