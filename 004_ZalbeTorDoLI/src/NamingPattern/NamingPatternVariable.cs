namespace ZalbeTor.DoLI.NamingPattern
{
    /// <summary>
    /// A variable that a naming pattern may hold.
    /// </summary>
    public class NamingPatternVariable
    {
    }
}
