/*
 * Contract to check whether a level is enabled and to log a message at that level.
 */
namespace CALRITRA.Compagnons.Logging
{
    public interface ILogger
    {
        bool IsLogEnabled(LoggerLevel level);
        void Log(LoggerLevel level, string message);
    }
}
