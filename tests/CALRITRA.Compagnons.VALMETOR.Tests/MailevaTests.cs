/*
 * Checks that a campaign survives a trip through its XML. It also checks that the request model
 * storing a campaign keeps three views of it in step: the Campaign object, the serialized
 * Attachment bytes and the space-separated AttachmentReadable text. NewCampaign builds the shared
 * sample: one request with one sender, one recipient carrying paper and digital addresses, and one
 * digital option.
 */
using CALRITRA.Compagnons.VALMETOR.MailevaPJS;
using Xunit;

namespace CALRITRA.Compagnons.VALMETOR.Tests
{
    public class MailevaTests
    {
        static Campaign NewCampaign()
        {
            var campaign = new Campaign { Name = "Relances" };
            campaign.User.Login = "pjs-user";
            var request = new Request();
            var sender = new Sender();
            sender.PaperAddress.AddressLines.AddressLine1 = "VALMETOR SA";
            request.Senders.Add(sender);
            var recipient = new Recipient { TrackId = "T1", DigitalAddress = new DigitalAddress { Identifier = "d-42", FirstName = "Jean", LastName = "Dupont" } };
            recipient.PaperAddress.AddressLines.AddressLine1 = "M. Dupont";
            recipient.PaperAddress.AddressLines.AddressLine4 = "1 rue de la Paix";
            recipient.PaperAddress.AddressLines.AddressLine6 = "75002 PARIS";
            recipient.PaperAddress.Country = "FRANCE";
            request.RecipientsContainer.Recipients.Add(recipient);
            var option = new RequestOption { DigitalOption = new DigitalOption() };
            option.DigitalOption.FoldOption.DepositTitle = "Relance";
            request.Options.Add(option);
            campaign.Requests.Add(request);
            return campaign;
        }

        const string Readable = "pjs-user Relances VALMETOR SA T1 M. Dupont 1 rue de la Paix 75002 PARIS FRANCE d-42 Jean Dupont Relance";

        [Fact]
        public void CampaignReadsBackFromItsXml()
        {
            Campaign campaign;
            // ToXml gives a disposable stream whose bytes FromXml parses back into a new campaign.
            using (var xml = NewCampaign().ToXml())
                campaign = Campaign.FromXml(xml.ToArray());

            var request = Assert.Single(campaign.Requests);
            Assert.Equal("pjs-user", campaign.User.Login);
            Assert.Equal("Relances", campaign.Name);
            Assert.Equal("VALMETOR SA", Assert.Single(request.Senders).PaperAddress.AddressLines.AddressLine1);
            var recipient = Assert.Single(request.RecipientsContainer.Recipients);
            Assert.Equal("75002 PARIS", recipient.PaperAddress.AddressLines.AddressLine6);
            Assert.Equal("Dupont", recipient.DigitalAddress.LastName);
            Assert.Equal("Relance", Assert.IsType<RequestOption>(Assert.Single(request.Options)).DigitalOption.FoldOption.DepositTitle);
        }

        [Fact]
        public void RequestKeepsAttachmentAndReadableInStepWithItsCampaign()
        {
            // A new request serializes an empty campaign at once.
            var request = new Models.Maileva.Request();
            Assert.Empty(request.Campaign.Requests);
            // A campaign with no login, name or requests reads as two spaces.
            Assert.Equal("  ", request.AttachmentReadable);
            Assert.Empty(Campaign.FromXml(request.Attachment).Requests);

            request.Campaign = NewCampaign();
            Assert.Equal(Readable, request.AttachmentReadable);
            // Setting Attachment alone rebuilds the campaign from its bytes.
            var stored = new Models.Maileva.Request { Attachment = request.Attachment };
            Assert.Equal("Relances", stored.Campaign.Name);

            // Changed in place, the campaign is written again by OnCampaignUpdated.
            stored.Campaign.Name = "Rappels";
            stored.OnCampaignUpdated();
            Assert.Equal(Readable.Replace("Relances", "Rappels"), stored.AttachmentReadable);
            Assert.Equal("Rappels", Campaign.FromXml(stored.Attachment).Name);

            // A request with neither senders nor recipients.
            var bare = new Campaign { Name = "Vide" };
            bare.User.Login = "pjs-user";
            bare.Requests.Add(new Request());
            // Assigning a campaign rewrites the attachment. With no sender or recipient, the
            // fields after the name come out empty, leaving two trailing spaces, and the recipient
            // list reads back empty rather than null.
            request.Campaign = bare;
            Assert.Equal("pjs-user Vide  ", request.AttachmentReadable);
            Assert.Empty(Campaign.FromXml(request.Attachment).Requests[0].RecipientsContainer.Recipients);
        }
    }
}
