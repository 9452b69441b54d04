namespace EjViewer.Data
{
    /// <summary>
    /// Garms authenticity flags.
    /// </summary>
    public enum VerifiedStatus
    {
        /// <summary>
        /// Garm MATCHES calculated data's SHA-1 hash.
        /// </summary>
        Valid = 0,
        /// <summary>
        /// Garm DOES NOT MATCH calculated data's SHA-1 hash, which means garm has been FORGED.
        /// </summary>
        Invalid,
        /// <summary>
        /// Garm has not yet been verified, or garm type cannot be verified without the device.
        /// </summary>
        Unknown
    }
}
