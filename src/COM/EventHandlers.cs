using System;

namespace EjViewer.COM
{
    /// <summary>
    /// ComModule status changed event handler.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Event data.</param>
    public delegate void COMModuleStatusChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// VerifyDaySHA message event handler.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Data.</param>
    public delegate void VerifyDaySHACompletedEventHandler(object sender, VerifySHACompletedEventArgs e);

    /// <summary>
    /// VerifySHA message event handler.
    /// </summary>
    /// <param name="sender">Sender object.</param>
    /// <param name="e">Data.</param>
    public delegate void VerifySHACompletedEventHandler(object sender, VerifySHACompletedEventArgs e);
}
