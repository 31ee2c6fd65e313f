/*
 * A mailing request whose campaign is kept in two forms: a live campaign object and its XML bytes
 * in Attachment, plus a one-line summary in AttachmentReadable. Campaign loads lazily from
 * Attachment or creates an empty campaign. Setting Campaign, or calling OnCampaignUpdated after
 * changing the campaign in place, rewrites Attachment and AttachmentReadable.
 */
using System.IO;

namespace CALRITRA.Compagnons.VALMETOR.Models.Maileva
{
    public class Request
	{
		public Request()
		{
            Id = "";				
			Reference = "";
			ControlOneness = false;
            // New requests start as ToConfirm on paper, with no attachment.
            Status = RequestStatus.ToConfirm;
            Error = "";
            MediaType = MediaType.Paper;
            FTPServerName = "";

	        Attachment = null;
	        AttachmentReadable = "";
        }

	    public string Id { get; set; }
		public string Reference { get; set;}
		public bool ControlOneness { get; set; }
        public RequestStatus Status { get; set; }
	    public string Error { get; set; }
        public MediaType MediaType { get; set; }
        public string FTPServerName { get; set; }
        public byte[] Attachment { get; set; }
	    public string AttachmentReadable { get; set; }

        private MailevaPJS.Campaign campaign;
	    public MailevaPJS.Campaign Campaign
	    {
	        get
	        {
                // With no cached campaign, an existing Attachment is parsed back from XML without
                // being rewritten. With neither, a new campaign is created and serialised at once
                // so that Attachment is filled.
                if (campaign == null)
                    if (Attachment == null)
                    {
                        campaign = new MailevaPJS.Campaign();
                        OnCampaignUpdated();
                    }
                    else
                        campaign = MailevaPJS.Campaign.FromXml(Attachment);
                return campaign;
            }
	        set
	        {
	            // The setter always re-serialises, so Attachment and AttachmentReadable match the
	            // new campaign.
	            campaign = value;
	            OnCampaignUpdated();
	        }
	    }
        /// <summary>
        /// Public so that callers who edit the campaign object directly can resync Attachment and
        /// AttachmentReadable; until it is called, those keep the old content.
        /// </summary>
        public void OnCampaignUpdated()
	    {
            using (MemoryStream stream = Campaign.ToXml())
	        {
	                // Attachment is sized to the whole XML stream and filled with one Read call.
	                Attachment = new byte[stream.Length];
	                stream.Read(Attachment, 0, (int) stream.Length);
	            }

            AttachmentReadable = campaign.User.Login + " " +
	                              campaign.Name + " " +
	                              (campaign.Requests.Count > 0
                                    ? ( campaign.Requests[0].Senders.Count > 0
                                        ? campaign.Requests[0].Senders[0].PaperAddress.AddressLines.AddressLine1
                                        : ""
                                        ) + " " +
                                      (campaign.Requests[0].RecipientsContainer.Recipients.Count > 0
                                           ? campaign.Requests[0].RecipientsContainer.Recipients[0].TrackId + " " +
                                             campaign.Requests[0].RecipientsContainer.Recipients[0].PaperAddress
                                                     .AddressLines.AddressLine1 + " " +
                                             campaign.Requests[0].RecipientsContainer.Recipients[0].PaperAddress
                                                     .AddressLines.AddressLine4 + " " +
                                             campaign.Requests[0].RecipientsContainer.Recipients[0].PaperAddress
                                                     .AddressLines.AddressLine6 + " " +
                                             campaign.Requests[0].RecipientsContainer.Recipients[0].PaperAddress
                                                     .Country + " " +
                                             (campaign.Requests[0].RecipientsContainer.Recipients[0].DigitalAddress !=
                                              null
                                                  ? campaign.Requests[0].RecipientsContainer.Recipients[0]
                                                            .DigitalAddress.Identifier + " " +
                                                    campaign.Requests[0].RecipientsContainer.Recipients[0]
                                                            .DigitalAddress.FirstName + " " +
                                                    campaign.Requests[0].RecipientsContainer.Recipients[0]
                                                            .DigitalAddress.LastName + " " +
                                                    (campaign.Requests[0].Options.Count > 0 &&
                                                     campaign.Requests[0].Options[0] is MailevaPJS.RequestOption &&
                                                     ((MailevaPJS.RequestOption) campaign.Requests[0].Options[0])
                                                     .DigitalOption != null
                                                         ? ((MailevaPJS.RequestOption) campaign.Requests[0]
                                                                                               .Options[0])
                                                         .DigitalOption.FoldOption.DepositTitle
                                                         : ""
                                                     )
                                                  : ""
                                             )
                                           : ""
                                      )
                                    : ""
                                  );
	    }
	}
}
