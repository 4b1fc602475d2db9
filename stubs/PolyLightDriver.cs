// Stand-in for the vendor's halogen light driver that SyveLix.SDK's Poly wraps (m_iPolyLight,
// DeviceType "0002"). The real driver can't be had; this one keeps the port it was opened on.
using System.IO.Ports;
using System.Linq;

namespace SyveLix.SDK
{
    internal class PolyLightDriver
    {
        private string portName = string.Empty;

        public bool PolyLight_Init(string port)
        {
            if (!SerialPort.GetPortNames().Contains(port))
                return false;

            portName = port;
            return true;
        }

        public int PolyLight_GetStatus()
        {
            return portName != string.Empty ? 6 : -9;
        }

        public bool PolyLight_GetDeviceName()
        {
            return portName != string.Empty;
        }

        public string PolyLight_GetComPortNumber()
        {
            return portName;
        }
    }
}
