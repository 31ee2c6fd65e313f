using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;

namespace CALRITRA.Compagnons.VALMETOR.ProceduresTraitement
{
    /// <summary>
    /// Procédure de traitement : si ses conditions sont remplies, découpe le travail d'impression
    /// en documents et exécute ses actions sur chacun.
    /// </summary>
    public class ProcedureTraitement
    {
        #region Types

        /// <summary>
        /// Réponse à une erreur.
        /// </summary>
        public enum ErrorResult
        {
            /// <summary>
            /// Recommencer l'étape en erreur.
            /// </summary>
            Retry,
            /// <summary>
            /// Passer à l'étape suivante.
            /// </summary>
            Continue,
            /// <summary>
            /// Abandonner le travail d'impression (AbortedPrintJobException).
            /// </summary>
            Exit,
            /// <summary>
            /// Pas de réponse : l'erreur remonte au niveau supérieur.
            /// </summary>
            NoResult
        }

        /// <summary>
        /// Réponse à une demande d'interaction.
        /// </summary>
        public enum InteractionRequestResult
        {
            /// <summary>
            /// Personne n'a répondu : l'action suit sa définition.
            /// </summary>
            Unsolicited,
            /// <summary>
            /// Accepté avec les paramètres rendus.
            /// </summary>
            Accepted,
            /// <summary>
            /// Refusé : l'action ne fait rien.
            /// </summary>
            Rejected
        }

        public delegate void ProcedureBeginsEventHandler(ProcedureTraitement procedure, TravailImpression printJob);
        public delegate void ProcedureInProgressEventHandler(ProcedureTraitement procedure, TravailImpression printJob, string message);
        public delegate ErrorResult ProcedureErrorOccurredEventHandler(ProcedureTraitement procedure, TravailImpression printJob, Exception exception, List<KeyValuePair<string, string>> variables, int documents);
        public delegate void ProcedureEndedEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int documents);
        public delegate void NewDocumentEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, List<KeyValuePair<string, string>> variables);
        public delegate void ActionBeginsEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action, List<KeyValuePair<string, string>> variables);
        public delegate void ActionInProgressEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action, string message);
        public delegate void ActionEndedEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action);
        public delegate ErrorResult ActionErrorOccurredEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action, Exception exception, List<KeyValuePair<string, string>> variables);
        public delegate ErrorResult DocumentErrorOccurredEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Exception exception, List<KeyValuePair<string, string>> variables);
        public delegate void DocumentProcessedEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, List<KeyValuePair<string, string>> variables);
        public delegate InteractionRequestResult InteractionRequestedEventHandler(ProcedureTraitement procedure, TravailImpression printJob, int pageFrom, int pageTo, Action action, Dictionary<string, object> parameters);
        public delegate bool CancellationQuestionedEventHandler();

        #endregion

        #region Événements

        public event ProcedureBeginsEventHandler ProcedureBegins;
        public event ProcedureInProgressEventHandler ProcedureInProgress;
        public event ProcedureErrorOccurredEventHandler ProcedureErrorOccurred;
        public event ProcedureEndedEventHandler ProcedureEnded;
        public event NewDocumentEventHandler NewDocument;
        public event ActionBeginsEventHandler ActionBegins;
        public event ActionInProgressEventHandler ActionInProgress;
        public event ActionEndedEventHandler ActionEnded;
        public event ActionErrorOccurredEventHandler ActionErrorOccurred;
        public event DocumentErrorOccurredEventHandler DocumentErrorOccurred;
        public event DocumentProcessedEventHandler DocumentProcessed;
        public event InteractionRequestedEventHandler InteractionRequested;
        public event CancellationQuestionedEventHandler CancellationQuestioned;

        #endregion

        #region Champs

        /// <summary>
        /// Actions exécutées sur chaque document, dans l'ordre.
        /// </summary>
        private readonly List<Action> actions = new List<Action>();

        /// <summary>
        /// Pages par document (0 : tout le travail forme un document).
        /// </summary>
        private int pagesParDocument;

        /// <summary>
        /// Travail en cours d'exécution et pages du document en cours.
        /// </summary>
        private TravailImpression travail;
        private int pageDebut;
        private int pageFin;

        #endregion

        #region Propriétés

        /// <summary>
        /// Nom.
        /// </summary>
        public string Nom { get; private set; } = "";

        /// <summary>
        /// Vrai si la procédure est en service.
        /// </summary>
        public bool Active { get; private set; }

        /// <summary>
        /// Conditions (toutes doivent être remplies ; celles à l'opérateur Aucun ne comptent pas).
        /// </summary>
        public List<Condition> Conditions { get; } = new List<Condition>();

        /// <summary>
        /// Vrai pour envoyer un message en fin de procédure (nombre de documents traités).
        /// </summary>
        public bool NotifierDocumentsTraites { get; private set; }

        /// <summary>
        /// Destinataires de ce message ; les variables y sont remplacées.
        /// </summary>
        public string DestinatairesNotificationsDocumentsTraites { get; private set; } = "";

        #endregion

        #region Méthodes

        /// <summary>
        /// Charge la définition XML de la procédure.
        /// </summary>
        /// <param name="flux">Définition (XML).</param>
        /// <param name="nom">Nom retenu si la définition n'en donne pas.</param>
        public void ChargerDefinition(Stream flux, string nom)
        {
            XElement definition = XDocument.Load(flux).Root;
            Nom = (string)definition.Attribute("Nom") ?? nom;
            Active = (bool?)definition.Attribute("Active") ?? true;
            pagesParDocument = (int?)definition.Attribute("PagesParDocument") ?? 0;
            NotifierDocumentsTraites = (bool?)definition.Attribute("NotifierDocumentsTraites") ?? false;
            DestinatairesNotificationsDocumentsTraites = (string)definition.Attribute("DestinatairesNotificationsDocumentsTraites") ?? "";

            Conditions.Clear();
            foreach (XElement condition in definition.Elements("Conditions").Elements("Condition"))
                Conditions.Add(new Condition(condition));

            actions.Clear();
            foreach (XElement action in definition.Elements("Actions").Elements())
                actions.Add(Action.Creer(action));
        }

        /// <summary>
        /// Variables du travail en cours et pages du document en cours.
        /// </summary>
        private List<KeyValuePair<string, string>> variables()
        {
            List<KeyValuePair<string, string>> variables = new List<KeyValuePair<string, string>>();
            if (travail != null)
            {
                variables.Add(new KeyValuePair<string, string>("Nom", travail.Nom));
                variables.Add(new KeyValuePair<string, string>("Utilisateur", travail.Utilisateur));
                variables.Add(new KeyValuePair<string, string>("DateHeure", travail.DateHeure.ToString("dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture)));
                variables.Add(new KeyValuePair<string, string>("Signature", travail.Signature));
                variables.Add(new KeyValuePair<string, string>("PageDebut", pageDebut.ToString()));
                variables.Add(new KeyValuePair<string, string>("PageFin", pageFin.ToString()));
            }
            return variables;
        }

        /// <summary>
        /// Remplace dans un texte chaque {Variable} par sa valeur.
        /// </summary>
        /// <param name="texte">Texte.</param>
        /// <returns>Le texte, variables remplacées.</returns>
        public string RemplacerVariables(string texte)
        {
            foreach (KeyValuePair<string, string> variable in variables())
                texte = texte.Replace("{" + variable.Key + "}", variable.Value);
            return texte;
        }

        /// <summary>
        /// Exécute la procédure sur un travail d'impression.
        /// </summary>
        /// <param name="travailImpression">Travail d'impression.</param>
        /// <returns>False si une condition n'est pas remplie (rien n'est fait), sinon true.</returns>
        /// <exception cref="AbortedPrintJobException">Annulation demandée ou réponse Exit à une erreur.</exception>
        public bool Executer(TravailImpression travailImpression)
        {
            travail = travailImpression;
            pageDebut = 0;
            pageFin = 0;

            List<KeyValuePair<string, string>> variablesTravail = variables();
            if (!Conditions.Where(c => c.Operateur != OperateurConditionnel.Aucun)
                           .All(c => c.Verifier(variablesTravail.Where(v => v.Key == c.Variable).Select(v => v.Value).FirstOrDefault() ?? "")))
            {
                return false;
            }

            ProcedureBegins?.Invoke(this, travail);

            int documents = 0;
            bool recommencer;
            do
            {
                recommencer = false;
                try
                {
                    documents = 0;
                    pageFin = 0;
                    travail.AllerAuDebut();
                    ProcedureInProgress?.Invoke(this, travail, pagesParDocument > 0 ? "Documents de " + pagesParDocument + " page(s)" : "Un seul document");

                    while (true)
                    {
                        verifierAnnulation();

                        List<Page> pages = new List<Page>();
                        Page page;
                        while ((pagesParDocument <= 0 || pages.Count < pagesParDocument) && (page = travail.LirePage()) != null)
                            pages.Add(page);
                        if (pages.Count == 0) break;

                        pageDebut = pageFin + 1;
                        pageFin = pageFin + pages.Count;
                        if (traiterDocument(pages)) documents++;
                    }
                }
                catch (AbortedPrintJobException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    switch (ProcedureErrorOccurred?.Invoke(this, travail, ex, variables(), documents) ?? ErrorResult.NoResult)
                    {
                        case ErrorResult.Retry: recommencer = true; break;
                        case ErrorResult.Continue: break;
                        case ErrorResult.Exit: throw new AbortedPrintJobException(ex);
                        default: throw;
                    }
                }
            } while (recommencer);

            ProcedureEnded?.Invoke(this, travail, documents);
            return true;
        }

        /// <summary>
        /// Exécute les actions sur un document.
        /// </summary>
        /// <returns>Vrai si le document est traité, faux s'il a été passé après une erreur.</returns>
        private bool traiterDocument(List<Page> pages)
        {
            NewDocument?.Invoke(this, travail, pageDebut, pageFin, variables());

            using (TravailImpression document = new TravailImpression(travail, pages))
            {
                while (true)
                {
                    try
                    {
                        foreach (Action action in actions)
                        {
                            verifierAnnulation();
                            executerAction(action, document);
                        }
                        DocumentProcessed?.Invoke(this, travail, pageDebut, pageFin, variables());
                        return true;
                    }
                    catch (AbortedPrintJobException)
                    {
                        throw;
                    }
                    catch (Exception ex)
                    {
                        switch (DocumentErrorOccurred?.Invoke(this, travail, pageDebut, pageFin, ex, variables()) ?? ErrorResult.NoResult)
                        {
                            case ErrorResult.Retry: break;
                            case ErrorResult.Continue: return false;
                            case ErrorResult.Exit: throw new AbortedPrintJobException(ex);
                            default: throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Exécute une action sur un document.
        /// </summary>
        private void executerAction(Action action, TravailImpression document)
        {
            ActionBegins?.Invoke(this, travail, pageDebut, pageFin, action, variables());
            while (true)
            {
                try
                {
                    document.AllerAuDebut();
                    action.Executer(this, document);
                    ActionEnded?.Invoke(this, travail, pageDebut, pageFin, action);
                    return;
                }
                catch (AbortedPrintJobException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    switch (ActionErrorOccurred?.Invoke(this, travail, pageDebut, pageFin, action, ex, variables()) ?? ErrorResult.NoResult)
                    {
                        case ErrorResult.Retry: break;
                        case ErrorResult.Continue: return;
                        case ErrorResult.Exit: throw new AbortedPrintJobException(ex);
                        default: throw;
                    }
                }
            }
        }

        /// <summary>
        /// Demande si le traitement doit s'arrêter.
        /// </summary>
        /// <exception cref="AbortedPrintJobException">L'arrêt est demandé.</exception>
        private void verifierAnnulation()
        {
            if (CancellationQuestioned != null && CancellationQuestioned())
                throw new AbortedPrintJobException();
        }

        /// <summary>
        /// Lève InteractionRequested pour l'action en cours.
        /// </summary>
        /// <returns>La réponse, Unsolicited si personne ne répond.</returns>
        internal InteractionRequestResult DemanderInteraction(Action action, Dictionary<string, object> parametres)
        {
            return InteractionRequested?.Invoke(this, travail, pageDebut, pageFin, action, parametres) ?? InteractionRequestResult.Unsolicited;
        }

        /// <summary>
        /// Lève ActionInProgress pour l'action en cours.
        /// </summary>
        internal void SignalerProgression(Action action, string message)
        {
            ActionInProgress?.Invoke(this, travail, pageDebut, pageFin, action, message);
        }

        #endregion
    }
}
