using System.Collections.Generic;

namespace ZalbeTor.DoLI.NamingPattern
{
    /// <summary>
    /// The variables a sending name pattern may hold, offered by DocumentLayoutEditDto.
    /// </summary>
    public static class NamingPatternVariables
    {
        public static List<NamingPatternVariable> SendingNameVariables { get; } = new List<NamingPatternVariable>();
    }
}
