using System;
using System.Threading.Tasks;
using SyveLix.SDK.Enums;

namespace SyveLix.SDK
{
    public class Poly
    {
        //----------------------------------------------
        public bool bScanWaveEnable;
        public bool ScanRunning;
        public Double StartPoint_nm;
        public Double EndPoint_nm;
        
        /// <summary>
        /// Starting with an empty delegate means the event is never null, so it can be raised
        /// without a null check even when no handler is attached.
        /// </summary>
        public event Action<int> EventPolyUiUpdate = delegate { };
		//-----------------------------------------------

		public int Disconnect()
        {
            // A return value of 0 matches PolyMSG.MSG_NO_ERROR.
            return 0;
        }

        public async Task<int> PolyConnect(string path)
        {
            // Task.Run unwraps the task returned by the async lambda, so awaiting it yields the
            // int result rather than a nested task.
            return await Task.Run(async () =>
            {
               await Task.Delay(0);

                return 0;
            });
        }

        public async Task<int> GetDeviceStatus()
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                int rev = 0;
                return rev;
            });
        }

        public bool GetDeviceEnabled()
        {
            return true;
        }

        public string GetComPortNumber()
        {
            return string.Empty;
        }

        /// <summary>
        /// Model, serial and range are passed by ref. This method leaves them exactly as the caller
        /// supplied them.
        /// </summary>
        public int GetInforData(ref string model, ref string serial, ref string range)
        {
            return 0;
        }

        public async Task<int> SetWavelength(string CW, string FWHM)
		{
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return 0;
            });
		}

        public async Task<int> SetWavelength(double CW, double FWHM)
		{
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return 0;
            });
        }

        public int GetCurrentWavelength(ref string sw, ref string cw, ref string lw, ref string fwhm)
        {
            return 0;
        }

        public async Task<int> GoBlankPosition()
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return 0;
            });
        }

        public int ScanWavelength(double start, double end, int fwhm, double step, double delay, int repeat)
        {
            return 0;
        }

        /// <summary>
        /// This overload takes the same arguments as the one above it, minus repeat.
        /// </summary>
        public int ScanWavelength(double start, double end, int fwhm, double step, double delay)
        {
           return 0;
        }

        public int ScanWavelengthRaman(int wavelength, int start, int end, int bandwidth, int step, double delay, int repeat)
        {
            return 0;
        }

        public int ScanWavelengthRaman(int wavelength, int start, int end, int bandwidth, int step, double delay)
        {
           return 0;
        }


        public async Task<int> DeviceReset()
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return 0;
            });
        }

        /// <summary>
        /// Returns the result code together with a message string. Here the code is 0 and the
        /// string is empty.
        /// </summary>
        public async Task<(int, string)> GetDeviceList()
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                int iResult = 0;
                string strMsg = string.Empty;
                return (iResult, strMsg);
            });
        }

        public int GetCurrentRaman(ref int CenterRaman, ref int BandwidthRaman, ref int StartPoint, ref int EndPoint, ref int BandwidthLeft, ref int BandwidtRight)
        {
            return 0;
        }

        public async Task<int> SetRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return 0;
            });
        }

        public async Task<int> SetAntiRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return 0;
            });
        }

        public string GetStringMsg(int code)
        {
            // Enum.GetName returns null for a code with no PolyMSG member, so the result falls
            // back to an empty string. For example, 3 gives "MSG_SET_WAVE_OK" and 7 gives "".
            return Enum.GetName(typeof(PolyMSG), code) ?? string.Empty;
        }
        
    }
}
