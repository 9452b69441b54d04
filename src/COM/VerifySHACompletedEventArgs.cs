using System;
using System.ComponentModel;

namespace EjViewer.COM
{
    /// <summary>
    /// Carries the byte result of an asynchronous SHA verification, using the standard
    /// AsyncCompletedEventArgs error and cancellation handling.
    /// </summary>
    public class VerifySHACompletedEventArgs : AsyncCompletedEventArgs
    {
        private byte response;

        public byte Response
        {
            // Reading this property rethrows the stored error, or throws if the operation was
            // cancelled, so check Error and Cancelled first.
            get
            {
                // Raise an exception if the operation failed or 
                // was canceled.
                RaiseExceptionIfNecessary();

                // If the operation was successful, return the 
                // property value.
                return this.response;
            }
        }

        public VerifySHACompletedEventArgs(byte response,
            Exception error, bool cancelled, Object userState)
            : base (error, cancelled, userState)
        {
            this.response = response;
        }
    }
}
