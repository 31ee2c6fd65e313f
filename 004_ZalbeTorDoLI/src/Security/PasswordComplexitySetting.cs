namespace ZalbeTor.DoLI.Security
{
    /// <summary>
    /// Password complexity held by the host security settings.
    /// </summary>
    public class PasswordComplexitySetting
    {
    }
}
