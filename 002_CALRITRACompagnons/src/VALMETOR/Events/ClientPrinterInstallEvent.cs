/*
 * Prism pub/sub event that carries progress reports of a client printer installation. The payload
 * holds a title, comments, a percentage and verbose and error flags.
 */
using Prism.Events;

namespace CALRITRA.Compagnons.VALMETOR.Events
{
    public class ClientPrinterInstallEvent : PubSubEvent<ClientPrinterInstallProgress>
    {
    }

    public class ClientPrinterInstallProgress
    {
        public ClientPrinterInstallProgress()
        {
            Title = "";
            Comments = "";
            Percent = 0;
            Verbose = false;
            Error = false;
        }

        /// <summary>
        /// Both constructors leave Error false; set it after construction to report a failure.
        /// </summary>
        public ClientPrinterInstallProgress(string title, string comments, int percent, bool verbose)
        {
            Title = title;
            Comments = comments;
            Percent = percent;
            Verbose = verbose;
            Error = false;
        }

        public string Title { get; set; }
        public string Comments { get; set; }
        public int Percent { get; set; }
        public bool Verbose { get; set; }
        public bool Error { get; set; }
    }
}
