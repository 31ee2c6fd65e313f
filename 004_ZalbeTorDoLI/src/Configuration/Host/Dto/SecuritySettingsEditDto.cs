/*
 * Pairs a custom password complexity with the default one. A flag states whether the defaults are
 * used.
 */
using ZalbeTor.DoLI.Security;

namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class SecuritySettingsEditDto
    {
        public bool UseDefaultPasswordComplexitySettings { get; set; }

        public PasswordComplexitySetting PasswordComplexity { get; set; }

        public PasswordComplexitySetting DefaultPasswordComplexity { get; set; }
    }
}
