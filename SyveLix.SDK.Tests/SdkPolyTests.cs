using System.IO.Ports;
using SyveLix.SDK;
using Xunit;

namespace SyveLix.Tests;

/// <summary>
/// SyveLix.SDK's Poly through its driver stand-in, and its own port for the current wavelength.
/// </summary>
public class SdkPolyTests
{
    private readonly Poly poly = new Poly();
    private readonly string path = Calibration.Write(Calibration.Header);

    [Fact]
    public async Task PolyConnect_SetWavelength_Disconnect()
    {
        Assert.Equal(2, await poly.PolyConnect(path));
        Assert.Equal(6, await poly.GetDeviceStatus());
        Assert.Equal("/dev/ttyUSB0", poly.GetComPortNumber());

        Assert.Equal(3, await poly.SetWavelength("550", "10"));
        Assert.Equal(10, poly.Disconnect());
        Assert.False(poly.GetDeviceEnabled());
    }

    [Fact]
    public async Task GetDeviceStatus_BeforeAnyConnect_IsACommunicationError()
    {
        Assert.Equal(-14, await poly.GetDeviceStatus());
    }

    [Fact]
    public async Task GetCurrentWavelength_AsksTheDeviceOnItsPort()
    {
        string sw = "", cw = "", lw = "", fwhm = "";
        // Before any connect there is no port to ask
        Assert.Equal(-21, poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm));

        await poly.PolyConnect(path);

        // A stray byte ahead of "*Z" makes the device ignore it: the read times out and the port
        // is given up, so the next call reaches the device again.
        using (var line = new SerialPort(poly.GetComPortNumber()))
        {
            line.Open();
            line.Write("X");
        }
        Assert.Equal(-21, poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm));

        Assert.Equal(0, poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm));
        Assert.Equal(("05500", "050"), (cw, lw));
        Assert.Equal("0500550064,  CW: 550 , LWHM: 5 , FWHM: 10", sw);
        poly.Disconnect();
    }

    [Fact]
    public async Task ScanWavelengthRaman_GivesTheStartAndEndPoints()
    {
        Assert.Equal(-4, poly.ScanWavelengthRaman(532, 1000, 2000, 10, 100, 0, 1));

        await poly.PolyConnect(path);

        Assert.Equal(0, poly.ScanWavelengthRaman(532, 1000, 2000, 10, 100, 0));
        Assert.Equal(591.1, poly.StartPoint_nm, 1);
        Assert.Equal(665.0, poly.EndPoint_nm, 1);
        poly.Disconnect();
    }

    [Fact]
    public void GetStringMsg_NamesThePolyMsgMember()
    {
        Assert.Equal("MSG_SET_WAVE_OK", poly.GetStringMsg(3));
        Assert.Equal("ERR_NOT_FOUND_WAVE", poly.GetStringMsg(-21));
        Assert.Equal("", poly.GetStringMsg(7));
    }
}
