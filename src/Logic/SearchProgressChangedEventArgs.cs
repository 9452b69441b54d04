/*
 * Immutable event data carrying a progress percentage; SearchHelper sends 100 when a search
 * completes.
 */
using System;

namespace EjViewer.Logic
{
    public class SearchProgressChangedEventArgs : EventArgs
    {
        private int progressPercentage;
        public int ProgressPercentage
        {
            get { return progressPercentage; }
        }

        public SearchProgressChangedEventArgs(int progressPercentage)
        {
            this.progressPercentage = progressPercentage;
        }
    }
}
