/*
 * Mailing service contract. SetServiceParameters supplies the document directory, credentials, six
 * sender address lines with country and country code, and the FTP server; RegisterRequest takes a
 * mailing request message.
 */
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Models.IO;

namespace CALRITRA.Compagnons.VALMETOR.Interfaces
{
    public interface IMailevaService
    {
        void SetServiceParameters(string directoryDocuments,
                                  string user, string password,
                                  string senderAddressLine1, string senderAddressLine2, string senderAddressLine3, string senderAddressLine4, string senderAddressLine5, string senderAddressLine6, string senderCountry, string senderCountryCode,
                                  FTPServer ftpServer);

        void RegisterRequest(PrintProcessingMailevaMessage message);
    }
}
