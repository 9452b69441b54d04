/*
 * Binds native SHA-1 routines from EjTools.dll and defines the context struct they read and update
 * by reference, following the usual init, update, final sequence.
 */
using System.Runtime.InteropServices;

namespace EjViewer.SHA
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SHA1Context
    {
        /// <summary>
        /// A SHA-1 digest is 20 bytes, so this constant sizes the digest array given to
        /// sec_sha1_final.
        /// </summary>
        public const int HashLength = 20;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public int[] total;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public int[] state;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public char[] buffer;
    };

    public static class SHA
    {
        #region Internal

        [DllImport("EjTools.dll")]
        public static extern void sec_sha1_init(ref SHA1Context ctx);

        [DllImport("EjTools.dll")]
        public static extern void sec_sha1_update(ref SHA1Context ctx, byte[] input, int length);

        [DllImport("EjTools.dll")]
        public static extern void sec_sha1_final(ref SHA1Context ctx, byte[] digest);
        #endregion

    }
}
