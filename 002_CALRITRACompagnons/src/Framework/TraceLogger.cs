/*
 * ILogger that sends every message to System.Diagnostics.Trace, reports every level as enabled and
 * folds the six levels onto three Trace severities.
 */
using System.Diagnostics;

using CALRITRA.Compagnons.Logging;

namespace CALRITRA.Compagnons.Framework
{
    public class TraceLogger : ILogger
    {
        public TraceLogger() { }
        public bool IsLogEnabled(LoggerLevel level) { return true; }
        public void Log(LoggerLevel level, string message)
        {
            // Info, Debug and Trace become information, Warning becomes a warning, and Fatal and
            // Error become errors; Off matches no case and writes nothing.
            switch (level)
            {
                case LoggerLevel.Info:
                case LoggerLevel.Debug:
                case LoggerLevel.Trace:
                    Trace.TraceInformation(message);
                    break;
                case LoggerLevel.Warning:
                    Trace.TraceWarning(message);
                    break;
                case LoggerLevel.Fatal:
                case LoggerLevel.Error:
                    Trace.TraceError(message);
                    break;                
            }
        }
    }
}
