// Stand-in for AppLife Update's CheckForUpdateCompletedEventArgs. The AppLife package is not served
// by any registry here; the stand-in's checks end with no update and no error.
using System;
using System.ComponentModel;

namespace Kjs.AppLife.Update.Controller
{
    /// <summary>
    /// The end of an update check: Error holds what made it fail, if anything.
    /// </summary>
    public class CheckForUpdateCompletedEventArgs : AsyncCompletedEventArgs
    {
        public CheckForUpdateCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }
}
