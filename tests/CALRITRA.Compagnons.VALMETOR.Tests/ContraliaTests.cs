/*
 * These tests drive the Contralia client against a ContraliaStandIn service that xUnit builds once
 * and shares across the class through IClassFixture, while each test creates its own client from
 * the fixture's Url and credentials. They cover a full signing flow in the order the client
 * expects, cancellation, a refused login, calls made before any transaction, a service error
 * passed through, and argument checks. The assertions compare exact exception messages and
 * parameter names, so changing any of those texts in Contralia means changing them here as well.
 */
using System;
using System.IO;
using Xunit;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    public class ContraliaTests : IClassFixture<ContraliaStandIn>
    {
        private readonly ContraliaStandIn _service;

        public ContraliaTests(ContraliaStandIn service)
        {
            _service = service;
        }

        /// <summary>
        /// The password defaults to the fixture's accepted one, so only the refused-login test
        /// needs to pass another.
        /// </summary>
        private Contralia Client(string password = ContraliaStandIn.Password)
        {
            return new Contralia(_service.Url, ContraliaStandIn.User, password);
        }

        [Fact]
        public void SigningFlowClosesTheTransactionAndGivesBackTheUploadedDocument()
        {
            string pdf = Path.GetTempFileName(), signed = Path.GetTempFileName();
            File.WriteAllText(pdf, "%PDF-1.4\n%%EOF\n");
            var contralia = Client();

            // The calls below follow the order the flow needs: begin, upload, define the
            // signatory, provider signature, invitation, URLs, proof of consent, then terminate.
            // Status and download come after the transaction is closed.
            string transactionId = contralia.BeginTransaction("OFFRE", "Distributeur", "Fournisseur", null, "test", 1, true);
            contralia.UploadDocumentToSign(pdf, "contrat.pdf", "");
            string signatureId = contralia.DefineContracting(1, 1, 0, "Martin", "Claire", "", "", "", "", "", "", "", "", "", "", "");
            contralia.PutProviderSignature();
            contralia.InviteToSign(signatureId, "http://127.0.0.1/ok", "http://127.0.0.1/ko", 7, "Sujet", "Corps");
            string signUrl = contralia.CreateSignUrl(signatureId, "http://127.0.0.1/fin", true, signatureId, "AUTOSIGN", "", "ALL", false, false, true, false, false, 2, 1);
            string viewUrl = contralia.CreateViewUrl(signatureId, "ALL", false, false, true);
            contralia.DeclareProffOfConsent(signatureId, "Justificatif", pdf);
            // TerminateTransaction must return the same id that BeginTransaction gave.
            Assert.Equal(transactionId, contralia.TerminateTransaction());
            string status = contralia.GetTransactionStatus();
            contralia.DownloadSignedDocument("signe.pdf", signed);

            Assert.StartsWith("T-TRA_", transactionId);
            Assert.StartsWith("SDR_", signatureId);
            Assert.StartsWith(_service.Url + "/eDoc/sign/", signUrl);
            Assert.StartsWith(_service.Url + "/eDoc/view/", viewUrl);
            // The status is checked as text: the transaction is CLOSED, the signature defined
            // above sits at position 1 as DONE, and the mail subject passed to InviteToSign is
            // echoed back.
            Assert.Contains("statut=\"CLOSED\"", status);
            Assert.Contains("<signature id=\"" + signatureId + "\" position=\"1\" statut=\"DONE\"", status);
            Assert.Contains("sujetMail=\"Sujet\"", status);
            Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(signed));
        }

        [Fact]
        public void CancelledTransactionIsReportedAbandoned()
        {
            var contralia = Client();
            contralia.BeginTransaction("OFFRE", "Distributeur", "Fournisseur", null, "test", 2, false);

            // With a null signature id and a null reason, the whole transaction is cancelled.
            // Giving a signature id without a reason is refused instead, as the last test shows.
            contralia.CancelTransaction(null, null);

            Assert.Contains("statut=\"ABANDON\"", contralia.GetTransactionStatus());
        }

        [Fact]
        public void RefusedLoginThrowsAndStartsNoTransaction()
        {
            var contralia = Client("wrong");

            // A refused login surfaces as a plain Exception with a fixed message, both from Login
            // and from BeginTransaction.
            Assert.Equal("Failed to log to Contralia", Assert.Throws<Exception>(() => contralia.Login()).Message);
            Assert.Equal("Failed to log to Contralia", Assert.Throws<Exception>(() => contralia.BeginTransaction("OFFRE", "D", "F", null, "test", 1, true)).Message);
        }

        [Fact]
        public void CallsWithoutTransactionThrowBeforeReachingTheService()
        {
            var contralia = Client();

            // Each of these calls fails with the same message when no transaction was begun or
            // opened on this client.
            foreach (Action call in new Action[] { () => contralia.GetTransactionStatus(), () => contralia.TerminateTransaction(),
                () => contralia.PutProviderSignature(), () => contralia.DownloadSignedDocument("x.pdf", "x.pdf") })
                Assert.Equal("No transaction started.", Assert.Throws<Exception>(call).Message);
        }

        [Fact]
        public void ServiceErrorMessageBecomesTheExceptionMessage()
        {
            var contralia = Client();
            // OpenTransaction accepts an id the service does not know, so the failure appears only
            // at the next call that uses it. The service's own error text then becomes the
            // exception message.
            contralia.OpenTransaction("TRA_INCONNUE");

            Assert.Equal("Transaction inconnue : TRA_INCONNUE", Assert.Throws<Exception>(() => contralia.GetTransactionStatus()).Message);
        }

        [Fact]
        public void MissingRequiredArgumentsAreRefused()
        {
            var contralia = Client();

            // A whitespace-only URL and an empty offer code count as missing just as null does; a
            // null provider reference is refused by its own parameter name.
            Assert.Equal("serviceURL", Assert.Throws<ArgumentNullException>(() => new Contralia(" ", "u", "p")).ParamName);
            Assert.Equal("offerCode", Assert.Throws<ArgumentNullException>(() => contralia.BeginTransaction("", "D", "F", null, "test", 1, true)).ParamName);
            Assert.Equal("providerReference", Assert.Throws<ArgumentNullException>(() => contralia.BeginTransaction("O", "D", null, null, "test", 1, true)).ParamName);
            Assert.Equal("transactionId", Assert.Throws<ArgumentNullException>(() => contralia.OpenTransaction("")).ParamName);
            Assert.Equal("Reason must be define if signatureId is specified.", Assert.Throws<Exception>(() => contralia.CancelTransaction("SDR_1", "")).Message);
        }
    }
}
