using System;
using System.IO.Ports;
using System.Threading.Tasks;

using SyveLix.SDK.Enums;

// 테스트 중
using SyveLix.SDK.Crypts;


namespace SyveLix.SDK
{
    public partial class Poly
    {
        // Event 지정
        public event Action<int> EventPolyUiUpdate;

        public bool bScanWaveEnable;
        public bool ScanRunning;

        public double StartPoint_nm;
        public double EndPoint_nm;

        // Vendor driver of the monochromator and of the halogen light
        private PolyDriver m_iPoly = new PolyDriver();
        private PolyLightDriver m_iPolyLight = new PolyLightDriver();

        // virtual Open
        private bool m_bDummyPoly;

        /// <summary>
        ///  연결 해제
        /// </summary>
        /// <returns></returns>
        public int Disconnect()
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            // Monochromator Device Close
            if (m_iPoly.Poly_Close())
            {
                retVal = (int)PolyMSG.MSG_DEVICE_CLOSE_PORT;
                
            }

            // virtual Open
            if (m_bDummyPoly)
            {
                retVal = (int)PolyMSG.MSG_DEVICE_CLOSE_PORT;
            }

            return retVal;
        }

        /// <summary>
        ///  연결시도
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public async Task<int> PolyConnect(string path)
        {

            int retVal = (int)PolyMSG.MSG_NO_ERROR;
            string DeviceType = "0001"; // '0001': SyveLix  '0002': QUASADEX-Halogen

            // check current port
            string _portNumber = GetComPortNumber();
            if (_portNumber != String.Empty)
            {
                Disconnect();
            }

            // locate polystarlight with file.
            string _deviceFile = path;

            Console.WriteLine($"MSG_DEVICE_SEARCHING : {_deviceFile}\r\n");

            bool bRes = false;

            // with rs232 check.... thread...
            if (await Task.Run(() =>
            {
                int tout = 1000;
                while (tout-- > 0)
                {
                    {
                        // Device Model Check 
                        if (DeviceType != String.Empty)
                        {
                            retVal = (int)PolyMSG.MSG_DEVICE_INIT;

                            // '0001': SyveLix  '0002': QUASADEX-Halogen
                            if (DeviceType == "0001")
                            {
                                bRes = m_iPoly.Poly_Init(_deviceFile);

                                // Monochromator 연결 성공.....
                                if (bRes == true)
                                {
                                    retVal = (int)PolyMSG.MSG_CONNCTION_OK;
                                    return retVal;
                                }
                                else
                                {
                                    // error port
                                    retVal = (int)PolyMSG.ERR_DEVICE_ERROR_SERIAL_NO;
                                }
                            }
                            else if (DeviceType == "0002")
                            {
                                if (m_iPolyLight.PolyLight_Init(_portNumber))
                                {
                                    retVal = (int)PolyMSG.MSG_CONNCTION_OK;
                                    return retVal;
                                }
                                else
                                {
                                    // error port
                                    retVal = (int)PolyMSG.ERR_DEVICE_ERROR_SERIAL_NO;
                                }
                            }
                            else
                            {
                                retVal = (int)PolyMSG.ERR_DEVICE_ERROR_SERIAL_NO;
                            }
                        }
                    }
                }

                return retVal;

            }).ContinueWith(task =>
            {
                if (_portNumber == String.Empty)
                {
                    Console.WriteLine($"PolyConnect no comport: {retVal}");
                }

                return retVal;
            }).ConfigureAwait(false) < 0)
            {
                retVal = (int)PolyMSG.MSG_NO_ERROR;
            }

            return retVal;
        }

        /// <summary>
        ///  Device 상태 요청
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetDeviceStatus()
        {
            int retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (await Task.Run(() =>
            {
                int tout = 500;

                while (tout-- > 0)
                {
                    string DeviceType = "0001"; // '0001': SyveLix  '0002': QUASADEX-Halogen
                    bool bRes = GetDeviceEnabled();

                    // device disconnect
                    if (!bRes)
                    {
                        retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
                        break;
                    }

                    int mState;

                    // '0001': SyveLix  '0002': QUASADEX-Halogen
                    if (DeviceType == "0001")
                    {
                        mState = m_iPoly.Poly_GetStatus();
                    }
                    else
                    {
                        mState = m_iPolyLight.PolyLight_GetStatus();
                    }

                    // error..
                    if (mState < 0)
                    {
                        retVal = mState;
                        break;
                    }

                    if (bScanWaveEnable)
                    {
                        // while Scanning, Speed Is...
                        if (mState == (int)PolyMSG.MSG_DEVICE_BUSY)
                        {
                            retVal = mState;
                            break;
                        }
                        else if (mState == (int)PolyMSG.MSG_DEVICE_READY)
                        {
                            bScanWaveEnable = false;
                            retVal = mState;
                            break;
                        }
                    }
                    else
                    {
                        // while Scanning, Speed Is...
                        if (mState == (int)PolyMSG.MSG_DEVICE_BUSY)
                        {
                            retVal = mState;
                            break;
                        }
                        else if (mState == (int)PolyMSG.MSG_DEVICE_READY)
                        {
                            retVal = mState;
                            break;
                        }
                    }
                }

                return retVal;

            }).ConfigureAwait(false) < 0)
            {
                retVal = (int)PolyMSG.ERR_COMM_ERROR;
            }


            if (ScanRunning == true)
            {
                retVal = (int)PolyMSG.ERR_COMM_ERROR;
            }

            return retVal;
        }

        /// <summary>
        ///  연결 상태 체크
        /// </summary>
        /// <returns></returns>
        public bool GetDeviceEnabled()
        {
            bool bRes = false;

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            string DeviceType = "0001";

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            if (DeviceType == "0001")
            {
                // Current Device Name...
                string strDeviceName = m_iPoly.Poly_GetDeviceName();
                if (strDeviceName != String.Empty)
                {
                    bRes = true;
                }
            }
            else
            {
                if (m_iPolyLight.PolyLight_GetDeviceName())
                {
                    bRes = true;
                }
            }

            return bRes;
        }

        /// <summary>
        ///  Get Port Name
        /// </summary>
        /// <returns></returns>
        public string GetComPortNumber()
        {
            // get current port
            string _portNumber = String.Empty;

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            string DeviceType = "0001";

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            if (DeviceType == "0001")
            {
                // Device Poly
                _portNumber = m_iPoly.Poly_GetComPortNumber();
                if (_portNumber != String.Empty)
                {
                    _portNumber = m_iPoly.Poly_GetComPortNumber();
                }
            }
            else
            {
                // Device PolyLight
                _portNumber = m_iPolyLight.PolyLight_GetComPortNumber();
                if (_portNumber != String.Empty)
                {
                    _portNumber = m_iPolyLight.PolyLight_GetComPortNumber();
                }
            }

            return _portNumber;
        }

        /// <summary>
        ///  Device Info 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="serial"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        public int GetInforData(ref string model, ref string serial, ref string range)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            return retVal;
        }

        /// <summary>
        ///  Wavelength Setting
        /// </summary>
        /// <param name="CW"></param>
        /// <param name="FWHM"></param>
        /// <returns></returns>
        public async Task<int> SetWavelength(string CW, string FWHM)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            string DeviceType = "0001";

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            if (DeviceType == "0001")
            {
                if (await Task.Run(() =>
                {
                    string deviceName = m_iPoly.Poly_GetDeviceName();
                    if (deviceName != String.Empty)
                    {
                        // center
                        int center = int.Parse(CW);

                        // FWHM
                        int iFWHM = int.Parse(FWHM);
                        if (m_iPoly.Poly_SetValue(0, center))
                        {
                            // FWHM 설정
                            if (m_iPoly.Poly_SetValue(1, iFWHM))
                            {
                                retVal = (int)PolyMSG.MSG_SET_WAVE_OK;
                            }
                            else
                            {
                                retVal = (int)PolyMSG.ERR_SET_WAVE_ERROR;
                            }
                        }
                        else
                        {
                            retVal = (int)PolyMSG.ERR_SET_WAVE_ERROR;
                        }
                    }
                    else
                    {
                        retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
                    }

                    return retVal;

                }).ConfigureAwait(false) < 0)
                {
                    retVal = (int)PolyMSG.ERR_COMM_ERROR;
                }
            }
            else
            {
                retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
            }


            return retVal;
        }

        /// <summary>
        ///  Wavelength Setting
        /// </summary>
        /// <param name="CW"></param>
        /// <param name="FWHM"></param>
        /// <returns></returns>
        public async Task<int> SetWavelength(double CW, double FWHM)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            string DeviceType = "0001";            

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            if (DeviceType == "0001")
            {
                if (await Task.Run(() =>
                {
                    string deviceName = m_iPoly.Poly_GetDeviceName();
                    if (deviceName != String.Empty)
                    {
                        int cw = (int)(CW * 10.0);
                        if (m_iPoly.Poly_SetValueCenterWavelength(0, cw))
                        {
                            // FWHM set
                            int fwhm = (int)(FWHM * 10.0);
                            if (m_iPoly.Poly_SetValueFWHM(1, fwhm))
                            {
                                retVal = (int)PolyMSG.MSG_SET_WAVE_OK;
                            }
                            else
                            {
                                // FWHM set err
                                retVal = (int)PolyMSG.ERR_SET_WAVE_ERROR;
                            }
                        }
                        else
                        {
                            // CW FWHM
                            retVal = (int)PolyMSG.ERR_SET_WAVE_ERROR;
                        }
                    }
                    else
                    {
                        // Device Connect not Ok
                        retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
                    }

                    return retVal;

                }).ConfigureAwait(false) < 0)
                {
                    retVal = (int)PolyMSG.ERR_COMM_ERROR;
                }
            }
            else
            {
                // Device type err
                retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
            }

            return retVal;
        }

        /// <summary>
        ///  현재 값을 ui 에 출력 !ui
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="cw"></param>
        /// <param name="lw"></param>
        /// <param name="fwhm"></param>
        /// <returns></returns>
        public int GetCurrentWavelength(ref string sw, ref string cw, ref string lw, ref string fwhm)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            SerialPort _comPort = new SerialPort();
            _comPort.RtsEnable = false;
            _comPort.NewLine = "\n";
            _comPort.BaudRate = 38400;
            _comPort.DataBits = 8;
            _comPort.StopBits = StopBits.One;
            _comPort.Parity = Parity.None;
            _comPort.WriteTimeout = 1000;
            _comPort.ReadTimeout = 1000;

            // Not connected: no port name, so the port stays closed and no wave is found below
            string _portNumber = GetComPortNumber();
            if (_portNumber != String.Empty && _comPort.IsOpen == false)
            {
                _comPort.PortName = _portNumber;
                _comPort.Open();
            }

            if (_comPort.IsOpen)
            {
                _comPort.DiscardInBuffer();
                _comPort.Write("*Z\r");
                string reply = string.Empty;
                try
                {
                    reply = _comPort.ReadTo("\r");
                }
                catch (TimeoutException)
                {
                    // no answer within the read timeout: no wave, and the port is still closed below
                }
                if (reply != string.Empty)
                {
                    try
                    {
                        string fields = reply.Substring(5, 10);
                        sw = fields;
                        cw = fields.Substring(3, 5);
                        lw = fields.Substring(0, 3);
                        UInt32 fwhmHigh = UInt32.Parse(fields.Substring(8, 1), System.Globalization.NumberStyles.HexNumber);
                        UInt32 fwhmLow = UInt32.Parse(fields.Substring(9, 1), System.Globalization.NumberStyles.HexNumber);
                        sw += ",  CW: " + float.Parse(cw) / 10;
                        sw += " , LWHM: " + float.Parse(lw) / 10;
                        sw += " , FWHM: " + (float)(((fwhmHigh << 4) + fwhmLow) / 10.0);
                        Console.WriteLine(sw);
                        retVal = (int)PolyMSG.MSG_NO_ERROR;
                    }
                    catch (Exception)
                    {
                        retVal = (int)PolyMSG.ERR_NOT_FOUND_WAVE;
                    }
                }
                else
                {
                    retVal = (int)PolyMSG.ERR_NOT_FOUND_WAVE;
                }
            }
            else
            {
                retVal = (int)PolyMSG.ERR_NOT_FOUND_WAVE;
            }

            _comPort.Close();
            _comPort.Dispose();

            return retVal;
        }

        /// <summary>
        ///  blank position 
        /// </summary>
        /// <returns></returns>
        public async Task<int> GoBlankPosition()
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            return retVal;
        }

        /// <summary>
        /// PolyScan Wavelength
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="fwhm"></param>
        /// <param name="step"></param>
        /// <param name="delay"></param>
        /// <param name="repeat"></param>
        /// <returns></returns>
        public int ScanWavelength(double start, double end, int fwhm, double step, double delay, int repeat)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            return retVal;
        }

        /// <summary>
        /// Poly Scan Wavelength
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="fwhm"></param>
        /// <param name="step"></param>
        /// <param name="delay"></param>
        /// <returns></returns>
        public int ScanWavelength(double start, double end, int fwhm, double step, double delay)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            return retVal;
        }

        /// <summary>
        ///  Scan de 옛날 기능에 따른 파장 출력 설정
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="bandwidth"></param>
        /// <param name="step"></param>
        /// <param name="delay"></param>
        /// <param name="repeat"></param>
        /// <returns></returns>
        public int ScanWavelengthRaman(int wavelength, int start, int end, int bandwidth, int step, double delay, int repeat)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            string DeviceType = "0001";

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            if (DeviceType == "0001")
            {
                string deviceName = m_iPoly.Poly_GetDeviceName();
                if (deviceName != String.Empty)
                {                    
                    StartPoint_nm = wavelength * (10000.0 / (10000.0 - start)) / 10.0;
                    EndPoint_nm = wavelength * (10000.0 / (10000.0 - end)) / 10.0;

                    if (StartPoint_nm < EndPoint_nm)
                    {
                        StartPoint_nm = wavelength * (10000.0 / (10000.0 - end)) / 10.0;
                        EndPoint_nm = wavelength * (10000.0 / (10000.0 - start)) / 10.0;
                    }

#if DEBUG
                    Console.WriteLine($"{wavelength} - {start}~{end} Start:{StartPoint_nm} End:{EndPoint_nm} s/e {(StartPoint_nm < EndPoint_nm)}");
#endif
                    {
                        retVal = (int)PolyMSG.ERR_SET_WAVE_ERROR;

                    }
                }
                else
                {
                    retVal = (int)PolyMSG.ERR_DEVICE_NOT_READY;
                }
            }
            else
            {
                retVal = (int)PolyMSG.ERR_DEVICE_NOT_READY;
            }


            return retVal;

        }

        /// <summary>
        ///  Scan de 옛날 기능에 따른 파장 출력 설정
        /// </summary>
        /// <param name="wavelength"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="bandwidth"></param>
        /// <param name="step"></param>
        /// <param name="delay"></param>
        /// <returns></returns>
        public int ScanWavelengthRaman(int wavelength, int start, int end, int bandwidth, int step, double delay)
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            string DeviceType = "0001";

            // '0001': SyveLix  '0002': QUASADEX-Halogen
            if (DeviceType == "0001")
            {
                string deviceName = m_iPoly.Poly_GetDeviceName();
                if (deviceName != String.Empty)
                {
                    StartPoint_nm = wavelength * (10000.0 / (10000.0 - start));
                    EndPoint_nm = wavelength * (10000.0 / (10000.0 - end));
                }
                else
                {
                    retVal = (int)PolyMSG.ERR_DEVICE_NOT_READY;
                }
            }
            else
            {
                retVal = (int)PolyMSG.ERR_DEVICE_NOT_READY;
            }


            return retVal;
        }

        /// <summary>
        ///  Device 리셋
        /// </summary>
        /// <returns></returns>
        public async Task<int> DeviceReset()
        {
            int retVal = (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            return retVal;
        }

        /// <summary>
        /// 연결가능한 uv 포트를 가져온다.
        /// </summary>
        /// <returns></returns>
        public async Task<(int, string)> GetDeviceList()
        {
            int retVal = (int)PolyMSG.MSG_NO_ERROR;
            string portData = String.Empty;

            return (retVal, portData);
        }

        public int GetCurrentRaman(ref int CenterRaman, ref int BandwidthRaman, ref int StartPoint, ref int EndPoint, ref int BandwidthLeft, ref int BandwidtRight)
        {
            return (int)PolyMSG.MSG_NO_ERROR;
        }

        public async Task<int> SetRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return (int)PolyMSG.MSG_NO_ERROR;
            });
        }

        public async Task<int> SetAntiRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            return await Task.Run(async () =>
            {
                await Task.Delay(0);
                return (int)PolyMSG.MSG_NO_ERROR;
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
