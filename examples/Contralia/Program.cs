/*
 * Drives one full signing run against a live service. It writes a minimal PDF to a temp folder,
 * then prints the identifiers, sign URL and status it gets back. The calls follow the order the
 * flow needs: the transaction first, then the document and signatory, then the seal, invitation,
 * URL and consent, and last the closing, status and download. The exit code is 2 for wrong
 * arguments, 0 when the downloaded file equals the uploaded one, and 1 when it differs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CALRITRA.Compagnons.VALMETOR;

namespace ContraliaExample
{
    /// <summary>
    /// Runs a whole signing flow through the Contralia client: transaction, document, signatory,
    /// provider seal, invitation, sign URL, consent, closing, status and download of the signed document.
    /// Usage: ContraliaExample.exe SERVICE_URL USER PASSWORD
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: ContraliaExample.exe SERVICE_URL USER PASSWORD");
                return 2;
            }

            string folder = Path.Combine(Path.GetTempPath(), "contralia-example");
            // CreateDirectory does nothing when the folder already exists, so repeated runs
            // overwrite the same two files.
            Directory.CreateDirectory(folder);
            string pdf = Path.Combine(folder, "contrat.pdf"), signed = Path.Combine(folder, "contrat-signe.pdf");
            File.WriteAllBytes(pdf, Encoding.ASCII.GetBytes("%PDF-1.4\n1 0 obj << /Type /Catalog >> endobj\ntrailer << /Root 1 0 R >>\n%%EOF\n"));

            var contralia = new Contralia(args[0], args[1], args[2]);
            string transactionId = contralia.BeginTransaction("OFFRE_DEMO", "Demo", "Exemple SA", new Dictionary<string, string> { { "dossier", "42" } }, "exemple", 1, true);
            contralia.UploadDocumentToSign(pdf, "contrat.pdf", "SIGNATURE_1");
            // The signature id returned here is reused for the invitation, the sign URL and the
            // consent declaration that follow.
            string signatureId = contralia.DefineContracting(1, 1, 1, "Martin", "Claire", "claire.martin@example.com", "0600000000", "1 rue de la Paix", "", "75002", "Paris", "France", "", "", "", "ADVANCED_WITHOUT_PROOF_OF_CONSENT");
            contralia.PutProviderSignature();
            contralia.InviteToSign(signatureId, "http://127.0.0.1/ok", "http://127.0.0.1/ko", 7, "Votre contrat", "Merci de signer votre contrat.");
            string signUrl = contralia.CreateSignUrl(signatureId, "http://127.0.0.1/fin", true, signatureId, "AUTOSIGN", "J'accepte", "ALL", false, false, true, false, false, 0, 0);
            contralia.DeclareProffOfConsent(signatureId, "Contrat lu et accepte", pdf);
            contralia.TerminateTransaction();
            string status = contralia.GetTransactionStatus();
            contralia.DownloadSignedDocument("contrat-signe.pdf", signed);

            // Both files are read whole into memory and compared byte by byte.
            bool same = File.ReadAllBytes(pdf).SequenceEqual(File.ReadAllBytes(signed));
            Console.WriteLine("Transaction id: " + transactionId);
            Console.WriteLine("Signature id:   " + signatureId);
            Console.WriteLine("Sign URL:       " + signUrl);
            Console.WriteLine("Status:         " + status);
            Console.WriteLine("Downloaded file equals uploaded file: " + same);
            return same ? 0 : 1;
        }
    }
}
