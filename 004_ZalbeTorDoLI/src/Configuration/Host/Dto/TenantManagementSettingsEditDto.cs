namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    /// <summary>
    /// Host settings of tenant management.
    /// </summary>
    public class TenantManagementSettingsEditDto
    {
    }
}
