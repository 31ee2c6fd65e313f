/*
 * Lets the user pick a time window and search text, asks the logging service for matching events
 * and shows them highest Id first. QueryEvents shows a progress dialog and runs the query with the
 * From, To and search fields. It then hands the result to EventsViewSource on the scheduler
 * captured at its start. The service receives this instance with each query, and DisposeCommand
 * passes the same instance to ReleaseQuery.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;

using CALRITRA.Compagnons.Framework;
using CALRITRA.Compagnons.VALMETOR.Interfaces;
using CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog;
using Localized = CALRITRA.Compagnons.VALMETOR.Localization;

using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Prism.Commands;

namespace CALRITRA.Compagnons.VALMETOR.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ApplicationLogViewModel : ClientModel
    {
        #region Fields

        private readonly ILoggingService loggingService;

        private MetroDialogSettings dialogSettings;

        /// <summary>
        /// The default window runs from midnight today to one hour after the view model is built,
        /// so the whole current day up to now is covered.
        /// </summary>
        private DateTime eventsFrom = DateTime.Today;
        private DateTime eventsTo = DateTime.Now.AddHours(1);

        private string searchText = "";

        #endregion

        #region Constructors

        [ImportingConstructor]
        public ApplicationLogViewModel(ILoggingService loggingService)
        {
            this.loggingService = loggingService;

            this.QueryEventsCommand = new DelegateCommand<MetroWindow>(this.QueryEvents);
            this.DisposeCommand = new DelegateCommand(this.Dispose);

            this.EventsViewSource = new CollectionViewSource();

            this.dialogSettings = new MetroDialogSettings()
            {
                AnimateShow = Global.AnimateDialogs,
                AnimateHide = Global.AnimateDialogs
            };
        }

        #endregion

        #region Properties

        public DateTime EventsFrom
        {
            get => this.eventsFrom;
            set
            {
                this.SetProperty(ref this.eventsFrom, value);
                this.RaisePropertyChanged("EventsFromTime");
            }
        }

        public DateTime EventsFromTime
        {
            get => this.EventsFrom;
            // Keeps the date of EventsFrom and replaces only its time of day: a From of day D at
            // 08:00 set from a picker value of 14:30 becomes day D at 14:30. Going through
            // EventsFrom raises the notification for both properties.
            set => this.EventsFrom = this.EventsFrom.Date.Add(value.TimeOfDay);
        }

        public DateTime EventsTo
        {
            get => this.eventsTo;
            set
            {
                // A value equal to EventsFrom is dropped with no change notification, so To cannot
                // be made equal to From through this setter.
                if (value != this.EventsFrom) { this.SetProperty(ref this.eventsTo, value); this.RaisePropertyChanged("EventsToTime"); }
            }
        }

        public DateTime EventsToTime
        {
            get => this.EventsTo;
            // Same date-keeping rule as EventsFromTime, and the result still passes through the
            // EventsFrom check in EventsTo.
            set => this.EventsTo = this.EventsTo.Date.Add(value.TimeOfDay);
        }

        public string SearchText
        {
            get => this.searchText;
            set => this.SetProperty(ref this.searchText, value);
        }

        public CollectionViewSource EventsViewSource { get; set; }

        public ICommand QueryEventsCommand { get; private set; }

        public ICommand DisposeCommand { get; private set; }

        #endregion

        #region Methods

        private async void QueryEvents(MetroWindow window)
        {
            // Captured before the first await because ConfigureAwait(false) lets the rest of the
            // method run on another thread, while the view source must be updated on the context
            // the command was invoked from.
            TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            ProgressDialogController controller =
                await DialogManager.ShowProgressAsync(window,
                                                      Localized.Messages.Progress_PleaseWait,
                                                      Localized.ApplicationLogView.Progress_QueryingEvents,
                                                      false,
                                                      this.dialogSettings)
                                   .ConfigureAwait(false);

            // Query the events
            ObservableCollection<Event> events =
                this.loggingService.QueryEvents(this, this.eventsFrom, this.eventsTo, this.searchText);

            // Assign the events collection to the CollectionViewSource
            Task task = new Task(() =>
             {
                 // The source is replaced as a whole on each query, and the sort list is cleared
                 // before adding so repeated queries do not stack duplicate sort descriptions.
                 this.EventsViewSource.Source = events;
                 this.EventsViewSource.SortDescriptions.Clear();
                 this.EventsViewSource.SortDescriptions.Add(new SortDescription("Id", ListSortDirection.Descending));
             });
            task.Start(scheduler);

            await controller.CloseAsync();
        }

        private void Dispose()
        {
            this.loggingService.ReleaseQuery(this);
        }

        #endregion
    }
}
