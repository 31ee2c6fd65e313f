/*
 * Named signing reminder settings: an on/off flag, a first reminder delay and a repeat frequency,
 * both integers.
 */
using Abp.AutoMapper;
using ZalbeTor.DoLI.Sms;

namespace ZalbeTor.DoLI.Senders
{
    public class SenderSigningReminderSettings
    {
        public string Name { get; set; }

        public bool IsReminded { get; set; }

        public int FirstRemindDelay { get; set; }

        public int RemindFrequency { get; set; }
    }
}
