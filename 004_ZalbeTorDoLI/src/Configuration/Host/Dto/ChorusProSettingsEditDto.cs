/*
 * Holds the host-level ChorusPro settings. They include an API URL and timeout, a technical user
 * and password, a daily maintenance window, and a token URL, client id, secret and scope.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class ChorusProSettingsEditDto
    {
        [Required]
        public string APIURL { get; set; }

        /// <summary>
        /// The timeout has no validation attribute, so an unset value arrives as 0.
        /// </summary>
        public int APITimeOut { get; set; }


        [Required]
        public string TechnicalUserName { get; set; }

        [DisableAuditing]
        [Required]
        public string TechnicalUserPassword { get; set; }

        /// Start daily maintenance from ...
        public DateTime UnavailableFrom { get; set; }

        /// ... to
        public DateTime UnavailableAt { get; set; }


        [Required]
        public string AccessTokenURL { get; set; }

        [Required]
        public string ClientID { get; set; }

        /// <summary>
        /// The client secret, like the technical password, is left out of audit logs.
        /// </summary>
        [DisableAuditing]
        [Required]
        public string ClientSecret { get; set; }

        [Required]
        public string Scope { get; set; }
    }
}
