/*
 * Disposable service that takes its server address, security context and printing mode. It accepts
 * files to process and replies to messages, and it starts or aborts processing in the background.
 */
using System;
using System.Security;

using CALRITRA.Compagnons.VALMETOR.Events;

namespace CALRITRA.Compagnons.VALMETOR.Interfaces
{
    public interface IPrintProcessingService : IDisposable
    {
        void SetServiceParameters(string uriServerService, string securityContextAccount, SecureString securityContextPassword, ActualPrintingMode? actualPrinting);

        void PostFileToProcess(string fileName);
        void PostReply(IPrintProcessingMessage message);

        void StartBackgroundProcessing();
        void AbortBackgroundProcessing();
    }
}
