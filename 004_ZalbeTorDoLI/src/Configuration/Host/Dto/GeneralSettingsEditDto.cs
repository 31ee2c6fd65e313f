/*
 * Host-wide general settings: a time zone, a second time zone for comparison, and three opt-out
 * switches for mail and email sending.
 */
namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class GeneralSettingsEditDto
    {
        public string Timezone { get; set; }

        public string TimezoneForComparison { get; set; }

        // Prospection
        public bool IsOptOutFirstSendingByMail { get; set; }

        public bool IsOptOutSendByMailIfNoEmail { get; set; }

        public bool IsOptOutInformationEmailForNewRecipients { get; set; }
    }
}
