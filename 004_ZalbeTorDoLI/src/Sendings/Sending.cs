/*
 * Sending type that CreateSendingInput maps onto and that the list DTOs map from.
 */
using ZalbeTor.DoLI.DocumentsClasses;
using ZalbeTor.DoLI.Senders;

namespace ZalbeTor.DoLI.Sendings
{
    public class Sending
    {
        /// <summary>
        /// Limit of CreateSendingInput.Name.
        /// </summary>
        public const int MaxNameLength = 128;
    }
}
