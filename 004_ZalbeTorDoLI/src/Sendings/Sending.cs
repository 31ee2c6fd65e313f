using ZalbeTor.DoLI.DocumentsClasses;
using ZalbeTor.DoLI.Senders;

namespace ZalbeTor.DoLI.Sendings
{
    public class Sending
    {
        /// <summary>
        /// CreateSendingInput repeats the value 128 literally, so changing this limit does not
        /// change that check.
        /// </summary>
        public const int MaxNameLength = 128;
    }
}
