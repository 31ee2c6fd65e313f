/*
 * Tenant-level ChorusPro settings with only the technical user name and password. Neither is
 * Required, unlike the host class that has the same name.
 */
using System.ComponentModel.DataAnnotations;
using Abp.Auditing;
using Abp.AutoMapper;
using ZalbeTor.DoLI.Configuration.Host.Dto;

namespace ZalbeTor.DoLI.Configuration.Tenants.Dto
{
    public class ChorusProSettingsEditDto
    {
        public string TechnicalUserName { get; set; }

        [DisableAuditing]
        public string TechnicalUserPassword { get; set; }
    }
}
