using System;
using System.Collections.Generic;
using System.Xml.Linq;
using CALRITRA.Compagnons.VALMETOR.Models;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Action d'impression du document sur une imprimante.
    /// </summary>
    public class ActionImpression : Action
    {
        #region Champs

        private const string ParametreImprimante = "PrinterName";
        private const string ParametreProprietesImpression = "PrintProperties";
        private const string ParametrePages = "Pages";

        /// <summary>
        /// Imprimante de la définition ("" : à choisir).
        /// </summary>
        private readonly string imprimante;

        /// <summary>
        /// DEVMODE de la définition (null : configuration par défaut de l'imprimante).
        /// </summary>
        private readonly byte[] proprietesImpression;

        /// <summary>
        /// Pages du document à imprimer (ex. "1-2,4"), "" pour toutes.
        /// </summary>
        private readonly string pages;

        #endregion

        internal ActionImpression(XElement definition)
            : base(definition)
        {
            imprimante = (string)definition.Attribute("Imprimante") ?? "";
            string proprietes = (string)definition.Attribute("ProprietesImpression") ?? "";
            proprietesImpression = proprietes.Trim() == "" ? null : Convert.FromBase64String(proprietes);
            pages = (string)definition.Attribute("Pages") ?? "";
        }

        /// <summary>
        /// Vrai : l'action imprime.
        /// </summary>
        public override bool PrintingAction
        {
            get { return true; }
        }

        public override string ToString()
        {
            return "Impression";
        }

        /// <summary>
        /// Demande l'imprimante (InteractionRequested, préremplie avec la définition) puis imprime :
        /// Accepted sur l'imprimante choisie, Unsolicited sur celle de la définition s'il y en a une,
        /// Rejected rien.
        /// </summary>
        internal override void Executer(ProcedureTraitement procedure, TravailImpression document)
        {
            PrintingPerformed = false;

            Dictionary<string, object> parametres = new Dictionary<string, object>();
            parametres.Add(ParametreImprimante, imprimante);
            parametres.Add(ParametreProprietesImpression, proprietesImpression);
            parametres.Add(ParametrePages, pages);

            switch (procedure.DemanderInteraction(this, parametres))
            {
                case ProcedureTraitement.InteractionRequestResult.Accepted:
                    imprimer(procedure, document, Convert.ToString(parametres[ParametreImprimante]),
                             parametres[ParametreProprietesImpression] as byte[], Convert.ToString(parametres[ParametrePages]));
                    break;
                case ProcedureTraitement.InteractionRequestResult.Unsolicited:
                    if (imprimante.Trim() != "")
                        imprimer(procedure, document, imprimante, proprietesImpression, pages);
                    break;
            }
        }

        /// <summary>
        /// Imprime les pages du document par le service d'impression du programme.
        /// </summary>
        private void imprimer(ProcedureTraitement procedure, TravailImpression document, string imprimante, byte[] proprietes, string pages)
        {
            procedure.SignalerProgression(this, "Impression sur " + imprimante);
            new PrintersService().PrintPrintingJob(imprimante, proprietes, pages, 1, document);
            PrintingPerformed = true;
        }
    }
}
