// Stand-in for the vendor's monochromator driver that SyveLix.SDK's Poly wraps (m_iPoly).
// The real driver can't be had; this one keeps its own state: the device file it was opened
// with and the serial port it is on.
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;

namespace SyveLix.SDK
{
    internal class PolyDriver
    {
        private string deviceName = string.Empty;
        private string portName = string.Empty;
        private readonly Dictionary<int, int> values = new Dictionary<int, int>();

        public bool Poly_Init(string path)
        {
            if (!File.Exists(path))
                return false;

            deviceName = Path.GetFileName(path);
            portName = SerialPort.GetPortNames().FirstOrDefault() ?? string.Empty;
            return true;
        }

        public bool Poly_Close()
        {
            bool wasOpen = deviceName != string.Empty;
            deviceName = string.Empty;
            portName = string.Empty;
            return wasOpen;
        }

        public int Poly_GetStatus()
        {
            return deviceName != string.Empty ? 6 : -9;
        }

        public string Poly_GetDeviceName()
        {
            return deviceName;
        }

        public string Poly_GetComPortNumber()
        {
            return portName;
        }

        public bool Poly_SetValue(int index, int value)
        {
            values[index] = value;
            return deviceName != string.Empty;
        }

        public bool Poly_SetValueCenterWavelength(int index, int value)
        {
            return Poly_SetValue(index, value);
        }

        public bool Poly_SetValueFWHM(int index, int value)
        {
            return Poly_SetValue(index, value);
        }
    }
}
