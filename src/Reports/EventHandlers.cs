namespace EjViewer.Reports
{
    #region Reports
    /// <summary>
    /// Notifies that report class is about to change its state.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ReportChangedEventHandler(object sender, ReportChangedEventArgs e);

    /// <summary>
    /// Notifies that there has been a change in report generation progress.
    /// </summary>
    /// <param name="sender">Reference to object raising this event.</param>
    /// <param name="e">Event description.</param>
    public delegate void ReportProgressChangedEventHandler(object sender, ReportProgressChangedEventArgs e);
    #endregion
}
