/*
 * Holds the host email settings: the default sender address and name, a set of SMTP fields, the
 * two MailjetPublicKey and MailjetPrivateKey values, and a plain-text flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class EmailSettingsEditDto
    {
        public string DefaultFromAddress { get; set; }

        public string DefaultFromDisplayName { get; set; }


        /// <summary>
        /// Each Smtp property carries [Obsolete], so the compiler warns wherever code reads or
        /// writes it. The properties stay in the DTO and still bind.
        /// </summary>
        [Obsolete]
        public string SmtpHost { get; set; }

        [Obsolete]
        public int SmtpPort { get; set; }

        [Obsolete]
        public string SmtpUserName { get; set; }

        /// <summary>
        /// The SMTP password is left out of audit logs, as are both keys below.
        /// </summary>
        [Obsolete]
        [DisableAuditing]
        public string SmtpPassword { get; set; }

        [Obsolete]
        public string SmtpDomain { get; set; }

        [Obsolete]
        public bool SmtpEnableSsl { get; set; }

        [Obsolete]
        public bool SmtpUseDefaultCredentials { get; set; }



        [DisableAuditing]
        public string MailjetPublicKey { get; set; }

        [DisableAuditing]
        public string MailjetPrivateKey { get; set; }


        public bool PlainTextEmails { get; set; }
    }
}
