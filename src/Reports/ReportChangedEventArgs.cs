/*
 * Event argument types that carry either a report's progress percentage or a text message to
 * handlers. Each value is set only through the constructor and is read-only afterwards.
 */
using System;
namespace EjViewer.Reports
{
    public class ReportProgressChangedEventArgs : EventArgs
    {
        private int progressPercentage;

        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }

        public ReportProgressChangedEventArgs(int progressPercentage)
        {
            // The value is stored without any range check.
            this.progressPercentage = progressPercentage;
        }
    }

    public class ReportChangedEventArgs : EventArgs
    {
        private string message;

        public string Message
        {
            get { return message; }
        }

        public ReportChangedEventArgs(string message)
        {
            this.message = message;
        }
    }
}
