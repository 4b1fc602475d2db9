using SyveLix.SDK.DotNet.Crypts;
using SyveLix.SDK.DotNet.Enums;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace SyveLix.SDK.DotNet
{
    public class Poly
    {
        /// <summary>
        /// FWHM모터 Index 번호
        /// </summary>
        private const short INDEX_FWHM = 0x0;
        /// <summary>
        /// F1 모터 Index 번호
        /// </summary>
        private const short INDEX_F1 = 0x1;
        /// <summary>
        /// F2 모터 Index 번호
        /// </summary>
        private const short INDEX_F2 = 0x2;
        /// <summary>
        /// F3 모터 Index 번호
        /// </summary>
        private const short INDEX_F3 = 0x3;
        /// <summary>
        /// F1W 모터 Index 번호
        /// </summary>
        private const short INDEX_F1W = 0x4;
        /// <summary>
        /// F2W 모터 Index 번호
        /// </summary>
        private const short INDEX_F2W = 0x5;
        /// <summary>
        /// F4W 모터 Index 번호
        /// </summary>
        private const short INDEX_F4W = 0x6;
        /// <summary>
        /// 명령어 Time Out
        /// </summary>
        private const int COMMAND_TIME_OUT = 3000;
        private const double C107 = 1e07;

        /// <summary>
        ///  Poly Device Enable 상태 유무
        /// </summary>
        private bool polyEnabled = false;

        /// <summary>
        /// Poly Dll 상태 유무
        /// </summary>
        private bool polyDllStatus = false;

        /// <summary>
        /// Origin 응답 수신 유무
        /// </summary>
        private bool bcheckOrg;

        /// <summary>
        /// GW 파장 변경 유무
        /// </summary>
        private bool bSetWaveOK;

        /// <summary>
        /// Busy 유무
        /// </summary>
        private bool busy;

        /// <summary>
        /// Poly Device Message 정보
        /// false : Wavelength / FWHM
        /// True : Wavelength / Center(Raman) / Bandwidth
        /// </summary>
        private bool msgRaman;

        /// <summary>
        /// MCU 응답 수신 유무
        /// </summary>
        private int checkRcv;

        /// <summary>
        /// Poly Device 상태 코드
        /// </summary>
        private int polyDeviceStatus;

        /// <summary>
        /// Scan 모드 시 파장 갯수
        /// </summary>
        private int waveCnt;

        /// <summary>
        /// Poly Command F1 (Order) Position
        /// </summary>
        private int commandPosF1;
        /// <summary>
        /// Poly Command F2 (Grating) Position
        /// </summary>
        private int commandPosF2;
        /// <summary>
        /// Poly Command F3 (Slit) Position
        /// </summary>
        private int commandPosF3;
        /// <summary>
        /// Poly Command F1W (OrdPass) Position
        /// </summary>
        private int commandPosF1W;
        /// <summary>
        /// Poly Command F2W (Wheel2) Position
        /// </summary>
        private int commandPosF2W;
        /// <summary>
        /// Poly Command F4W (BlankOut) Position
        /// </summary>
        private int commandPosF4W;

        /// <summary>
        /// Scan 모드에 사용하는 Ramsn Stokes 값 저장 변수
        /// </summary>
        private int scanWaveRaman;
        /// <summary>
        /// Scan 모드에 사용하는 Center Raman 값 저장 변수
        /// </summary>
        private int scanCenterRaman;
        /// <summary>
        /// Scan 모드에 사용하는 Bandwidth 값 저장 변수
        /// </summary>
        private int scanBandwidthRaman;
        /// <summary>
        /// Scan 모드에 사용하는 반복 횟수 값 저장 변수
        /// </summary>
        private int scanRepeatCnt;

        /// <summary>
        /// 설정 파장에 대한 F1 (Order) Position 상수
        /// </summary>
        private int targetPosF1;
        /// <summary>
        /// 설정 파장에 대한 F2 (Grating) Position 상수
        /// </summary>
        private int targetPosF2;
        /// <summary>
        /// 설정 파장에 대한 F3 (Slit) Position 상수
        /// </summary>
        private int targetPosF3;
        /// <summary>
        /// 설정 파장에 대한 F1W (OrdPass) Position 상수
        /// </summary>
        private int targetPosF1W;
        /// <summary>
        /// 설정 파장에 대한 F2W (Wheel2) Position 상수
        /// </summary>
        private int targetPosF2W;
        /// <summary>
        /// 설정 파장에 대한 F4W (BlankOut) Position 상수
        /// </summary>
        private int targetPosF4W;

        //Current position of Motor
        /// <summary>
        /// 현재 파장에 대한 F1 (Order) Position 상수
        /// </summary>
        private int posF1;
        /// <summary>
        /// 현재 파장에 대한 F2 (Grating) Position 상수
        /// </summary>
        private int posF2;
        /// <summary>
        /// 현재 파장에 대한 F3 (Slit) Position 상수
        /// </summary>
        private int posF3;
        /// <summary>
        /// 현재 파장에 대한 F1W (OrdPass) Position 상수
        /// </summary>
        private int posF1W;
        /// <summary>
        /// 현재 파장에 대한 F2W (Wheel2) Position 상수
        /// </summary>
        private int posF2W;
        /// <summary>
        /// 현재 파장에 대한 F4W (BlankOut) Position 상수
        /// </summary>
        private int posF4W;

        //Current Raman Value
        /// <summary>
        /// 현재(설정) Raman Center 저장 변수
        /// </summary>
        private int currentRamanCenter;
        /// <summary>
        /// 현재(설정) Raman Bandwidth 저장 변수
        /// </summary>
        private int currentRamanBandwidth;
        /// <summary>
        /// 현재(설정) Raman Start Point 저장 변수
        /// </summary>
        private int currentRamanStartPoint;
        /// <summary>
        /// 현재(설정) Raman End Point 저장 변수
        /// </summary>
        private int currentRamanEndPoint;
        /// <summary>
        /// 현재(설정) Raman BandwidthLeft 저장 변수
        /// </summary>
        private int currentRamanBandwidthLeft;
        /// <summary>
        /// 현재(설정) Raman BandwidthRight 저장 변수
        /// </summary>
        private int currentRamanBandwidthRight;

        /// <summary>
        /// 변경 요청 Center Raman 저장 변수
        /// </summary>
        private int commandCenterRaman;
        /// <summary>
        /// 변경 요청 Bandwidth 저장 변수
        /// </summary>
        private int commandBandwidth;

        /// <summary>
        /// Scan 모드 시 시작 파장 저장 변수
        /// </summary>
        private double scanStart;
        /// <summary>
        /// Scan 모드 시 종료 파장 저장 변수
        /// </summary>
        private double scanEnd;
        /// <summary>
        /// Scan 모드 시 FWHM 저장 변수
        /// </summary>
        private double scanFwhm;
        /// <summary>
        /// Scan 모드 시 Step 저장 변수
        /// </summary>
        private double scanStep;
        /// <summary>
        /// Scan 모드 시 Delay 저장 변수
        /// </summary>
        private double scanDelay;

        //현재 파장 정보
        /// <summary>
        /// 현재 사용 입력 받은 CWL 저장 변수
        /// </summary>
        private double currentCWL;
        /// <summary>
        /// 현재 사용 입력 받은 FWHM 저장 변수
        /// </summary>
        private double currentFWHM;
        /// <summary>
        /// 현재 사용 Shortage Wavelength 저장 변수
        /// </summary>
        private double currentSW;
        /// <summary>
        /// 현재 사용 Longage Wavelength 저장 변수
        /// </summary>
        private double currentLW;

        /// <summary>
        /// 목표 파장 정보
        /// </summary>
        private double targetCWL;
        /// <summary>
        /// 목표 FWHM 정보
        /// </summary>
        private double targetFWHM;
        /// <summary>
        /// 변경 요청 Shortage Wavelength 저장 변수
        /// </summary>
        private double targetSW;
        /// <summary>
        /// 변경 요청 Longage Wavelength 저장 변수
        /// </summary>
        private double targetLW;

        /// <summary>
        /// Raman 모드 시 계산된 Center 값 저장 변수
        /// </summary>
        private double calibrated_Center_Raman_shift;
        /// <summary>
        /// Raman 모드 시 계산된 Bandwidth 값 저장 변수
        /// </summary>
        private double possible_bandwidth;

        /// <summary>
        /// 변경 요청 Wavelength 저장 변수
        /// </summary>
        private double commandWavelength;
        /// <summary>
        /// 변경 요청 FWHM 저장 변수
        /// </summary>
        private double commandFWHM;

        /// <summary>
        /// Scan 모드 실행 유무
        /// </summary>
        public bool bScanWaveEnable;
        /// <summary>
        /// Scan 모드 상태 유무
        /// </summary>
        public bool ScanRunning;

        private string strRcvData = string.Empty;
        private string ElapsedTime = string.Empty;

        private string codeName = string.Empty;
        /// <summary>
        /// env 파일 내용 중 Model Name
        /// </summary>
        private string iniModelName = string.Empty;
        /// <summary>
        /// env 파일 내용 중 Serial Name
        /// </summary>
        private string iniSerialNumber = string.Empty;
        /// <summary>
        /// env 파일 내용 중 Wavelength Range
        /// </summary>
        private string iniWaveRange = string.Empty;

        /// <summary>
        /// env 파일 Path
        /// </summary>
        private string dataFilePath = string.Empty;
        private string modelName = string.Empty;
        private string firmwareVersion = string.Empty;
        private string serialNumber = string.Empty;
        private string waveRange = string.Empty;

        /// <summary>
        /// delimiterchars
        /// </summary>
        private char[] delimiterChars = { ' ', ',', '\r' };
        private double[] wavelist = null;
        private string[] waveData = null;

        #region Public Function
        public double StartPoint_nm;
        public double EndPoint_nm;               // GetInforData()에서 설정 됨
        #endregion

        /// <summary>
        /// Serial Port 객체
        /// </summary>
        private SerialPort sPort = new SerialPort();

        private WATCrypt m_crypt = new WATCrypt(Environment.GetEnvironmentVariable("SYVELIX_CRYPT_KEY") ?? "YOUR_CRYPT_KEY");
        /// <summary>
        /// Stopwatch 객체
        /// </summary>
        private Stopwatch stopwatch;

        /// <summary>
        /// UI로 이벤트를 보낼 델리게이트
        /// </summary>
        public event Action<int> EventPolyUiUpdate;

        /// <summary>
        /// 생성자
        /// </summary>
        public Poly()
        {
            stopwatch = new Stopwatch();
            modelName = "";
            serialNumber = "";
            waveRange = "";

            bSetWaveOK = false;
            busy = false;

            currentRamanCenter = 0;
            currentRamanBandwidth = 0;
            currentRamanStartPoint = 0;
            currentRamanEndPoint = 0;
            currentRamanBandwidthLeft = 0;
            currentRamanBandwidthRight = 0;
        }

        #region Public
        /// <summary>
        /// 장치 연결을 해제하는 함수 
        /// </summary>
        /// <returns></returns>
        public int Disconnect() // public
        {
            return ClosePort();
        }

        /// <summary>
        /// 장치를 기다려주는 연결 함수 
        /// </summary>
        /// <returns></returns>
        public async Task<int> PolyConnect(string path)
        {
            int ret = 0;
            // Retries the whole search up to 10 times, 5 s apart, so a failing call can take about
            // 45 s plus port timeouts. The last result code is returned.
            for (int i = 0; i < 10; i++)
            {
                ret = await Connection(path);
                if (ret == 0)
                    break;
                await Task.Delay(5000);
            }

            return ret;
        }

        /// <summary>
        /// 현재 장치의 상태를 확인 하는 함수 
        /// </summary>
        /// <returns></returns>
        public async Task<int> GetDeviceStatus()
        {
            if (sPort.IsOpen)
            {
                var ret = await WriteCommand("STA ?", COMMAND_TIME_OUT);
                if (ret != 0)
                    return ret;

                // Maps the device status code to message codes: 0 becomes initializing (4), 2
                // becomes busy (5), 3 becomes ready (6), and any other value is treated as a lost
                // connection (-12).
                switch (polyDeviceStatus)
                {
                    case 0:
                        return (int)PolyMSG.MSG_DEVICE_INIT;
                    case 2:
                        return (int)PolyMSG.MSG_DEVICE_BUSY;
                    case 3:
                        return (int)PolyMSG.MSG_DEVICE_READY;
                    case 0x0A:
                        return (int)PolyMSG.ERR_COMM_CONN_LOST;
                    default:
                        return (int)PolyMSG.ERR_COMM_CONN_LOST;
                }
            }
            else
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
        }

        /// <summary>
        /// 장치의 연결 상태를 확인 하는 함수 
        /// </summary>
        /// <returns></returns>
        public bool GetDeviceEnabled()
        {
            if (polyEnabled)
                return sPort.IsOpen;
            else
                return false;
        }

        /// <summary>
        /// 현재 연결된, COM 포트를 얻는 함수 
        /// </summary>
        /// <returns></returns>
        public string GetComPortNumber()
        {
            if (polyEnabled && sPort.IsOpen)
                return sPort.PortName;
            else
                return "";
        }

        /// <summary>
        /// 연결된 장치의 정보를 얻는 함수 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="serial"></param>
        /// <param name="range"></param>
        /// <returns></returns>
        public int GetInforData(ref string model, ref string serial, ref string range)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            int ret = CheckEnable();
            if (ret == 0)
            {
                model = modelName;
                serial = serialNumber;
                range = waveRange;

                try
                {
                    // The device range string is expected as "start-end", parsed in invariant
                    // culture. Any other shape returns -8, and the public limits are left as they
                    // were.
                    StartPoint_nm = Convert.ToDouble(range.Split('-')[0], CultureInfo.InvariantCulture);
                    EndPoint_nm = Convert.ToDouble(range.Split('-')[1], CultureInfo.InvariantCulture);

                    return (int)PolyMSG.MSG_NO_ERROR;
                }
                catch
                {
                    return (int)PolyMSG.ERR_DEVICE_ERROR_WAVE_RANGE;
                }
            }
            else
                return ret;
        }

        /// <summary>
        /// 파장을 설정 하는 함수(Normal Mode) 
        /// </summary>
        /// <param name="CW"></param>
        /// <param name="FWHM"></param>
        /// <returns></returns>
        public async Task<int> SetWavelength(string CW, string FWHM)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (busy)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            msgRaman = false;

            // A string that fails to parse leaves the target at 0, which is then looked up like
            // any other value.
            Double.TryParse(CW, out targetCWL);
            Double.TryParse(FWHM, out targetFWHM);

            int ret = await SetWave(targetCWL, targetFWHM);

            if (ret == 0)
                EventPolyUiUpdate?.Invoke((int)PolyMSG.MSG_SET_WAVE_OK);
            else
            {
                EventPolyUiUpdate?.Invoke(ret);
                bScanWaveEnable = false;
            }

            return ret;
        }

        /// <summary>
        /// 파장을 설정 하는 함수(Normal Mode) 
        /// </summary>
        /// <param name="CW"></param>
        /// <param name="FWHM"></param>
        /// <returns></returns>
        public async Task<int> SetWavelength(double CW, double FWHM)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (busy)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            msgRaman = false;

            targetCWL = CW;
            targetFWHM = FWHM;

            int ret = await SetWave(targetCWL, targetFWHM);

            if (ret == 0)
                EventPolyUiUpdate?.Invoke((int)PolyMSG.MSG_SET_WAVE_OK);
            else
            {
                EventPolyUiUpdate?.Invoke(ret);
                bScanWaveEnable = false;
            }

            return ret;
        }

        /// <summary>
        /// 입력된 파장 값을 얻는 함수( CWL / FWHM / Shortage wavelength / Longage wavelength)
        /// </summary>
        /// <param name="sw"></param>
        /// <param name="cw"></param>
        /// <param name="lw"></param>
        /// <param name="fwhm"></param>
        /// <returns></returns>
        public int GetCurrentWavelength(ref string sw, ref string cw, ref string lw, ref string fwhm)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (bSetWaveOK)
            {
                cw = currentCWL.ToString("0.0");
                fwhm = currentFWHM.ToString("0");
                // Edge wavelengths are derived from centre and FWHM. For example, 550 and 10 give
                // 545.0 and 555.0.
                sw = (currentCWL - currentFWHM / 2).ToString("0.0");
                lw = (currentCWL + currentFWHM / 2).ToString("0.0");

                return (int)PolyMSG.MSG_NO_ERROR;
            }
            else
                return (int)PolyMSG.ERR_SET_WAVE_ERROR;
        }

        /// <summary>
        /// Blank 위치에 해당하는 파장으로 이동 하는 함수 
        /// </summary>
        /// <returns></returns>
        public async Task<int> GoBlankPosition()
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (busy)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            // Busy is raised before the move. The blank position is a fixed set of motor values
            // that does not come from the calibration table.
            busy = true;
            return await GoPosAll(0, 0, 0, 9, 9, 4);
        }

        /// <summary>
        /// Scan을 실행 하는 함수(Normal mode) (반복 횟수 값 있음)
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
            scanRepeatCnt = repeat;
            return ScanWavelength(start, end, fwhm, step, delay);
        }

        /// <summary>
        /// Scan을 실행 하는 함수(Normal mode) (단일 실행)
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="fwhm"></param>
        /// <param name="step"></param>
        /// <param name="delay"></param>
        /// <returns></returns>
        public int ScanWavelength(double start, double end, int fwhm, double step, double delay)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
            if (ScanRunning)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            int ret = CheckEnable();
            if (ret == 0)
            {
                if (busy)
                    return (int)PolyMSG.MSG_DEVICE_BUSY;

                scanStart = start;
                scanEnd = end;
                scanFwhm = fwhm;
                scanStep = step;
                // The delay is given in seconds and stored in milliseconds. The scan tasks
                // truncate it to an int.
                scanDelay = delay * 1000;

                // Every scan point is looked up before the task starts, so an uncalibrated point
                // aborts the scan before any motor moves.
                ret = Findwave_TaskScan();
                if (ret == 0)
                {
                    bScanWaveEnable = true;
                    // Set before the task starts, so that a second call made meanwhile is refused.
                    ScanRunning = true;
                    Task.Run(TaskScanWave);
                    return (int)PolyMSG.MSG_NO_ERROR;
                }
                else
                    return ret;
            }
            else
                return ret;
        }

        /// <summary>
        /// Scan을 실행 하는 함수(Raman mode) (반복 횟수 값 있음)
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
            scanRepeatCnt = repeat;
            return ScanWavelengthRaman(wavelength, start, end, bandwidth, step, delay);
        }

        /// <summary>
        /// Scan을 실행 하는 함수(Raman mode) (단일 실행)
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
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;
            if(ScanRunning)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            int ret = CheckEnable();
            if (ret == 0)
            {
                if (busy)
                    return (int)PolyMSG.MSG_DEVICE_BUSY;

                scanWaveRaman = wavelength;
                scanBandwidthRaman = bandwidth;

                scanStart = start;
                scanEnd = end;
                scanStep = step;
                scanDelay = delay * 1000;

                // The point count is truncated. For example, 500 to 510 with step 2.5 gives 4
                // intervals and 5 points, while step 3 gives 3 intervals and stops at 509. A step
                // of 0 makes the division infinite.
                if (scanEnd > scanStart)
                    waveCnt = (int)((scanEnd - scanStart) / scanStep);
                else
                    waveCnt = (int)((scanStart - scanEnd) / scanStep);

                bScanWaveEnable = true;
                ScanRunning = true;
                // Started without awaiting. Raman points are not pre-validated, so an uncalibrated
                // point fails only when its turn comes.
                Task.Run(TaskScanRaman);

                return (int)PolyMSG.MSG_NO_ERROR;
            }
            else
                return ret;
        }

        /// <summary>
        /// Device를 Reset 하는 함수 
        /// </summary>
        /// <returns></returns>
        public async Task<int> DeviceReset()
        {
            int ret = CheckEnable();
            if (ret == 0)
            {
                bcheckOrg = false;
                busy = true;
              
                // Written directly instead of through WriteCommand, so no reply is awaited. The
                // call returns "initializing" after a fixed one-second pause while busy stays set.
                sPort.Write("RST*" + "\r");

                await Task.Delay(1000);

                return (int)PolyMSG.MSG_DEVICE_INIT;
            }
            else
                return ret;
        }

        /// <summary>
        /// PC에서 인식된 장비가 있는지 확인 하고 장비 정보를 전달해주는 함수 
        /// </summary>
        /// <returns></returns>
        public async Task<(int,string)> GetDeviceList()
        {
            string[] portNames = SerialPort.GetPortNames();

            int l = portNames.Length;

            string deviceList = "";
            if (l == 0)
                return ((int)PolyMSG.MSG_NO_ERROR, deviceList);

            try
            {                
                for (int i = 0; i < l; i++)
                {         
                    if (PortOpen(portNames[i]) != 0) // serial port open
                        continue;

                    if (await GetVersion() == 0) // Get Version
                    {
                        // Opening each port in turn also leaves the identity fields holding the
                        // last device probed. Any exception inside the loop closes the port and
                        // ends the listing with -3.
                        firmwareVersion = codeName.Split(delimiterChars)[1];

                        for (int j = 0; j < 3; j++)
                        {
                            if (await GetDeviceInfo(j) != 0) //Get Index Info
                            {
                                ClosePort();
                                return ((int)PolyMSG.ERR_COMM_ERROR, deviceList);
                            }
                        }

                        // Each entry is "port,model,serial,range" followed by ':'.
                        deviceList += portNames[i];
                        deviceList += ",";
                        deviceList += modelName;
                        deviceList += ",";
                        deviceList += serialNumber;
                        deviceList += ",";
                        deviceList += waveRange;
                        deviceList += ":";
                    }
                    ClosePort();
                }

                return ((int)PolyMSG.MSG_NO_ERROR, deviceList);
            }
            catch
            {
                ClosePort();
                return ((int)PolyMSG.ERR_DEVICE_FILE_ERROR, deviceList);
            }
        }

        /// <summary>
        /// 현재 Raman값을 Return 하는 함수 
        /// </summary>
        /// <param name="CenterRaman"></param>
        /// <param name="BandwidthRaman"></param>
        /// <param name="StartPoint"></param>
        /// <param name="EndPoint"></param>
        /// <param name="BandwidthLeft"></param>
        /// <param name="BandwidtRight"></param>
        /// <returns></returns>
        public int GetCurrentRaman(ref int CenterRaman, ref int BandwidthRaman, ref int StartPoint, ref int EndPoint, ref int BandwidthLeft, ref int BandwidtRight)
        {
            CenterRaman = currentRamanCenter;
            BandwidthRaman = currentRamanBandwidth;
            StartPoint = currentRamanStartPoint;
            EndPoint = currentRamanEndPoint;
            BandwidthLeft = currentRamanBandwidthLeft;
            BandwidtRight = currentRamanBandwidthRight;

            return (int)PolyMSG.MSG_NO_ERROR;
        }

        /// <summary>
        /// Stokes 빛을 설정 하는 함수 
        /// </summary>
        /// <param name="iExcWavelength"></param>
        /// <param name="iCenterRaman"></param>
        /// <param name="iBandwidthRaman"></param>
        /// <returns></returns>
        public async Task<int> SetRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (busy)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            int ret = Wave2RamanStokes(iExcWavelength, iCenterRaman, iBandwidthRaman);
            if (ret == 0)
            {
                msgRaman = true;

                commandWavelength = iExcWavelength;
                commandCenterRaman = iCenterRaman;
                commandBandwidth = iBandwidthRaman;

                targetCWL = calibrated_Center_Raman_shift;
                targetFWHM = possible_bandwidth;

                ret = await SetWave(targetCWL, targetFWHM);

                if (ret == 0)
                    EventPolyUiUpdate?.Invoke((int)PolyMSG.MSG_SET_WAVE_OK);
                else
                {
                    EventPolyUiUpdate?.Invoke(ret);
                    bScanWaveEnable = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Anti Stokes 빛을 설정 하는 함수 
        /// </summary>
        /// <param name="iExcWavelength"></param>
        /// <param name="iCenterRaman"></param>
        /// <param name="iBandwidthRaman"></param>
        /// <returns></returns>
        public async Task<int> SetAntiRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            if (busy)
                return (int)PolyMSG.MSG_DEVICE_BUSY;

            int ret = Wave2AntiRamanStokes(iExcWavelength, iCenterRaman, iBandwidthRaman);
            if (ret == 0)
            {
                msgRaman = true;

                commandWavelength = iExcWavelength;
                commandCenterRaman = iCenterRaman;
                commandBandwidth = iBandwidthRaman;

                targetCWL = calibrated_Center_Raman_shift;
                targetFWHM = possible_bandwidth;

                ret = await SetWave(targetCWL, targetFWHM);

                if (ret == 0)
                    EventPolyUiUpdate?.Invoke((int)PolyMSG.MSG_SET_WAVE_OK);
                else
                {
                    EventPolyUiUpdate?.Invoke(ret);
                    bScanWaveEnable = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Code 값에 대한 정보를 String Message로 전달 하는 함수 
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string GetStringMsg(int code)
        {
            string str = "";

            switch (code)
            {
                case (int)PolyMSG.MSG_NO_ERROR:
                    str = "No error.";
                    // Reading a message also updates busy for these codes, so showing the text is
                    // part of the busy handshake.
                    busy = false;
                    break;
                case (int)PolyMSG.MSG_DEVICE_SEARCHING:
                    str = "Device searching ...";
                    busy = true;
                    break;
                case (int)PolyMSG.MSG_CONNCTION_OK:
                    str = "Device connected.";
                    busy = false;
                    break;
                case (int)PolyMSG.MSG_SET_WAVE_OK:
                    if (msgRaman)
                        str = $"Successfully changed wavelength. Wavelength:{commandWavelength.ToString("0.0")},Center:{commandCenterRaman.ToString("0")},Bandwidth:{commandBandwidth.ToString("0")}";
                    else
                        str = $"Successfully changed wavelength and FWHM. CWL:{commandWavelength.ToString("0.0")} , FWHM:{commandFWHM.ToString("0")}";
                    busy = false;
                    break;
                case (int)PolyMSG.MSG_DEVICE_INIT:
                    str = "Device initializing.";
                    busy = true;
                    break;
                case (int)PolyMSG.MSG_DEVICE_BUSY:
                    str = "Device busy.";
                    break;
                case (int)PolyMSG.MSG_DEVICE_READY:
                    str = "Device ready.";
                    busy = false;
                    break;
                case (int)PolyMSG.MSG_DEVICE_CLOSE_PORT:
                    str = "Device closed.";
                    busy = false;
                    break;
                case (int)PolyMSG.ERR_DEVICE_NOT_FOUND:
                    str = "ERRDV01 : Device not found. Please connect QUASADEX-";
                    break;
                case (int)PolyMSG.ERR_DEVICE_FILE_NOT_FOUND:
                    str = "ERRDV02 : File not found.";
                    break;
                case (int)PolyMSG.ERR_DEVICE_FILE_ERROR:
                    str = "ERRDV03 : Device ini file error.";
                    break;
                case (int)PolyMSG.ERR_DEVICE_NOT_READY:
                    str = "ERRDV04: Device not ready.";
                    break;
                case (int)PolyMSG.ERR_DEVICE:
                    str = "ERRDV05: Error device.";
                    break;
                case (int)PolyMSG.ERR_DEVICE_ERROR_MODEL_NO:
                    str = "ERRDV06 : Device error. Please check user's manual. (Model No." + iniModelName + ")";
                    break;
                case (int)PolyMSG.ERR_DEVICE_ERROR_SERIAL_NO:
                    str = "ERRDV07 : Device error. Please check user's manual. (Serial No." + iniSerialNumber + ")";
                    break;
                case (int)PolyMSG.ERR_DEVICE_ERROR_WAVE_RANGE:
                    str = "ERRDV08 : Device error. Please check user's manual. (Wave Range." + iniWaveRange + ")";
                    break;
                case (int)PolyMSG.ERR_DEVICE_NOTCONNECTED:
                    str = "ERRDV09 : Device not connected.";
                    break;
                case (int)PolyMSG.ERR_COMM_CONN_ERROR:
                    str = "ERRDV10 : Connection error.";
                    break;
                case (int)PolyMSG.ERR_COMM_CONN_LOST:
                    str = "ERRDV02 : Communication error. Connection lost.";
                    break;
                case (int)PolyMSG.ERR_NOT_FOUND_WAVE:
                    str = msgRaman ? $"ERRDV21 : Out of range. Wavelength:{commandWavelength.ToString("0.0")},Center:{commandCenterRaman.ToString("0")},Bandwidth:{commandBandwidth.ToString("0")}" :
                        $"ERRDV21 : Out of range. CWL:{commandWavelength.ToString("0.0")} , FWHM:{commandFWHM.ToString("0")}";
                    break;
                case (int)PolyMSG.ERR_SET_WAVE_ERROR:
                    str = msgRaman ? "ERRDV22 : Failed to change wavelength." : "ERRDV22 : Failed to change wavelength and FWHM.";
                    break;
                case (int)PolyMSG.ERR_COMM_ERROR:
                case (int)PolyMSG.ERR_COMM_TIMEOUT:
                    break;
                default:
                    str = "Not found meassage.";
                    break;
            }

            return str;
        }
        #endregion
        #region "Private Function"               
        /// <summary>
        /// Order of checks: the calibration file must have been read (-4), then the port must be
        /// open (-9).
        /// </summary>
        private int CheckEnable()
        {
            if (!polyEnabled)
                return (int)PolyMSG.ERR_DEVICE_NOT_READY;

            if (!sPort.IsOpen)
                return (int)PolyMSG.ERR_DEVICE_NOTCONNECTED;

            return (int)PolyMSG.MSG_NO_ERROR;
        }

        /// <summary>
        /// Raman 빛에 대한 설정 Thread (반복 횟수 있음)
        /// </summary>
        /// <returns></returns>
        private async Task TaskScanRaman()
        {
            ScanRunning = true;

            // The repeat count counts extra passes: repeat N performs N+1 sweeps, and 0 performs
            // one sweep.
            while (scanRepeatCnt >= 0)
            {
                for (int i = 0; i <= waveCnt; i++)
                {
                    // Clearing bScanWaveEnable stops the scan between points. The point in
                    // progress still completes its move and delay.
                    if (!bScanWaveEnable)
                        break;

                    if (scanEnd > scanStart)
                        scanCenterRaman = (int)Math.Round(scanStart + (i * scanStep), 0);
                    else
                        scanCenterRaman = (int)Math.Round(scanStart - (i * scanStep), 0);

                    // Raman scans always use the Stokes conversion.
                    await SetRamanStokes(scanWaveRaman, scanCenterRaman, scanBandwidthRaman);
                    await Task.Delay((int)scanDelay);
                }

                if (!bScanWaveEnable)
                    break;

                scanRepeatCnt--;
            }

            scanRepeatCnt = 0;
            ScanRunning = false;
        }

        /// <summary>
        /// 파장 가 대한 설정 Thread (반복 횟수 있음)
        /// </summary>
        /// <returns></returns>
        private async Task TaskScanWave()
        {
            ScanRunning = true;

            double cw = 0;

            while (scanRepeatCnt >= 0)
            {
                for (int i = 0; i <= waveCnt; i++)
                {
                    if (!bScanWaveEnable)
                        break;

                    // Uses the positions checked in advance by Findwave_TaskScan. Points are
                    // rounded to 0.1 nm there.
                    if (wavelist != null)
                    {
                        cw = wavelist[i];
                        await SetWavelength(cw, scanFwhm);
                    }
                    await Task.Delay((int)scanDelay);
                }

                if (!bScanWaveEnable)
                    break;

                scanRepeatCnt--;
            }

            scanRepeatCnt = 0;
            ScanRunning = false;
        }

        /// <summary>
        /// 연결하는 함수 
        /// </summary>
        /// <returns></returns>
        private async Task<int> Connection(string path)
        {
            // Returns -2 before touching any port if the calibration file is missing.
            if (!File.Exists(path))
                return (int)PolyMSG.ERR_DEVICE_FILE_NOT_FOUND;
            dataFilePath = path;

            try
            {
                //Raman Filter Data 받아오기
                ReadDataFile(dataFilePath);

                string[] portNames = SerialPort.GetPortNames();

                foreach (string poly_port in portNames)
                {
                    if (PortOpen(poly_port) != 0)    // serial port open
                        continue;

                    codeName = "";
                    // Only replies whose code name starts with one of the two accepted prefixes
                    // are treated as the instrument. Every other port is closed, and the search
                    // moves on.
                    if (await GetVersion() == 0 && (codeName.StartsWith("BrareLix_POLY") || codeName.StartsWith("BrareLix_MONO")))
                    {
                        polyEnabled = true;
                        firmwareVersion = codeName.Split(delimiterChars)[1];

                        // Requests INFO 0, 1 and 2 in order: model, serial and wave range. Any
                        // failure aborts the whole connection with -14 instead of trying the next
                        // port.
                        for (int i = 0; i < 3; i++)
                        {
                            if (await GetDeviceInfo(i) != 0) //Get Index Info
                            {
                                ClosePort();
                                return (int)PolyMSG.ERR_COMM_ERROR;
                            }
                        }

                        // These are prefix matches, so a device value that only begins with the
                        // header value is accepted. The checks run in the order model (-6), serial
                        // (-7), range (-8).
                        if (!modelName.StartsWith(iniModelName))
                        {
                            ClosePort();
                            return (int)PolyMSG.ERR_DEVICE_ERROR_MODEL_NO;
                        }

                        if (!serialNumber.StartsWith(iniSerialNumber))
                        {
                            ClosePort();
                            return (int)PolyMSG.ERR_DEVICE_ERROR_SERIAL_NO;
                        }

                        if (!waveRange.StartsWith(iniWaveRange))
                        {
                            ClosePort();
                            return (int)PolyMSG.ERR_DEVICE_ERROR_WAVE_RANGE;
                        }

                        return (int)PolyMSG.MSG_NO_ERROR;
                    }

                    ClosePort();
                }
            }
            catch
            {
                return (int)PolyMSG.ERR_DEVICE_FILE_ERROR;
            }

            // -1 means no port answered with an accepted code name.
            return (int)PolyMSG.ERR_DEVICE_NOT_FOUND;
        }
        #region Convert function
        private double convertText2Double(string input)
        {
            string text = input.Trim();

            // Normalises mixed separators so that only the last separator becomes the decimal
            // point. For example, "1.234,5" becomes "1234.5".
            text = text.Replace(" ", "");
            text = text.Replace(",", ".");

            string[] array = text.Split('.');

            if (array.Length > 1)
            {
                text = String.Join("", array.Take(array.Length - 1).ToArray());
                text = text + "." + array.Last();
            }

            return Double.Parse(text, CultureInfo.InvariantCulture);
        }

        private int Wave2RamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            try
            {
                calibrated_Center_Raman_shift = 0;
                possible_bandwidth = 0;

                double ExcFreq = Math.Round(C107 / iExcWavelength, 5);
                double x = C107 / (ExcFreq - iCenterRaman);
                double x_round = Math.Round(x, 1);

                calibrated_Center_Raman_shift = 0;

                // Snaps the centre to an even tenth of a nanometre. Example: 532 nm excitation and
                // 1000 cm-1 shift give ExcFreq 18796.99248 and x ≈ 561.8925. That rounds to 561.9,
                // an odd tenth, and x is below it, so the centre becomes 561.8. If the double
                // product x_round * 10 passes neither parity test, the centre stays 0.
                if ((x_round * 10) % 2 == 0)
                    calibrated_Center_Raman_shift = x_round;
                else if ((x_round * 10) % 2 == 1)
                {
                    if (x - x_round > 0)
                        calibrated_Center_Raman_shift = x_round + 0.1;
                    else
                        calibrated_Center_Raman_shift = x_round - 0.1;
                }

                calibrated_Center_Raman_shift = Math.Round(calibrated_Center_Raman_shift, 1);

                // iBandwidthRaman / 2 is integer division, so an odd bandwidth loses its half unit
                // (for example 25 becomes 12) before the offset is applied in wavenumbers.
                double LongageWave = Math.Round(C107 / (C107 / calibrated_Center_Raman_shift - (iBandwidthRaman / 2)), 1);
                double shortageWave = Math.Round(C107 / (C107 / calibrated_Center_Raman_shift + (iBandwidthRaman / 2)), 1);
                // The result is used as the FWHM key in the calibration lookup, so it has to match
                // a whole-number FWHM column for SetWave to succeed.
                possible_bandwidth = Math.Round(LongageWave - shortageWave, 0);
                double bandwidthWaveLeft = calibrated_Center_Raman_shift - (possible_bandwidth / 2.0);
                double bandwidthWaveRight = calibrated_Center_Raman_shift + (possible_bandwidth / 2.0);

                // Converts the snapped centre back to a shift. With the example above, 18796.99 -
                // 1e7/561.8 (17799.93) rounds to 997 cm-1, not the 1000 requested. Callers should
                // read the shift from here rather than echo their own input.
                currentRamanCenter = (int)Math.Round(ExcFreq - C107 / calibrated_Center_Raman_shift, 0);
                currentRamanBandwidth = (int)Math.Round((C107 / bandwidthWaveLeft) - (C107 / bandwidthWaveRight), 0);
                // The start point is non-zero only when the excitation lies below the filter's
                // lower limit. StartPoint_nm and EndPoint_nm are filled only by GetInforData, so
                // they are 0 until that has run.
                currentRamanStartPoint = iExcWavelength < StartPoint_nm ? (int)Math.Round(ExcFreq - C107 / StartPoint_nm, 0) : 0;
                currentRamanEndPoint = (int)Math.Round(ExcFreq - C107 / EndPoint_nm, 0);
                currentRamanBandwidthLeft = (int)Math.Round(ExcFreq - C107 / bandwidthWaveLeft, 0);
                currentRamanBandwidthRight = (int)Math.Round(ExcFreq - C107 / bandwidthWaveRight, 0);

                return (int)PolyMSG.MSG_NO_ERROR;
            }
            catch
            {
                return -10;
            }
        }

        private int Wave2AntiRamanStokes(double iExcWavelength, int iCenterRaman, int iBandwidthRaman)
        {
            try
            {
                calibrated_Center_Raman_shift = 0;
                possible_bandwidth = 0;

                double ExcFreq = Math.Round(C107 / iExcWavelength, 5);
                double x = C107 / (ExcFreq + iCenterRaman);
                double x_round = Math.Round(x, 1);

                calibrated_Center_Raman_shift = 0;

                // Same even-tenth snapping as the Stokes case, but the shift is added to the
                // excitation wavenumber, so the centre lies at a shorter wavelength.
                if ((x_round * 10) % 2 == 0)
                    calibrated_Center_Raman_shift = x_round;
                else if ((x_round * 10) % 2 == 1)
                {
                    if (x - x_round > 0)
                        calibrated_Center_Raman_shift = x_round + 0.1;
                    else
                        calibrated_Center_Raman_shift = x_round - 0.1;
                }

                calibrated_Center_Raman_shift = Math.Round(calibrated_Center_Raman_shift, 1);
                double LongageWave = Math.Round(C107 / (C107 / calibrated_Center_Raman_shift - (iBandwidthRaman / 2)), 1);
                double shortageWave = Math.Round(C107 / (C107 / calibrated_Center_Raman_shift + (iBandwidthRaman / 2)), 1);
                possible_bandwidth = Math.Round(LongageWave - shortageWave, 0);
                double bandwidthWaveLeft = calibrated_Center_Raman_shift - (possible_bandwidth / 2.0);
                double bandwidthWaveRight = calibrated_Center_Raman_shift + (possible_bandwidth / 2.0);

                // The sign is reversed compared with the Stokes case, so an anti-Stokes shift is
                // still reported as a positive wavenumber.
                currentRamanCenter = (int)Math.Round(C107 / calibrated_Center_Raman_shift - ExcFreq, 0);
                currentRamanBandwidth = (int)Math.Round(C107 / bandwidthWaveLeft - C107 / bandwidthWaveRight, 0);
                // Start and end are swapped compared with the Stokes case: the end limit in nm
                // gives the smallest anti-Stokes shift, and the start limit gives the largest.
                currentRamanStartPoint = iExcWavelength > EndPoint_nm ? (int)Math.Round(C107 / EndPoint_nm - ExcFreq, 0) : 0;
                currentRamanEndPoint = (int)Math.Round(C107 / StartPoint_nm - ExcFreq, 0);
                currentRamanBandwidthLeft = (int)Math.Round(C107 / bandwidthWaveLeft - ExcFreq, 0);
                currentRamanBandwidthRight = (int)Math.Round(C107 / bandwidthWaveRight - ExcFreq, 0);

                return (int)PolyMSG.MSG_NO_ERROR;
            }
            catch
            {
                return -10;
            }
        }
        #endregion

        /// <summary>
        /// 스캔 셋팅 대한 전처리(입력된 파장들의 Position) 작업 함수 
        /// </summary>
        /// <returns></returns>
        private int Findwave_TaskScan()
        {
            int ret = 0;

            if (scanEnd > scanStart)
                waveCnt = (int)((scanEnd - scanStart) / scanStep);
            else
                waveCnt = (int)((scanStart - scanEnd) / scanStep);

            // One slot for each point, including both ends.
            wavelist = new double[waveCnt + 1];

            for (int i = 0; i <= waveCnt; i++)
            {
                double cw;
                if (scanEnd > scanStart)
                    cw = Math.Round(scanStart + i * scanStep, 1);
                else
                    cw = Math.Round(scanStart - i * scanStep, 1);

                // The lookup needs an exact match on the centre wavelength, which is why each
                // point is rounded to one decimal first.
                int ret1 = FindWave(cw, scanFwhm);
                commandWavelength = cw;
                commandFWHM = scanFwhm;

                if (ret1 == 0)
                {
                    wavelist[i] = cw;
                }
                else
                {
                    bScanWaveEnable = false;
                    return ret1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Filter Data를 Returrn하는 함수 
        /// </summary>
        /// <param name="cwl"></param>
        /// <param name="fwhm"></param>
        /// <returns></returns>
        int FindWave(double cwl, double fwhm)
        {
            try
            {
                if (waveData != null)
                {
                    // Line 0 of the calibration file is the header (model, serial, range), so
                    // table rows start at index 1. Each row is
                    // "cwl,fwhm:f1:f2:f3[:f1w:f2w:f4w],...".
                    for (int i = 1; i < waveData.Length; i++)
                    {
                        // The centre must equal the first field exactly as a double.
                        if (Convert.ToDouble(waveData[i].Split(',')[0], CultureInfo.InvariantCulture) != cwl)
                            continue;

                        string[] waveOffset = waveData[i].Split(',');
                        for (int j = 0; j < waveOffset.Length; j++)
                        {
                            // This parse uses the current culture, unlike the centre parse above.
                            if (Convert.ToDouble(waveOffset[j].Split(':')[0]) != fwhm)
                                continue;

                            try
                            {
                                targetPosF1 = Convert.ToInt16(waveOffset[j].Split(':')[1]);
                                targetPosF2 = Convert.ToInt16(waveOffset[j].Split(':')[2]);
                                targetPosF3 = Convert.ToInt16(waveOffset[j].Split(':')[3]);
                                // Only the variant reporting the first accepted prefix carries the
                                // three wheel positions. For the other variant those motors are
                                // commanded to 0.
                                if (codeName.StartsWith("BrareLix_POLY"))
                                {
                                    targetPosF1W = Convert.ToInt16(waveOffset[j].Split(':')[4]);
                                    targetPosF2W = Convert.ToInt16(waveOffset[j].Split(':')[5]);
                                    targetPosF4W = Convert.ToInt16(waveOffset[j].Split(':')[6]);
                                }
                                else
                                {
                                    targetPosF1W = 0;
                                    targetPosF2W = 0;
                                    targetPosF4W = 0;
                                }

                                return (int)PolyMSG.MSG_NO_ERROR;
                            }
                            catch
                            {
                                // A matching entry with unreadable or out-of-range (Int16)
                                // positions is reported as out of range (-21).
                                return (int)PolyMSG.ERR_NOT_FOUND_WAVE;
                            }
                        }
                    }
                }

                return (int)PolyMSG.ERR_NOT_FOUND_WAVE;
            }
            catch
            {
                return (int)PolyMSG.ERR_DEVICE_FILE_ERROR;
            }
        }

        /// <summary>
        /// 파장에 대한 Position을 구하고, Position값을 장치로 보내는 함수 
        /// </summary>
        /// <param name="cwl"></param>
        /// <param name="fwhm"></param>
        /// <returns></returns>
        private async Task<int> SetWave(double cwl, double fwhm)
        {
            int ret = FindWave(cwl, fwhm);
            commandWavelength = cwl;
            commandFWHM = fwhm;

            if (ret == 0)
            {
                // The current wavelength is recorded as soon as the table lookup succeeds, before
                // the motors are moved or confirmed. A failed move still leaves these values set.
                bSetWaveOK = true;

                currentCWL = cwl;         // The central wavelength of the PolyChrome
                currentFWHM = fwhm;       // The bandwidth of the PolyChrome

                currentSW = targetSW;
                currentLW = targetLW;

                ret = await GoPosAll(targetPosF1, targetPosF2, targetPosF3, targetPosF1W, targetPosF2W, targetPosF4W);
            }

            return ret;
        }

        /// <summary>
        /// Serial Port를 Close 하는 함수 
        /// </summary>
        /// <returns></returns>
        private int ClosePort()
        {
            if (sPort.IsOpen)
            {
                // After Dispose the same SerialPort instance is reused by PortOpen on the next
                // port.
                sPort.Close();
                sPort.Dispose();
            }

            return (int)PolyMSG.MSG_DEVICE_CLOSE_PORT;
        }

        /// <summary>
        /// Serial Port를 Open 하는 함수 
        /// </summary>
        /// <returns></returns>
        private int PortOpen(string portName)
        {
            try
            {
                checkRcv = 0;
                bcheckOrg = false;

                sPort.PortName = portName;
                sPort.BaudRate = 38400;
                sPort.DataBits = 8;
                sPort.Parity = Parity.None;
                sPort.StopBits = StopBits.One;
                // Serial settings are fixed at 38400 baud, 8 data bits, no parity, 1 stop bit.
                sPort.ReadTimeout = 500;
                sPort.WriteTimeout = 500;
 
                // Detached before it is attached, so that one handler serves the port however many
                // ports and reconnects came before.
                sPort.DataReceived -= new SerialDataReceivedEventHandler(sPort_DataReceived);
                sPort.DataReceived += new SerialDataReceivedEventHandler(sPort_DataReceived);
                sPort.Open();

                if (!sPort.IsOpen)
                    return (int)PolyMSG.ERR_COMM_CONN_ERROR;

                return (int)PolyMSG.MSG_NO_ERROR;
            }
            catch
            {
                return (int)PolyMSG.ERR_COMM_CONN_ERROR;
            }
        }

        /// <summary>
        /// Raman에 대한 .env 파일을 읽는 함수 
        /// </summary>
        /// <returns></returns>
        private int ReadDataFile(string path)
        {
            string[] m_readLines = File.ReadAllLines(path);

            if (m_readLines.Length != 0)
            {
                waveData = new string[m_readLines.Length];

                for (int i = 0; i < m_readLines.Length; i++)
                    waveData[i] = m_crypt.Decrypt(m_readLines[i]);

                // The header must have at least three delimited fields (model, serial, range).
                // Fewer fields throw, and Connection turns that into -3.
                var fileLine = waveData[0].Split(delimiterChars);
                iniModelName = fileLine[0];
                iniSerialNumber = fileLine[1];
                iniWaveRange = fileLine[2];

                // polyEnabled is set once the file has been read, even before any port is found.
                polyEnabled = true;

                return (int)PolyMSG.MSG_NO_ERROR;
            }

            return (int)PolyMSG.ERR_DEVICE_FILE_ERROR;
        }

        /// <summary>
        /// Serial Port가 데이터를 수신하였을 때, Main 으로 이벤트 처리 하는 함수 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            int bytes = sPort.BytesToRead;

            if (bytes == 0)
                return;

            // The DataReceived event may deliver a partial line or several lines. Bytes accumulate
            // in strRcvData across events, and each carriage return completes one message.
            byte[] buffer = new byte[bytes];
            sPort.Read(buffer, 0, bytes);

            for (int i = 0; i < bytes; i++)
            {
                // Each byte is mapped to one char, so the protocol is treated as single-byte text.
                Char rcvdata = Convert.ToChar(buffer[i]);
                strRcvData += rcvdata;

                if (rcvdata == '\r')
                {
                    stopwatch.Stop();

                    ElapsedTime = stopwatch.ElapsedMilliseconds.ToString();

                    ProtocolPoly(strRcvData);
                    strRcvData = "";
                }
            }
        }

        /// <summary>
        /// Port에 데이터를 쓰는 역할을 하는 함수 (단일 명령어)
        /// </summary>
        /// <returns></returns>
        private async Task<int> WriteCommand(string data, int tout)
        {
            try
            {
                if (sPort.IsOpen)
                {
                    busy = true;
                    // Exactly one reply line is expected for each command. ProtocolPoly decrements
                    // this counter, and the wait loop below ends only when it is 0.
                    checkRcv = 1;

                    // The reply can arrive on the serial event thread before the stopwatch
                    // restarts, so ElapsedTime is only an approximate round-trip time.
                    sPort.Write(data + "\r");

                    stopwatch.Reset();
                    stopwatch.Start();

                    // Polls about once per millisecond until the receive handler has decremented
                    // checkRcv to 0. Task.Delay(1) is bound by the system timer resolution, so the
                    // real wait is at least tout milliseconds and usually longer. Returns -13 on
                    // timeout.
                    for (int i = 0; i < tout; i++)
                    {
                        await Task.Delay(1);

                        if (checkRcv == 0)
                            return (int)PolyMSG.MSG_NO_ERROR;
                    }

                    return (int)PolyMSG.ERR_COMM_TIMEOUT;
                }
                else
                    checkRcv = 0;

                return (int)PolyMSG.ERR_DEVICE_NOT_READY;
            }
            catch
            {
                return (int)PolyMSG.ERR_COMM_ERROR;
            }
        }

        /// <summary>
        /// Serial Port에서 버전 정보를 얻기 위하여 Port에 쓰는 함수 
        /// </summary>
        /// <returns></returns>
        private async Task<int> GetVersion()
        {
            try
            {
                if (sPort.IsOpen)
                    return await WriteCommand("?", 300);
                else
                    return (int)PolyMSG.ERR_DEVICE_NOT_READY;
            }
            catch
            {
                return (int)PolyMSG.ERR_COMM_ERROR;
            }
        }

        /// <summary>
        /// Serial Port에서 장치의 INFO 정보를 얻기 위하여 Port에 쓰는 함수 
        /// </summary>
        /// <returns></returns>
        private async Task<int> GetDeviceInfo(int num)
        {
            try
            {
                if (sPort.IsOpen)
                    return await WriteCommand("INFO " + num.ToString(), 500);
                else
                    return (int)PolyMSG.ERR_DEVICE_NOT_READY;
            }
            catch
            {
                return (int)PolyMSG.ERR_COMM_ERROR;
            }
        }

        /// <summary>
        /// Serial Port에서 특정 모터에 대한 파라메타 값을 전달하는 함수 
        /// </summary>
        /// <returns></returns>
        private async Task<int> GoPos(int cs, int pos)
        {
            if (sPort.IsOpen)
            {
                var ch = "GO " + cs.ToString() + " " + pos.ToString();
                return await WriteCommand(ch, COMMAND_TIME_OUT);
            }
            else
                return 1;
        }

        /// <summary>
        /// Serial Port에서 F1,2,3 모터에 대한 파라메타 값을 전달하는 함수 
        /// </summary>
        /// <returns></returns>
        private async Task<int> GoPos123(int f1, int f2, int f3)
        {
            if (sPort.IsOpen)
            {
                commandPosF1 = f1;
                commandPosF2 = f2;
                commandPosF3 = f3;

                var ch = "GO 123 " + f1.ToString() + "," + f2.ToString() + "," + f3.ToString();
                // The command format is "GO 123 f1,f2,f3". The device answers with a single reply
                // for the group.
                return await WriteCommand(ch, COMMAND_TIME_OUT);
            }
            else
                return 1;
        }

        /// <summary>
        /// Serial Port에서 F1,2,3 모터에 대한 파라메타 값을 전달하는 함수 
        /// </summary>
        /// <returns></returns>
        private async Task<int> GoPos123(string f1, string f2, string f3)
        {
            if (sPort.IsOpen)
            {
                commandPosF1 = Convert.ToInt16(f1);
                commandPosF2 = Convert.ToInt16(f2);
                commandPosF3 = Convert.ToInt16(f3);

                var ch = "GO 123 " + f1 + "," + f2 + "," + f3;
                return await WriteCommand(ch, COMMAND_TIME_OUT);
            }
            else
                return 1;
        }

        /// <summary>
        /// Serial Port에서 Terget Position 값을 전달하는 함수
        /// </summary>
        /// <param name="st"></param>
        /// <returns></returns>
        private async Task<int> GoPosAll(string st)
        {
            if (sPort.IsOpen)
            {
                // The space-separated tokens are parsed for bookkeeping, but the original string
                // is sent unchanged. Values outside the Int16 range throw.
                string[] waveposition = st.Split(delimiterChars);

                commandPosF1 = Convert.ToInt16(waveposition[0]);
                commandPosF2 = Convert.ToInt16(waveposition[1]);
                commandPosF3 = Convert.ToInt16(waveposition[2]);
                commandPosF1W = Convert.ToInt16(waveposition[3]);
                commandPosF2W = Convert.ToInt16(waveposition[4]);
                commandPosF4W = Convert.ToInt16(waveposition[5]);

                var ch = "GO 6 " + st;
                return await WriteCommand(ch, COMMAND_TIME_OUT);
            }
            else
                return 1;
        }

        /// <summary>
        /// Serial Port에서 Terget Position 값을 전달하는 함수
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <param name="f3"></param>
        /// <param name="f1w"></param>
        /// <param name="f2w"></param>
        /// <param name="f4w"></param>
        /// <returns></returns>
        private async Task<int> GoPosAll(string f1, string f2, string f3, string f1w, string f2w, string f4w)
        {
            if (sPort.IsOpen)
            {
                var ch = "GO 6 " + f1 + "," + f2 + "," + f3 + "," + f1w + "," + f2w + "," + f4w;
                return await WriteCommand(ch, COMMAND_TIME_OUT);
            }
            else
                return 1;
        }

        /// <summary>
        /// Serial Port에서 Terget Position 값을 전달하는 함수
        /// </summary>
        /// <param name="f1"></param>
        /// <param name="f2"></param>
        /// <param name="f3"></param>
        /// <param name="f1w"></param>
        /// <param name="f2w"></param>
        /// <param name="f4w"></param>
        /// <returns></returns>
        private async Task<int> GoPosAll(int f1, int f2, int f3, int f1w, int f2w, int f4w)
        {
            // Unlike the string overloads, this one checks polyEnabled and returns -4 or -9. The
            // string overloads return 1 when the port is closed.
            int ret = CheckEnable();
            if (ret == 0)
            {
                var ch = "GO 6 " + f1.ToString() + "," + f2.ToString() + "," + f3.ToString() + "," + f1w.ToString() + "," + f2w.ToString() + "," + f4w.ToString();
                return await WriteCommand(ch, COMMAND_TIME_OUT);
            }
            else
                return ret;
        }

        /// <summary>
        /// 이동 모드를 제어 하는 함수
        /// </summary>
        /// <param name="en">Enable define :  mode::Precise(1) / mode::Fast(0)</param>
        /// <returns></returns>
        private async Task<int> Backlash(int en)
        {
            int ret = CheckEnable();
            if (ret == 0)
            {
                var ch = "BKEN " + en.ToString();
                return await WriteCommand(ch, 300);
            }
            else
                return ret;
        }

        /// <summary>
        /// Origin 요청하는 함수
        /// </summary>
        /// <param name="pos">Och1(H) / Och2(G)</param>
        /// <returns></returns>
        private int GoHome(string pos)// HOME
        {
            int ret = CheckEnable();
            if (ret == 0)
            {
                // Fire-and-forget. The origin result arrives later and only sets bcheckOrg.
                var ch = "HOME " + pos + "\r";
                sPort.Write(ch);

                return (int)PolyMSG.MSG_NO_ERROR;
            }
            else
                return ret;
        }

        /// <summary>
        /// F1W 포지션을 변경하는 함수
        /// </summary>
        /// <param name="pos">Och1(H) / Och2(G)</param>
        /// <returns></returns>
        private async Task<int> SetWheelPosF1(string pos)
        {
            var ch = "SETFW1 " + pos;
            return await WriteCommand(ch, COMMAND_TIME_OUT);
        }

        /// <summary>
        /// F2W 포지션을 변경하는 함수
        /// </summary>
        /// <param name="pos">Och1(H) / Och2(G)</param>
        /// <returns></returns>
        private async Task<int> SetWheelPosF2(string pos)
        {
            var ch = "SETFW2 " + pos;
            return await WriteCommand(ch, COMMAND_TIME_OUT);
        }

        /// <summary>
        /// F4W 포지션을 변경하는 함수
        /// </summary>
        /// <param name="pos">Och1(H) / Och2(G)</param>
        /// <returns></returns>
        private async Task<int> SetWheelPosF4(string pos)
        {
            var ch = "SETFW4 " + pos;
            return await WriteCommand(ch, COMMAND_TIME_OUT);
        }

        /// <summary>
        /// Serial Port에 data를 쓰는 함수 (End Port 입력)
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private int WriteData(string data)
        {
            if (sPort.IsOpen)
                sPort.Write(data + "\r");

            return (int)PolyMSG.MSG_NO_ERROR;
        }

        /// <summary>
        /// 수신된 데이터(응답 메세지) 처리 하는 함수 
        /// </summary>
        /// <param name="reply"></param>
        private void ProtocolPoly(string reply)
        {
            string[] reTokens = reply.Split(delimiterChars);

            // GoPos Response Message
            if (reTokens[0].StartsWith("GO") || reTokens[0].StartsWith("POS"))
            {
                // The second token is the axis selector. 0–5 are single motors, 6 is all six
                // positions, and 123 is the first three. Any other selector leaves checkRcv
                // unchanged, so the waiting command times out.
                switch (Convert.ToInt16(reTokens[1]))
                {
                    case 0:
                        posF1 = Convert.ToInt32(reTokens[2]);
                        checkRcv--;
                        break;
                    case 1:
                        posF2 = Convert.ToInt32(reTokens[2]);
                        checkRcv--;
                        break;
                    case 2:
                        posF3 = Convert.ToInt32(reTokens[2]);
                        checkRcv--;
                        break;
                    case 3:
                        posF1W = Convert.ToInt32(reTokens[2]);
                        checkRcv--;
                        break;
                    case 4:
                        posF2W = Convert.ToInt32(reTokens[2]);
                        checkRcv--;
                        break;
                    case 5:
                        posF4W = Convert.ToInt32(reTokens[2]);
                        checkRcv--;
                        break;
                    case 6:
                        posF1 = Convert.ToInt32(reTokens[2]);
                        posF2 = Convert.ToInt32(reTokens[3]);
                        posF3 = Convert.ToInt32(reTokens[4]);
                        posF1W = Convert.ToInt32(reTokens[5]);
                        posF2W = Convert.ToInt32(reTokens[6]);
                        posF4W = Convert.ToInt32(reTokens[7]);
                        checkRcv--;
                        break;
                    case 123:
                        posF1 = Convert.ToInt32(reTokens[2]);
                        posF2 = Convert.ToInt32(reTokens[3]);
                        posF3 = Convert.ToInt32(reTokens[4]);
                        checkRcv--;
                        break;
                }
                // Any GO or POS reply clears busy, whichever axis it names.
                busy = false;
            }
            else if (reTokens[0].StartsWith("BrareLix_"))
            {
                // The whole raw line, including its trailing carriage return, is kept as codeName.
                // The firmware version is read later as its second delimited token.
                codeName = reply;
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("INFO"))
            {
                // INFO replies fill modelName, serialNumber and waveRange by index, and Connection
                // compares these against the calibration file header.
                switch (Convert.ToInt16(reTokens[1]))
                {
                    case 0:
                        modelName = reTokens[2];
                        break;
                    case 1:
                        serialNumber = reTokens[2];
                        break;
                    case 2:
                        waveRange = reTokens[2];
                        break;
                }

                checkRcv--;
            }
            else if (reTokens[0].StartsWith("STA"))
            {
                polyDeviceStatus = Convert.ToInt16(reTokens[1]);
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("PARM"))
                checkRcv--;
            else if (reTokens[0].StartsWith("OFFSET"))
                checkRcv--;
            else if (reTokens[0].StartsWith("G"))
            {
                busy = false;
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("NG"))
            {
                busy = false;
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("BKEN"))               // backlash application
            {
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("SETFW1"))
            {
                posF1W = Convert.ToInt16(reTokens[1]);
                busy = false;
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("SETFW2"))
            {
                posF2W = Convert.ToInt16(reTokens[1]);
                busy = false;
                checkRcv--;
            }
            else if (reTokens[0].StartsWith("SETFW4"))
            {
                posF4W = Convert.ToInt16(reTokens[1]);
                busy = false;
                checkRcv--;
            }
            else if (reTokens[0].EndsWith("Origin"))
            {
                checkRcv--;

                if (reTokens[1].StartsWith("OK"))
                    bcheckOrg = true;
            }
        }
        #endregion
    }
}
