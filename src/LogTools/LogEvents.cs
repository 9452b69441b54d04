namespace EjViewer.LogTools
{
    /// <summary>
    /// Supported log types.
    /// </summary>
    public enum LogType
    {
        Info = 0,
        Warning,
        Error,
        Log
    }

    /// <summary>
    /// Supported log areas.
    /// </summary>
    public enum LogArea
    {
        /// <summary>
        /// Values are implicit: File 0, COM 1, Verify 2.
        /// </summary>
        File,
        COM,
        Verify,
    }

    /// <summary>
    /// Supported log targets.
    /// </summary>
    public enum LogTarget
    {
        /// <summary>
        /// Default is 0, the value of an uninitialised LogTarget.
        /// </summary>
        Default = 0,
        COM   
    }
}
