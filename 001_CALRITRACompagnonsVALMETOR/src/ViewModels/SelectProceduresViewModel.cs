/*
 * Lets the user choose which procedures from a select-procedures message are targeted, with
 * commands to check or clear them all. Setting Message wraps the message's procedure entries in a
 * new CollectionViewSource for the grid. The check commands change the Targeted flag through the
 * message's list and refresh that view, and Cancel clears every flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using Localized = CALRITRA.Compagnons.VALMETOR.Localization;

using Prism.Commands;
using Prism.Mvvm;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    [Export("PrintProcessingSelectProceduresMessage", typeof(IPrintProcessingMessageViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class SelectProceduresViewModel : BindableBase, IPrintProcessingMessageViewModel
    {
        #region Fields

        private PrintProcessingSelectProceduresMessage selectProceduresMessage;

        private bool checkUncheckAll;

        private CollectionViewSource procedures;

        #endregion

        public SelectProceduresViewModel()
        {
            this.checkUncheckAll = false;

            // Initialize Commands
            this.CheckAllCommand = new DelegateCommand<DataGrid>(CheckAll);
            this.UncheckAllCommand = new DelegateCommand<DataGrid>(UncheckAll);
            this.CancelCommand = new DelegateCommand(Cancel);
        }

        #region Properties

        public IPrintProcessingMessage Message
        {
            get => this.selectProceduresMessage;
            set
            {
                if (value == null)
                { throw new ArgumentNullException(nameof(value), Localized.Messages.ArgumentException_IsNull); }
                if (!(value is PrintProcessingSelectProceduresMessage))
                { throw new ArgumentException(Localized.Messages.ArgumentException_InvalidType, nameof(value)); }

                this.selectProceduresMessage = value as PrintProcessingSelectProceduresMessage;

                this.procedures = new CollectionViewSource();
                // A fresh view source is built for each message, holding an ObservableCollection
                // filled from the message's list, so the object returned by Procedures changes
                // with every assignment.
                this.procedures.Source =
                    new ObservableCollection<PrintProcessingSelectProceduresMessage.TargetProcedure>(
                        this.selectProceduresMessage.Procedures);
            }
        }

        /// <summary>
        /// Constant true, so the procedure list is always shown.
        /// </summary>
        public bool UserIsPrompted { get => true; }

        public string Document
        {
            get
            {
                if (this.selectProceduresMessage == null) { return null; }
                // Falls back to the resource name when the printing name is the empty string.
                return this.selectProceduresMessage.Context.PrintingName != ""
                    ? this.selectProceduresMessage.Context.PrintingName
                    : this.selectProceduresMessage.Context.PrintingResourceName;
            }
        }

        public CollectionViewSource Procedures { get => this.procedures; }

        public bool CheckUncheckAll
        {
            get => this.checkUncheckAll;
            set => this.SetProperty(ref this.checkUncheckAll, value);
        }

        public ICommand CheckAllCommand { get; private set; }
        private void CheckAll(DataGrid dataGrid)
        {
            // Commits any row still being edited first, so a pending checkbox edit is not applied
            // after the bulk change and cannot overwrite it.
            dataGrid.CommitEdit(DataGridEditingUnit.Row, true);

            this.selectProceduresMessage.Procedures.ForEach(tp => tp.Targeted = true);
            // The flags change through the message's list rather than through the view, so the
            // view is refreshed to show them.
            this.procedures.View.Refresh();
        }

        public ICommand UncheckAllCommand { get; private set; }
        private void UncheckAll(DataGrid dataGrid)
        {
            dataGrid.CommitEdit(DataGridEditingUnit.Row, true);

            this.selectProceduresMessage.Procedures.ForEach(tp => tp.Targeted = false);
            // Same commit-then-refresh order as CheckAll, with every flag cleared.
            this.procedures.View.Refresh();
        }

        public ICommand CancelCommand { get; private set; }

        private void Cancel()
        {
            // Clears every flag without refreshing the view.
            this.selectProceduresMessage.Procedures.ForEach(tp => tp.Targeted = false);
        }

        #endregion
    }
}
