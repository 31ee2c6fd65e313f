/*
 * Service that records print processing messages per user and takes a retention period in days. It
 * answers event queries by time range and text, and each query is released later with the same
 * client object.
 */
using System;
using System.Collections.ObjectModel;

using CALRITRA.Compagnons.VALMETOR.Events;
using CALRITRA.Compagnons.VALMETOR.Models.ApplicationLog;

namespace CALRITRA.Compagnons.VALMETOR.Interfaces
{
    public interface ILoggingService
    {
        void SetServiceParameters(int retentionStrategyDays);
        void Log(string user, IPrintProcessingMessage message);
        ObservableCollection<Event> QueryEvents(object client, DateTime timeFrom, DateTime timeTo, string text);
        void ReleaseQuery(object client);
    }
}
