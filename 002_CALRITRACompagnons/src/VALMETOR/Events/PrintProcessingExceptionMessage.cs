/*
 * Message that reports an exception during print processing and always expects a reply. Result
 * stays Undefined until something sets it to Retry, Ignore or Abort.
 */
using System;

namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class PrintProcessingExceptionMessage : PrintProcessingMessage
    {
        public enum ExceptionResult { Undefined = 0, Retry = 1, Ignore = 2, Abort = 3 }

        public PrintProcessingExceptionMessage(IPrintPocessingMessageContext context, Exception exception)
            : base(context, true)
        {
            Exception = exception;
            Result = ExceptionResult.Undefined;
        }

        public Exception Exception { get; }

        public ExceptionResult Result { get; set; }
    }
}
