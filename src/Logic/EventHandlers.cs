namespace EjViewer.Logic
{
    #region Search handlers
    /// <summary>
    /// Notifies that there has been a change in search state.
    /// </summary>
    /// <param name="sender">Reference to object raising this event.</param>
    /// <param name="e">Event description.</param>
    public delegate void SearchProgressChangedEventHandler(object sender, SearchProgressChangedEventArgs e);

    /// <summary>
    /// Notifies that there has been a change in search state.
    /// </summary>
    /// <param name="sender">Reference to object raising this event.</param>
    /// <param name="e">Event description.</param>
    public delegate void SearchChangedEventHandler(object sender, SearchChangedEventArgs e);
    #endregion
}
