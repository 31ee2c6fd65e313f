/*
 * Holds a single host user-management switch that states whether login requires a confirmed email.
 */
namespace ZalbeTor.DoLI.Configuration.Host.Dto
{
    public class HostUserManagementSettingsEditDto
    {
        public bool IsEmailConfirmationRequiredForLogin { get; set; }
    }
}
