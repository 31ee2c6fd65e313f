/*
 * Holds the gateway URL and timeout, with a tenancy name, user name and password. No field is
 * Required, and the password is left out of audit logs.
 */
using Abp.Auditing;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class PublicAPIGatewayEditDto
    {
        public string URL { get; set; }

        public int TimeOut { get; set; }


        public string TenancyName { get; set; }

        public string TenantUserName { get; set; }

        [DisableAuditing]
        public string TenantPassword { get; set; }
    }
}
