/*
 * Completes Maileva campaigns with configured defaults and persists each request in the local
 * database, grouped into one batch per printing. SetServiceParameters stores the login, sender
 * address and FTP settings in instance fields, and RegisterRequest reads them, so it must be
 * called first or the defaults stay null. RegisterRequest fills in a missing login and missing
 * senders, finds or creates the batch matching the printing's date, name and user, then adds a
 * request whose status depends on its error and on whether its reference was stored before. Being
 * NonShared, each importer gets its own instance and its own settings.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using CALRITRA.Compagnons.VALMETOR.Database;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Localization;
using CALRITRA.Compagnons.VALMETOR.Models.IO;

namespace CALRITRA.Compagnons.VALMETOR.Models.Maileva
{
    /// <summary>
    /// Service Maileva : enregistre dans la base locale les demandes d'envoi produites par le
    /// traitement des impressions, regroupées par impression.
    /// </summary>
    [Export(typeof(IMailevaService)), PartCreationPolicy(CreationPolicy.NonShared)]
    public class MailevaService : IMailevaService
    {
        #region Fields

        private string directoryDocuments;
        private string user;
        private string password;
        private string senderAddressLine1;
        private string senderAddressLine2;
        private string senderAddressLine3;
        private string senderAddressLine4;
        private string senderAddressLine5;
        private string senderAddressLine6;
        private string senderCountry;
        private string senderCountryCode;
        private FTPServer ftpServer;

        #endregion

        #region Methods

        public void SetServiceParameters(string directoryDocuments,
                                         string user, string password,
                                         string senderAddressLine1, string senderAddressLine2, string senderAddressLine3, string senderAddressLine4, string senderAddressLine5, string senderAddressLine6, string senderCountry, string senderCountryCode,
                                         FTPServer ftpServer)
        {
            this.directoryDocuments = directoryDocuments;
            this.user = user;
            this.password = password;
            this.senderAddressLine1 = senderAddressLine1;
            this.senderAddressLine2 = senderAddressLine2;
            this.senderAddressLine3 = senderAddressLine3;
            this.senderAddressLine4 = senderAddressLine4;
            this.senderAddressLine5 = senderAddressLine5;
            this.senderAddressLine6 = senderAddressLine6;
            this.senderCountry = senderCountry;
            this.senderCountryCode = senderCountryCode;
            this.ftpServer = ftpServer;
        }

        /// <summary>
        /// Stores the request in the batch of its printing, to be confirmed; a request carrying an
        /// error is stored in error, and with ControlOneness a reference already stored gives a
        /// request already sent. The campaign gets the configured login and sender address where
        /// it has none.
        /// </summary>
        public void RegisterRequest(PrintProcessingMailevaMessage message)
        {
            MailevaPJS.Campaign campaign = message.Campaign;
            // The password is replaced only together with the login; a campaign that already has a
            // login keeps its own password.
            if (String.IsNullOrWhiteSpace(campaign.User.Login))
            {
                campaign.User.Login = this.user;
                campaign.User.Password = this.password;
            }
            // Only requests without any sender get one; each gets its own new Sender built from
            // the configured address, country and country code.
            foreach (MailevaPJS.Request campaignRequest in campaign.Requests.Where(r => r.Senders.Count == 0))
            {
                MailevaPJS.Sender sender = new MailevaPJS.Sender();
                sender.PaperAddress.AddressLines.AddressLine1 = this.senderAddressLine1;
                sender.PaperAddress.AddressLines.AddressLine2 = this.senderAddressLine2;
                sender.PaperAddress.AddressLines.AddressLine3 = this.senderAddressLine3;
                sender.PaperAddress.AddressLines.AddressLine4 = this.senderAddressLine4;
                sender.PaperAddress.AddressLines.AddressLine5 = this.senderAddressLine5;
                sender.PaperAddress.AddressLines.AddressLine6 = this.senderAddressLine6;
                sender.PaperAddress.Country = this.senderCountry;
                sender.PaperAddress.CountryCode = this.senderCountryCode;
                campaignRequest.Senders.Add(sender);
            }

            using (ApplicationDb db = new ApplicationDb())
            {
                IPrintPocessingMessageContext context = message.Context;
                // A second request of the same printing, registered in a later call, finds the
                // batch saved by the first call and joins it.
                Batch batch = db.MailevaBatches.FirstOrDefault(b => b.PrintingDateTime == context.PrintingDateTime
                                                                    && b.PrintingName == context.PrintingName
                                                                    && b.PrintingUser == context.PrintingUser);
                if (batch == null)
                {
                    batch = new Batch() { PrintingDateTime = context.PrintingDateTime, PrintingName = context.PrintingName, PrintingUser = context.PrintingUser };
                    db.MailevaBatches.Add(batch);
                }

                // A null error is stored as an empty string.
                Request request = new Request()
                {
                    Id = message.RequestId,
                    Reference = message.Reference,
                    ControlOneness = message.ControlOneness,
                    Error = message.Error ?? "",
                    FTPServerName = message.FTPServerName,
                    Campaign = campaign
                };
                // The error check comes first, so a request carrying an error is never marked
                // already sent, even when its reference is a duplicate.
                if (!String.IsNullOrWhiteSpace(message.Error))
                {
                    request.Status = RequestStatus.Error;
                }
                else if (message.ControlOneness && db.Set<Request>().Any(r => r.Reference == message.Reference))
                {
                    request.Status = RequestStatus.AlreadySent;
                    // The request's own empty error is replaced by the localized already-sent
                    // message.
                    request.Error = Messages.Maileva_RequestAlreadySent;
                }
                batch.Requests.Add(request);

                db.ComplyStringProperties(batch);
                db.ComplyStringProperties(request);

                // A single SaveChanges writes the new batch, if any, and the request together.
                db.SaveChanges();
            }
        }

        #endregion
    }
}
