/*
 * Holds a device's number, model string, version byte and letter byte, set once by the constructor
 * and then exposed only through read-only properties.
 */
using System;

namespace EjViewer.COM
{
    public class DeviceInfo
    {
        private int device;
        private string model;
        private byte version, letter;

        public int Device
        {
            get { return device; }
        }
        public string Model
        {
            get { return model; }
        }
        public byte Version
        {
            get { return version; }
        }
        public byte Letter
        {
            get { return letter; }
        }
        /// <summary>
        /// No argument is checked, so a null model is stored and returned as given.
        /// </summary>
        public DeviceInfo(int device, string model, byte version, byte letter)
        {
            this.device = device;
            this.model = model;
            this.version = version;
            this.letter = letter;
        }
    }
}
