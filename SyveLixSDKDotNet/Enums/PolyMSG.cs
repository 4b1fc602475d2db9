namespace SyveLix.SDK.DotNet.Enums
{
    /// <summary>
    /// Codes from zero up report progress or success; negative codes are errors, grouped as -1 to
    /// -9 device, -11 to -14 communication, -21 to -22 excitation wavelength. Each value is
    /// explicit, so reordering members keeps the numbers, but editing one changes which member an
    /// int with that value maps to.
    /// </summary>
    public enum PolyMSG
    {
        // Command OK
        MSG_NO_ERROR = 0,

        // Device SEARCH......
        MSG_DEVICE_SEARCHING = 1,

        // Connection OK
        MSG_CONNCTION_OK = 2,

        // Set Excitation Wavelength Successful
        MSG_SET_WAVE_OK = 3,

        // Initialize a Device
        MSG_DEVICE_INIT = 4,

        // Device Busy
        MSG_DEVICE_BUSY = 5,

        // Device Ready
        MSG_DEVICE_READY = 6,

        // Device Close port OK
        MSG_DEVICE_CLOSE_PORT = 10,

        // Device NOT FOUND
        ERR_DEVICE_NOT_FOUND = (-1),

        // Device FILE NOT FOUND
        ERR_DEVICE_FILE_NOT_FOUND = (-2),

        // Device FILE ERROR
        ERR_DEVICE_FILE_ERROR = (-3),

        // Device NOT READY
        ERR_DEVICE_NOT_READY = (-4),

        // Device ERROR
        ERR_DEVICE = (-5),

        // Device Model Number Error
        ERR_DEVICE_ERROR_MODEL_NO = (-6),

        // Device Serial Number Error
        ERR_DEVICE_ERROR_SERIAL_NO = (-7),

        // Device Excitation Wavelength range error
        ERR_DEVICE_ERROR_WAVE_RANGE = (-8),

        // No connected device
        ERR_DEVICE_NOTCONNECTED = (-9),

        // Comm, Connection Error
        ERR_COMM_CONN_ERROR = (-11),

        // Comm, Connection lost
        ERR_COMM_CONN_LOST = (-12),

        // Comm, Time Out
        ERR_COMM_TIMEOUT = (-13),

        // Comm Error
        ERR_COMM_ERROR = (-14),

        // Not Found The Excitation wavelength in device
        ERR_NOT_FOUND_WAVE = (-21),

        // Error On Set Excitation Wavelength 
        ERR_SET_WAVE_ERROR = (-22)
    }
}
