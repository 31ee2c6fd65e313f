/*
 * Presents a print-processing exception message to the user and reports which document it
 * concerns. The Message setter accepts only an exception message, rejecting null and every other
 * type. It then sets the message's Result to Abort, which stays the outcome unless something else
 * changes it later.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using Localized = CALRITRA.Compagnons.VALMETOR.Localization;

using Prism.Mvvm;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    [Export("PrintProcessingExceptionMessage", typeof(IPrintProcessingMessageViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ExceptionViewModel : BindableBase, IPrintProcessingMessageViewModel
    {
        #region Fields

        private PrintProcessingExceptionMessage exceptionMessage;

        #endregion

        #region Constructors

        public ExceptionViewModel()
        {
        }

        #endregion

        #region Properties

        public IPrintProcessingMessage Message
        {
            get => this.exceptionMessage;
            set
            {
                if (value == null)
                { throw new ArgumentNullException(nameof(value), Localized.Messages.ArgumentException_IsNull); }
                if (!(value is PrintProcessingExceptionMessage))
                { throw new ArgumentException(Localized.Messages.ArgumentException_InvalidType, nameof(value)); }

                this.exceptionMessage = value as PrintProcessingExceptionMessage;
                this.exceptionMessage.Result = PrintProcessingExceptionMessage.ExceptionResult.Abort;
            }
        }

        /// <summary>
        /// Constant true, so an exception message is never handled without being shown.
        /// </summary>
        public bool UserIsPrompted { get => true; }

        public string Document
        {
            get
            {
                if (this.exceptionMessage == null) { return null; }
                // Falls back to the resource name only when the printing name is the empty string:
                // a PrintingName of "" with resource name R gives R.
                return this.exceptionMessage.Context.PrintingName != ""
                    ? this.exceptionMessage.Context.PrintingName
                    : this.exceptionMessage.Context.PrintingResourceName;
            }
        }

        #endregion
    }
}
