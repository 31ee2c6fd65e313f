/*
 * Logging levels from Off at 0 to Trace at 6, with verbosity rising as the value rises.
 */
namespace CALRITRA.Compagnons.Logging
{
    public enum LoggerLevel { Off = 0, Fatal = 1, Error = 2, Warning = 3, Info = 4, Debug = 5, Trace = 6 }
}
