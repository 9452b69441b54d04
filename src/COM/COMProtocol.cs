/*
 * Holds the fixed byte values and lookup tables for a serial device protocol. The stx, etx and ack
 * constants are the framing and acknowledgement bytes. The models map turns a single model byte
 * into a display name. The Response map turns a reply byte into a message text, mostly drawn from
 * Texts. Several model bytes share one name, for example 0x8F and 0x9A, so a name cannot be mapped
 * back to a single byte.
 */
using System.Collections.Generic;
using EjViewer.Text;

namespace EjViewer.COM
{
    /// <summary>
    /// Both dictionaries are filled by collection initializers that call Add. A repeated key
    /// therefore throws during static initialization and leaves every member of this class
    /// unusable.
    /// </summary>
    internal static class COMProtocol
    {
        public const string UNKNOWN_DEVICE = "Nieznane urządzenie";

        /// <summary>
        /// These hold the same values as TelnelixSTXProtocol.STX and ETX and ResponseCodes.ACK. As
        /// plain byte constants they compare with received bytes without the casts the enum members
        /// would need.
        /// </summary>
        public const byte stx = 0x02;
        public const byte etx = 0x03;
        public const byte ack = 0x06;

        /// <summary>
        /// Model could be determined from its Unique Number.
        /// </summary>
        public static Dictionary<byte, string> models = new Dictionary<byte, string>() {
            { 0x89, "Alfa Max E 8191 PLU" },
            { 0x8A, "Alfa Max E 16383 PLU" },
            { 0x8B, "Mini E" },
            { 0x8C, "Delta Max E 20479 PLU" },
            { 0x8D, "Delta Max E 40959 PLU" },
            { 0x8E, "Delta Max E 61439 PLU" },
            { 0x80, "Mera E" },
            { 0x81, "Mera EFV" },
            { 0x82, "Mera F E" },
            { 0x8F, "Jota E 4095 PLU" },
            { 0x91, "Jota E 6143 PLU" },
            { 0x9A, "Jota E 4095 PLU" },
            { 0x9B, "Jota E 6143 PLU" },
            { 0xA4, "Jota E 12287 PLU" }, 
            { 0xA5, "Jota E 20479 PLU" },
            { 0x95, "TELNELIX D10" }, 
            { 0x96, "TELNELIX ZETA" },
            { 0xA6, "Delta Max E 20479 PLU" },
            { 0xA7, "Delta Max E 40959 PLU" },
            { 0xA8, "Delta Max E 61439 PLU" },
            { 0xAB, "Mini E" },
            { 0xFF, "DF-5E" }
        }
            ;

        /// <summary>
        /// TelnelixRS232 response.
        /// </summary>
        public static Dictionary<byte, string> Response = new Dictionary<byte, string>() 
        {
            { 0x00, Texts.TEXT_PODPIS_POPRAWNY },
            { 0x01, Texts.TEXT_SKASOWANY_CMOS },
            { 0x02, Texts.TEXT_COM_PRZEKROCZENIE_CZASU },
            { 0x06, "ACK" },
            { 0x6C, Texts.TEXT_PARAMETR_N_POZA_ZAKRESEM },
            { 0x72, Texts.TEXT_ROZKAZ_NIE_MOGL_BYC_WYKONANY },
            { 0x87, Texts.TEXT_PODPIS_NIEPOPRAWNY },
            { 0x99, Texts.TEXT_BLAD_CRC },
            { 0xA0, Texts.TEXT_BLEDNA_POSTAC_ODP }
        }
            /// <summary>
            /// The keys match the ResponseCodes values except NAK (0x15), which has no entry here.
            /// </summary>
            ;
    }
}
