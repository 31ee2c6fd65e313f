using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using CALRITRA.Compagnons.VALMETOR.ProceduresTraitement;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;
using Xunit;
using Interaction = CALRITRA.Compagnons.VALMETOR.ProceduresTraitement.ProcedureTraitement.InteractionRequestResult;
using Result = CALRITRA.Compagnons.VALMETOR.ProceduresTraitement.ProcedureTraitement.ErrorResult;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    public class EngineTests : IDisposable
    {
        private const string Procedure =
            "<ProcedureTraitement Nom='Factures' PagesParDocument='2' NotifierDocumentsTraites='true' DestinatairesNotificationsDocumentsTraites='{Utilisateur}@exemple.fr'>" +
            "<Conditions><Condition Variable='Nom' Operateur='Contient' Valeur='facture' /></Conditions>" +
            "<Actions><Impression Description='Copie' Imprimante='Compta' Pages='1' /></Actions>" +
            "</ProcedureTraitement>";

        private readonly string dir = Path.Combine(Path.GetTempPath(), "engine-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> log = new List<string>();
        private readonly List<List<KeyValuePair<string, string>>> documentVariables = new List<List<KeyValuePair<string, string>>>();

        public EngineTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Loads a definition gzip'd, as the configuration server sends it, with every event logged.
        /// </summary>
        private ProcedureTraitement Load(Func<Dictionary<string, object>, Interaction> interaction, Result actionError = Result.NoResult, Func<bool> cancel = null)
        {
            var gz = new MemoryStream();
            using (var zip = new GZipStream(gz, CompressionMode.Compress, true))
                zip.Write(Encoding.UTF8.GetBytes(Procedure), 0, Encoding.UTF8.GetByteCount(Procedure));
            gz.Position = 0;
            var p = new ProcedureTraitement();
            using (var unzip = new GZipStream(gz, CompressionMode.Decompress))
                p.ChargerDefinition(unzip, "factures.xml");

            p.ProcedureBegins += (pr, job) => log.Add("ProcedureBegins");
            p.ProcedureInProgress += (pr, job, m) => log.Add("ProcedureInProgress");
            p.NewDocument += (pr, job, from, to, v) => { log.Add($"NewDocument {from}-{to}"); documentVariables.Add(v); };
            p.ActionBegins += (pr, job, from, to, a, v) => log.Add($"ActionBegins {from}-{to} {a}");
            p.InteractionRequested += (pr, job, from, to, a, parameters) =>
            {
                log.Add($"InteractionRequested {from}-{to} {parameters["PrinterName"]} {parameters["Pages"]}");
                return interaction(parameters);
            };
            p.ActionInProgress += (pr, job, from, to, a, m) => log.Add("ActionInProgress");
            p.ActionEnded += (pr, job, from, to, a) => log.Add($"ActionEnded {from}-{to} {a.PrintingAction} {a.PrintingPerformed}");
            p.ActionErrorOccurred += (pr, job, from, to, a, e, v) => { log.Add($"ActionErrorOccurred {from}-{to} {e.GetType().Name}"); return actionError; };
            p.DocumentErrorOccurred += (pr, job, from, to, e, v) => { log.Add("DocumentErrorOccurred"); return Result.NoResult; };
            p.DocumentProcessed += (pr, job, from, to, v) => log.Add($"DocumentProcessed {from}-{to}");
            p.ProcedureErrorOccurred += (pr, job, e, v, documents) => { log.Add("ProcedureErrorOccurred"); return Result.NoResult; };
            p.ProcedureEnded += (pr, job, documents) => log.Add($"ProcedureEnded {documents}");
            p.CancellationQuestioned += () => cancel != null && cancel();
            return p;
        }

        private TravailImpression Job(string name, int pages)
        {
            JobFiles.Write(dir, "job", pages, "Nom=" + name, "Utilisateur=alice", "DateHeure=2024-03-05 14:30:00", "Signature=POSTE1",
                           "Orientation=Paysage", "TaillePapier=9", "Largeur=2100", "Hauteur=2970", "Copies=2");
            return new TravailImpression(dir, "job");
        }

        [Fact]
        public void ProcedureRunsItsActionsOnEachDocumentOfAMatchingJob()
        {
            ProcedureTraitement procedure = Load(parameters => Interaction.Rejected);

            using (TravailImpression job = Job("Facture 42", 5))
                Assert.True(procedure.Executer(job));

            Assert.Equal("Factures", procedure.Nom);
            Assert.Equal(OperateurConditionnel.Contient, procedure.Conditions.Single().Operateur);
            var expected = new List<string> { "ProcedureBegins", "ProcedureInProgress" };
            foreach (string pages in new[] { "1-2", "3-4", "5-5" })
                expected.AddRange(new[] { "NewDocument " + pages, "ActionBegins " + pages + " Impression", "InteractionRequested " + pages + " Compta 1",
                                          "ActionEnded " + pages + " True False", "DocumentProcessed " + pages });
            expected.Add("ProcedureEnded 3");
            Assert.Equal(expected, log);
            Assert.Equal("Nom=Facture 42 Utilisateur=alice DateHeure=05/03/2024 14:30:00 Signature=POSTE1 PageDebut=3 PageFin=4",
                         string.Join(" ", documentVariables[1].Select(v => v.Key + "=" + v.Value)));
            Assert.Equal("alice@exemple.fr", procedure.RemplacerVariables(procedure.DestinatairesNotificationsDocumentsTraites));
        }

        [Fact]
        public void FailingConditionRaisesNothing()
        {
            ProcedureTraitement procedure = Load(parameters => Interaction.Rejected);

            using (TravailImpression job = Job("Devis 7", 3))
                Assert.False(procedure.Executer(job));

            Assert.Empty(log);
        }

        [Fact]
        public void ActionErrorIsRetriedSkippedOrEndsTheJob()
        {
            // The first answer accepts a blank printer, which the program's PrintersService refuses.
            int asked = 0;
            Func<Dictionary<string, object>, Interaction> blankThenRejected = parameters =>
            {
                parameters["PrinterName"] = "";
                return asked++ == 0 ? Interaction.Accepted : Interaction.Rejected;
            };
            using (TravailImpression job = Job("Facture", 2))
                Assert.True(Load(blankThenRejected, Result.Retry).Executer(job));
            Assert.Equal(new[] { "ActionInProgress", "ActionErrorOccurred 1-2 ArgumentException", "InteractionRequested 1-2 Compta 1", "ActionEnded 1-2 True False", "DocumentProcessed 1-2", "ProcedureEnded 1" },
                         log.Skip(5));

            log.Clear();
            using (TravailImpression job = Job("Facture", 2))
                Assert.True(Load(parameters => { parameters["PrinterName"] = ""; return Interaction.Accepted; }, Result.Continue).Executer(job));
            Assert.Equal(new[] { "ActionInProgress", "ActionErrorOccurred 1-2 ArgumentException", "DocumentProcessed 1-2", "ProcedureEnded 1" }, log.Skip(5));

            log.Clear();
            using (TravailImpression job = Job("Facture", 2))
                Assert.Throws<AbortedPrintJobException>(() => Load(parameters => { parameters["PrinterName"] = ""; return Interaction.Accepted; }, Result.Exit).Executer(job));
            Assert.Equal("ActionErrorOccurred 1-2 ArgumentException", log.Last());
        }

        [Fact]
        public void CancellationEndsTheJob()
        {
            // Asked before document 1, before its action, then before document 2.
            int asked = 0;
            ProcedureTraitement procedure = Load(parameters => Interaction.Rejected, cancel: () => ++asked == 3);

            using (TravailImpression job = Job("Facture", 4))
                Assert.Throws<AbortedPrintJobException>(() => procedure.Executer(job));

            Assert.Equal("DocumentProcessed 1-2", log.Last());
        }

        [Fact]
        public void PrintJobReadsEveryPageAndRewinds()
        {
            using (TravailImpression job = Job("Facture", 3))
            {
                Assert.Equal(new DateTime(2024, 3, 5, 14, 30, 0), job.DateHeure);
                Assert.Equal("Facture alice POSTE1", job.Nom + " " + job.Utilisateur + " " + job.Signature);
                Assert.Equal(OrientationImpression.Paysage, job.Parametres.Orientation);
                Assert.Equal("9 2100 2970 2", $"{job.Parametres.TaillePapier} {job.Parametres.Largeur} {job.Parametres.Hauteur} {job.Parametres.Copies}");

                for (int i = 1; i <= 3; i++)
                    Assert.Equal(JobFiles.EmfPage(i), job.LirePage().Donnees);
                Assert.Null(job.LirePage());

                job.AllerAuDebut();
                Assert.Equal(JobFiles.EmfPage(1), job.LirePage().Donnees);
            }
        }

        [Fact]
        public void TransmettreMessageSendsThroughTheNamedServer()
        {
            using (var smtp = new SmtpListener())
            {
                var server = new ServeurSMTP();
                server.ChargerDefinition(new MemoryStream(Encoding.UTF8.GetBytes($"<ServeurSMTP Hote='127.0.0.1' Port='{smtp.Port}' />")), "Alertes");
                Moteur.ServeursSMTP = new SortedList<string, ServeurSMTP> { { "Alertes", server } };
                Moteur.ExpediteurAlertes = "valmetor@exemple.fr";

                Moteur.TransmettreMessage("Alertes", "alice@exemple.fr; bob@exemple.fr", "Fin de traitement", "Nombre de documents : 3", null);

                string received = smtp.Received;
                Assert.Contains("MAIL FROM:<valmetor@exemple.fr>", received);
                Assert.Contains("RCPT TO:<alice@exemple.fr>", received);
                Assert.Contains("RCPT TO:<bob@exemple.fr>", received);
                Assert.Contains("Subject: Fin de traitement", received);
                Assert.Contains("Nombre de documents : 3", received);
            }
        }
    }
}
