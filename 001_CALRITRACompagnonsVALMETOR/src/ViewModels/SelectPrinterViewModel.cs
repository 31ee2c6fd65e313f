/*
 * Lets the user choose the printer, page range, copies, collation and orientation for a
 * select-printer message, keeping these choices in step with a printer settings byte buffer.
 * Setting Message picks a printer, loads or creates the buffer, applies the message's requirements
 * and decides whether automatic printing applies. When the buffer exists, the Copies,
 * CopiesCollate and orientation setters write through to it. Changing the printer loads that
 * printer's defaults and reapplies the current choices. Validate copies the choices into the
 * message and saves them as configuration defaults when they differ; Cancel clears the message's
 * choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.Logging;
using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Logging;
using Localized = CALRITRA.Compagnons.VALMETOR.Localization;

using PostSharp.Patterns.Diagnostics;
using Prism.Commands;
using Prism.Mvvm;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    [Export("PrintProcessingSelectPrinterMessage", typeof(IPrintProcessingMessageViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectPrinterViewModel : BindableBase, IPrintProcessingMessageViewModel
    {
        #region Fields

        private readonly ILogger logger;

        private PrintProcessingSelectPrinterMessage selectPrinterMessage;

        private readonly IPrintersService printersService;

        private List<string> installedPrinters;

        private string printerName = "";
        /// <summary>
        /// Settings buffer read and written only through the service's DevMode methods; null when
        /// no configuration could be obtained, in which case the choices live only in the fields
        /// below.
        /// </summary>
        private byte[] printProperties;

        private bool automaticActualPrinting;

        private string pages = "";
        private bool printAll;
        private bool printPages;

        private short copies = 1;
        private bool copiesCollate;

        private bool portrait = true;
        private bool landscape;

        #endregion

        #region Constructors

        [ImportingConstructor]
        public SelectPrinterViewModel(ILogger logger, IPrintersService printersService)
        {
            this.logger = logger;
            this.printersService = printersService;

            // Initialize Commands
            DefinePrintPropertiesCommand = new DelegateCommand(DefinePrintProperties);
            ValidateCommand = new DelegateCommand(Validate);
            CancelCommand = new DelegateCommand(Cancel);
        }

        #endregion

        #region Properties

        [Trace]
        public IPrintProcessingMessage Message
        {
            get { return this.selectPrinterMessage; }
            set
            {
                if (value == null)
                { throw new ArgumentNullException(nameof(value), Localized.Messages.ArgumentException_IsNull); }
                if (!(value is PrintProcessingSelectPrinterMessage))
                { throw new ArgumentException(Localized.Messages.ArgumentException_InvalidType, nameof(value)); }

                this.selectPrinterMessage = value as PrintProcessingSelectPrinterMessage;

                // Refreshed on every message assignment; Printers returns this list.
                this.installedPrinters = this.printersService.GetInstalledPrinters();

                // Select the Printer and Print Properties
                if (this.selectPrinterMessage.PrinterName != "")
                {
                    // Choice order: the printer named by the message with its buffer, else the
                    // configured default with its buffer, else the system default or first
                    // installed printer below. The assigned buffer replaces the one the
                    // PrinterName setter just loaded.
                    this.PrinterName = this.selectPrinterMessage.PrinterName;
                    this.printProperties = this.selectPrinterMessage.PrintProperties;
                }
                else if (Global.Configuration.DefaultPrinterName != "")
                {
                    this.PrinterName = Global.Configuration.DefaultPrinterName;
                    this.printProperties = Global.Configuration.DefaultPrintProperties;
                }
                // A chosen printer that is not installed is replaced, and its buffer is dropped so
                // that defaults for the replacement are loaded below.
                if (this.PrinterName == "" || !printersService.IsPrinterInstalled(this.PrinterName))
                {
                    string defaultPrinterName = this.printersService.GetDefaultPrinter();
                    // If there is no system default printer and no installed printer either, the
                    // name stays empty.
                    this.PrinterName = defaultPrinterName != "" ? defaultPrinterName : this.installedPrinters.FirstOrDefault() ?? "";
                    this.printProperties = null;
                }

                this.logger.Log(LoggerLevel.Info, $"\tPrinterName : {this.PrinterName}");

                // Initialize the Print Properties
                if (this.printProperties == null)
                {
                    // Any failure leaves the buffer null, and the copies settings then fall back
                    // to one copy, no collation and portrait.
                    try { this.printProperties = this.printersService.GetDefaultPrinterConfiguration(this.PrinterName); }
                    catch { }
                }

                // INitialize the Printing Pages
                this.Pages = this.selectPrinterMessage.Pages.Trim();

                // Initialize the Copies properties
                if (this.printProperties == null)
                {
                    this.Copies = 1;
                    this.CopiesCollate = false;
                    this.Portrait = true;
                }
                else
                {
                    this.GetPropertiesFromPrintProperties();
                }

                // Set the orientation from the Forms Designer requirements
                if (this.selectPrinterMessage.Orientation != -1)
                {
                    // -1 means the message sets no orientation; 1 selects portrait and any other
                    // value selects landscape, so 2 gives Landscape true.
                    this.Portrait = this.selectPrinterMessage.Orientation == 1;
                }

                // Set the paper size from the Form Designer requirements
                if (this.selectPrinterMessage.PaperSize != -1 ||
                    this.selectPrinterMessage.PaperWidth != -1 && this.selectPrinterMessage.PaperLength != -1)
                {
                    // && binds before ||, so the size is applied when PaperSize is given, or when
                    // both width and length are given; PaperSize -1 with a width but length -1
                    // applies nothing.
                    this.printersService.SetPaperSizeToDevMode(
                        this.printProperties, this.selectPrinterMessage.PaperSize,
                        this.selectPrinterMessage.PaperWidth, this.selectPrinterMessage.PaperLength);
                }

                // Initialize the copies count from the Form Designer Requirements
                if (this.selectPrinterMessage.Copies != -1) { this.Copies = this.selectPrinterMessage.Copies; }

                // Force the Automatic Printing at False if the Control Key is pressed
                this.automaticActualPrinting = Global.Configuration.AutomaticActualPrinting;
                // Holding Control while the message is assigned turns automatic printing off for
                // this message, but only when no procedure is named; the configuration keeps its
                // value until Validate or Cancel saves it.
                if (this.selectPrinterMessage.Context.ProcedureName == "" &&
                    ((Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control))
                {
                    this.automaticActualPrinting = false;
                }
            }
        }

        public bool UserIsPrompted
        {
            get
            {
                if (this.selectPrinterMessage == null) { return false; }

                bool userIsPrompted =
                    this.selectPrinterMessage.Context.ProcedureName != "" || !this.automaticActualPrinting;

                // Reading this property has a side effect: when no prompt is needed it runs
                // Validate at once, writing the choices into the message and possibly saving the
                // configuration. A prompt is needed when a procedure is named or automatic
                // printing is off.
                if (!userIsPrompted) { Validate(); }

                return userIsPrompted;
            }
        }

        public string Document => this.selectPrinterMessage?.Document;

        public List<string> Printers { get => this.installedPrinters; }

        public string PrinterName
        {
            get => this.printerName;
            set
            {
                // On a real change the new printer's default buffer is loaded and the current
                // copies, collation and orientation are written into it, so those choices survive
                // a printer switch; a failure leaves no buffer.
                if (this.printerName != value)
                {
                    try
                    {
                        this.printProperties = this.printersService.GetDefaultPrinterConfiguration(value);
                        this.SetPrintPropertiesFromProperties();
                    }
                    catch { this.printProperties = null; }
                }

                this.SetProperty(ref this.printerName, value);
            }
        }

        public ICommand DefinePrintPropertiesCommand { get; private set; }

        private void DefinePrintProperties()
        {
            byte[] printProperties = this.printProperties;
            // The dialog works on a local copy of the reference, and its result is adopted only
            // when it returns true, so a dismissed dialog leaves the current buffer and bound
            // values as they were.
            if (this.printersService.ShowPrinterConfigurationDialogBox(this.printerName, ref printProperties))
            {
                this.printProperties = printProperties;
                this.GetPropertiesFromPrintProperties();
            }
        }

        private void GetPropertiesFromPrintProperties()
        {
            if (this.printProperties != null)
            {
                // Each of these setters writes its value back into the buffer it was just read
                // from.
                this.Copies = this.printersService.GetCopiesFromDevMode(this.printProperties);
                this.CopiesCollate = this.printersService.GetCopiesCollateFromDevMode(this.printProperties);
                this.Portrait = this.printersService.GetOrientationFromDevMode(this.printProperties);
            }
        }

        private void SetPrintPropertiesFromProperties()
        {
            if (this.printProperties != null)
            {
                this.printersService.SetCopiesToDevMode(this.printProperties, this.Copies);
                this.printersService.SetCopiesCollateToDevMode(this.printProperties, this.CopiesCollate);
                this.printersService.SetOrientationToDevMode(this.printProperties, this.Portrait);
            }
        }

        public bool AutomaticActualPrinting
        {
            get => this.automaticActualPrinting;
            set => this.SetProperty(ref this.automaticActualPrinting, value);
        }

        public Visibility AutomaticActualPrintingVisibility
        {
            // The option is shown only when no procedure is named, the same case in which Validate
            // and Cancel save it.
            get => this.selectPrinterMessage == null ||
                   this.selectPrinterMessage.Context.ProcedureName == ""
                       ? Visibility.Visible
                       : Visibility.Collapsed;
        }

        public string Pages
        {
            get => this.pages;
            set
            {
                this.SetProperty(ref this.pages, value.Trim());
                // After trimming, an empty range selects print-all and any other text selects the
                // page range.
                if (this.pages == string.Empty) { this.printAll = true; }
                else { this.printPages = true; }
            }
        }

        public bool PrintAll
        {
            get => this.printAll;
            set
            {
                // PrintAll and PrintPages are kept opposite, with a notification raised for each.
                this.SetProperty(ref this.printAll, value);
                this.SetProperty(ref this.printPages, !value, nameof(this.PrintPages));
            }
        }

        public bool PrintPages
        {
            get => this.printPages;
            set
            {
                this.SetProperty(ref this.printPages, value);
                this.SetProperty(ref this.printAll, !value, nameof(this.PrintAll));
            }
        }

        public short Copies
        {
            get => this.copies;
            set
            {
                // The buffer is updated and the notification raised on every set, even when the
                // value is unchanged.
                this.copies = value;
                if (this.printProperties != null)
                {
                    this.printersService.SetCopiesToDevMode(this.printProperties, value);
                }
                this.RaisePropertyChanged("Copies");
            }
        }

        public bool CopiesCollate
        {
            get => this.copiesCollate;
            set
            {
                this.copiesCollate = value;
                if (this.printProperties != null)
                {
                    this.printersService.SetCopiesCollateToDevMode(this.printProperties, value);
                }
                this.RaisePropertyChanged("CopiesCollate");
            }
        }

        public bool Portrait
        {
            get => this.portrait;
            set
            {
                this.portrait = value;
                // Portrait and Landscape share one state: setting either sets the other to its
                // opposite and notifies both.
                this.landscape = !value;
                if (this.printProperties != null)
                {
                    this.printersService.SetOrientationToDevMode(this.printProperties, this.portrait);
                }
                this.RaisePropertyChanged("Portrait");
                this.RaisePropertyChanged("Landscape");
            }
        }

        public bool Landscape
        {
            get => this.landscape;
            set
            {
                this.landscape = value;
                this.portrait = !value;
                if (this.printProperties != null)
                {
                    this.printersService.SetOrientationToDevMode(this.printProperties, this.portrait);
                }
                this.RaisePropertyChanged("Landscape");
                this.RaisePropertyChanged("Portrait");
            }
        }

        public ICommand ValidateCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        private void Validate()
        {
            // Transfer the GUI Data to the Message
            this.selectPrinterMessage.PrinterName = this.PrinterName;
            this.selectPrinterMessage.PrintProperties = this.printProperties;
            // With print-all selected the message gets an empty page range, whatever text Pages
            // holds.
            this.selectPrinterMessage.Pages = this.PrintAll ? "" : this.Pages;

            // Save the printer settings if they have been changed
            bool settingsHaveChanged = false;
            // Counts as changed when no default printer is saved, when the printer differs, when a
            // buffer now exists but none was saved, or when both buffers exist and differ in any
            // byte. A saved buffer with a now-null current one does not count by itself.
            if (Global.Configuration.DefaultPrinterName.Trim() == "" ||
                Global.Configuration.DefaultPrinterName != this.PrinterName)
            {
                settingsHaveChanged = true;
            }
            else if (Global.Configuration.DefaultPrintProperties == null && this.printProperties != null)
            {
                settingsHaveChanged = true;
            }
            else if (this.printProperties != null &&
                Global.Configuration.DefaultPrintProperties != null &&
                !this.printProperties.SequenceEqual(Global.Configuration.DefaultPrintProperties))
            {
                settingsHaveChanged = true;
            }
            // The automatic printing choice is compared only when no procedure is named.
            if (this.selectPrinterMessage.Context.ProcedureName == "" &&
                Global.Configuration.AutomaticActualPrinting != this.automaticActualPrinting)
            {
                settingsHaveChanged = true;
            }

            if (settingsHaveChanged)
            {
                // All three defaults are saved together once any of them differs.
                Global.Configuration.DefaultPrinterName = this.PrinterName;
                Global.Configuration.DefaultPrintProperties = this.printProperties;
                Global.Configuration.AutomaticActualPrinting = this.automaticActualPrinting;

                //  Save the application configuration
                Global.Configuration.Save();
            }
        }

        private void Cancel()
        {
            // Clears the printer, buffer and pages in the message; the saved defaults are left
            // alone.
            this.selectPrinterMessage.PrinterName = "";
            this.selectPrinterMessage.PrintProperties = null;
            this.selectPrinterMessage.Pages = "";

            // Save the automatic printing setting if it has been turned off
            if (this.selectPrinterMessage.Context.ProcedureName == "" &&
                Global.Configuration.AutomaticActualPrinting != this.automaticActualPrinting &&
                !this.automaticActualPrinting)
            {
                // Only a switch from on to off is saved on cancel; turning automatic printing on
                // is kept only through Validate.
                Global.Configuration.AutomaticActualPrinting = this.automaticActualPrinting;

                //  Save the application configuration
                Global.Configuration.Save();
            }
        }

        #endregion
    }
}
