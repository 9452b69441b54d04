/*
 * Immutable event data carrying one status message for the SearchChanged event.
 */
using System;

namespace EjViewer.Logic
{
    public class SearchChangedEventArgs : EventArgs
    {
        private string message;
        public string Message
        {
            get { return message; }
        }

        public SearchChangedEventArgs(string message)
        {
            this.message = message;
        }
    }
}
