/*
 * Printer operations: listing installed printers and the default one, reading and editing printer
 * configuration held as devmode byte arrays, printing a job, and installing a client printer
 * either synchronously or asynchronously with cancellation and progress reports.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.TravauxImpression;


namespace CALRITRA.Compagnons.VALMETOR.Interfaces
{
    public interface IPrintersService
    {
        List<string> GetInstalledPrinters();
        bool IsPrinterInstalled(string printerName);
        string GetDefaultPrinter();
        /// <summary>
        /// devmode is passed by ref so the dialog can hand back a different buffer; the bool return
        /// reports the outcome.
        /// </summary>
        bool ShowPrinterConfigurationDialogBox(string printerName, ref byte[] devmode);
        byte[] GetDefaultPrinterConfiguration(string printerName);
        short GetCopiesFromDevMode(byte[] devmode);
        bool GetCopiesCollateFromDevMode(byte[] devmode);
        /// <summary>
        /// Orientation is handled as a bool here, unlike the int Orientation in the select-printer
        /// message.
        /// </summary>
        bool GetOrientationFromDevMode(byte[] devmode);
        void SetCopiesToDevMode(byte[] devmode, short copies);
        void SetCopiesCollateToDevMode(byte[] devmode, bool copiesCollate);
        void SetOrientationToDevMode(byte[] devmode, bool orientation);
        void SetPaperSizeToDevMode(byte[] devmode, short paperSize, short paperWidth, short paperLength);
        int PrintPrintingJob(string printerName, byte[] devmode, string pages, int numberOfFirstPage, TravailImpression printingJob);
        void InstallClientPrinter(string printerName, CancellationToken cancellationToken, IProgress<ClientPrinterInstallProgress> progress);
        Task InstallClientPrinterAsync(string printerName, CancellationToken cancellationToken, IProgress<ClientPrinterInstallProgress> progress);
    }
}
