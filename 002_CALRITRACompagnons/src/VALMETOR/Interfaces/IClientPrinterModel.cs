/*
 * Disposable model that installs a client printer asynchronously and can abort the installation.
 */
using System;
using System.Threading.Tasks;

namespace CALRITRA.Compagnons.VALMETOR.Interfaces
{
    public interface IClientPrinterModel : IDisposable
    {
        Task InstallAsync(string printerName);
        void AbortInstall();
    }
}
