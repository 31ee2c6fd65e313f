using System.Net.Http;

namespace ZalbeTor.DoLI.SendingsServices.Chorus
{
    /// <summary>
    /// Result code of a Chorus Pro identifier check; DepartmentCode may stay null.
    /// </summary>
    public class CheckIdentifiersResult
    {
        /// <summary>
        /// Only the result code is set; DepartmentCode must be filled separately.
        /// </summary>
        public CheckIdentifiersResult(short result)
        {
            Result = result;
        }

        /// <summary>
        /// Le code résultat du résultat :
        /// 0   Code de retour correcte
        /// 1   Impossible d'envoyer une requête au service Chorus Pro,
        /// 2   Vérifier le contenu de votre requête et les valeurs envoyées
        /// 3   Le service Chorus PRO a répondu avec une erreur
        /// </summary>
        public short Result { get; set; }

        /// <summary>
        /// Le code entité (service exécutant) de l'engagement juridique.
        /// </summary>
        public string DepartmentCode { get; set; }
    }
}
