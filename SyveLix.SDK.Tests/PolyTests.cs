/*
 * Each test starts from a Poly connected with the rows below and collects every EventPolyUiUpdate
 * code, so it can check returned codes and events together. Scans go on after their call returns,
 * so those tests poll the events and ScanRunning before reading the final position.
 */
using SyveLix.SDK.DotNet;
using Xunit;

namespace SyveLix.Tests;

/// <summary>
/// SyveLix.SDK.DotNet's Poly against the device stand-in, connected as a caller connects it.
/// </summary>
public class PolyTests : IAsyncLifetime
{
    /// <summary>
    /// The rows give 540, 550 and 560 nm at FWHM 5 and 10; 555 and 570 nm are absent.
    /// </summary>
    private static readonly string[] Rows =
    {
        "540,5:1:1400:50:1:2:3,10:1:1400:100:1:2:3",
        "550,5:1:1500:50:1:2:3,10:1:1500:100:1:2:3",
        "560,5:1:1600:50:1:2:3,10:1:1600:100:1:2:3",
        // Raman centres of 532 nm excitation, bandwidth 300 cm-1
        "561.8,10:2:1618:100:1:2:3",
        "562.2,10:2:1622:100:1:2:3",
        "562.6,10:2:1626:100:1:2:3",
        "505.2,8:2:1052:80:1:2:3",
    };

    private readonly Poly poly = new Poly();
    /// <summary>
    /// Locked by the handler and by the scan waits, since scans raise events while the test polls
    /// the count.
    /// </summary>
    private readonly List<int> events = new List<int>();

    public async Task InitializeAsync()
    {
        poly.EventPolyUiUpdate += code => { lock (events) events.Add(code); };
        int ret = await poly.PolyConnect(Calibration.Write(Calibration.Header, Rows));
        // Showing the result's message ends the busy state, as MainForm does after each call.
        poly.GetStringMsg(ret);
        Assert.Equal(0, ret);
    }

    public Task DisposeAsync()
    {
        poly.Disconnect();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Polls every 20 ms for up to about 10 s, then asserts, so a timeout fails the test instead of
    /// hanging.
    /// </summary>
    private static async Task WaitUntil(Func<bool> condition)
    {
        for (int i = 0; i < 500 && !condition(); i++)
            await Task.Delay(20);
        Assert.True(condition());
    }

    [Fact]
    public void PolyConnect_HoldsThePortTheDeviceAnswersOn()
    {
        Assert.True(poly.GetDeviceEnabled());
        Assert.Equal("/dev/ttyUSB0", poly.GetComPortNumber());
    }

    [Fact]
    public void GetInforData_GivesTheDeviceIdentityAndRangeLimits()
    {
        string model = "", serial = "", range = "";

        Assert.Equal(0, poly.GetInforData(ref model, ref serial, ref range));
        Assert.Equal(("POLY100", "SN0001", "400-700"), (model, serial, range));
        Assert.Equal((400.0, 700.0), (poly.StartPoint_nm, poly.EndPoint_nm));
    }

    [Fact]
    public async Task GetDeviceStatus_IsReady()
    {
        Assert.Equal(6, await poly.GetDeviceStatus());
        Assert.Equal("Device ready.", poly.GetStringMsg(6));
    }

    [Fact]
    public async Task SetWavelength_MovesToTheTableRowAndRaisesTheEvent()
    {
        // Both overloads succeed for rows in the table, and each success raises code 3 once.
        Assert.Equal(0, await poly.SetWavelength("550", "10"));
        Assert.Equal("Successfully changed wavelength and FWHM. CWL:550.0 , FWHM:10", poly.GetStringMsg(3));

        Assert.Equal(0, await poly.SetWavelength(540.0, 5.0));
        Assert.Equal(new[] { 3, 3 }, events);
    }

    [Fact]
    public async Task GetCurrentWavelength_GivesTheEdgesFromCentreAndFwhm()
    {
        string sw = "", cw = "", lw = "", fwhm = "";
        Assert.Equal(-22, poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm));

        await poly.SetWavelength("550", "10");

        Assert.Equal(0, poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm));
        // The edges are the centre minus and plus half the FWHM: 550 ± 5 gives 545.0 and 555.0.
        Assert.Equal(("545.0", "550.0", "555.0", "10"), (sw, cw, lw, fwhm));
    }

    [Fact]
    public async Task GoBlankPosition_IsAnsweredByTheDevice()
    {
        Assert.Equal(0, await poly.GoBlankPosition());
    }

    [Fact]
    public async Task ScanWavelength_SetsEachPointOfEachPass()
    {
        // Six events from three table points (540, 550, 560) means each point is set on each of
        // two passes; the last one leaves 560.
        Assert.Equal(0, poly.ScanWavelength(540, 560, 10, 10, 0, 1));

        await WaitUntil(() => { lock (events) return events.Count == 6; });
        await WaitUntil(() => !poly.ScanRunning);
        Assert.All(events, code => Assert.Equal(3, code));
        string sw = "", cw = "", lw = "", fwhm = "";
        poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm);
        Assert.Equal("560.0", cw);
    }

    [Fact]
    public async Task ScanWavelengthRaman_SetsEachRamanShift()
    {
        // Rows 561.8, 562.2 and 562.6 nm lie 997, 1010 and 1022 cm-1 from 532 nm (1e7/532 −
        // 1e7/λ), so shifts 1000 to 1020 end at 1022.
        Assert.Equal(0, poly.ScanWavelengthRaman(532, 1000, 1020, 300, 10, 0));

        await WaitUntil(() => { lock (events) return events.Count == 3; });
        await WaitUntil(() => !poly.ScanRunning);
        Assert.Equal(new[] { 3, 3, 3 }, events);
        int center = 0, bandwidth = 0, start = 0, end = 0, left = 0, right = 0;
        poly.GetCurrentRaman(ref center, ref bandwidth, ref start, ref end, ref left, ref right);
        Assert.Equal(1022, center);
    }

    [Fact]
    public async Task SetRamanStokes_AndAntiStokes_SnapTheCentreToTheTable()
    {
        string model = "", serial = "", range = "";
        poly.GetInforData(ref model, ref serial, ref range);
        int center = 0, bandwidth = 0, start = 0, end = 0, left = 0, right = 0;

        Assert.Equal(0, await poly.SetRamanStokes(532, 1000, 300));
        Assert.Equal(0, poly.GetCurrentRaman(ref center, ref bandwidth, ref start, ref end, ref left, ref right));
        // From the 561.8 nm row: centre 1e7/532 − 1e7/561.8 ≈ 997 cm-1, and its 10 nm FWHM edges
        // 556.8 and 566.8 nm lie 837 and 1154 cm-1 from 532 nm, 317 apart.
        Assert.Equal((997, 317, 0, 4511, 837, 1154), (center, bandwidth, start, end, left, right));
        // The message still names the requested centre 1000, not the table's 997.
        Assert.EndsWith("Center:1000,Bandwidth:300", poly.GetStringMsg(3));

        Assert.Equal(0, await poly.SetAntiRamanStokes(532, 1000, 300));
        poly.GetCurrentRaman(ref center, ref bandwidth, ref start, ref end, ref left, ref right);
        // Anti-Stokes uses the 505.2 nm row, also about 997 cm-1 away on the short side; its 8 nm
        // FWHM edges 501.2 and 509.2 nm give left 1155, right 842 and bandwidth 313.
        Assert.Equal((997, 313, 0, 6203, 1155, 842), (center, bandwidth, start, end, left, right));
        Assert.Equal(new[] { 3, 3 }, events);
    }

    [Fact]
    public async Task DeviceReset_LeavesTheDeviceInitializingUntilReady()
    {
        // Status stays 4 while the device initializes and turns 6 once it is ready; the loop polls
        // every 100 ms for up to about 10 s.
        Assert.Equal(4, await poly.DeviceReset());

        int status = await poly.GetDeviceStatus();
        Assert.Equal(4, status);
        for (int i = 0; i < 100 && status == 4; i++)
        {
            await Task.Delay(100);
            status = await poly.GetDeviceStatus();
        }
        Assert.Equal(6, status);
    }

    [Fact]
    public async Task GetDeviceList_NamesEachPortWithItsDevice()
    {
        // After Disconnect the list still finds the port: its one entry is port, model, serial and
        // range, ended by ':'.
        poly.Disconnect();

        Assert.Equal((0, "/dev/ttyUSB0,POLY100,SN0001,400-700:"), await poly.GetDeviceList());
    }

    [Fact]
    public void GetStringMsg_NamesErrorsWithTheFileHeader()
    {
        Assert.Equal("ERRDV06 : Device error. Please check user's manual. (Model No.POLY100)", poly.GetStringMsg(-6));
        Assert.Equal("Not found meassage.", poly.GetStringMsg(7));
    }

    [Fact]
    public async Task Disconnect_ClosesThePort()
    {
        // Disconnect returns 10, and calls made after it are refused with -9.
        Assert.Equal(10, poly.Disconnect());

        Assert.False(poly.GetDeviceEnabled());
        Assert.Equal("", poly.GetComPortNumber());
        Assert.Equal(-9, await poly.SetWavelength("550", "10"));
    }

    [Fact]
    public async Task APointTheTableLacks_IsOutOfRange_AndAbortsAScanBeforeAnyMove()
    {
        Assert.Equal(-21, await poly.SetWavelength("555", "10"));
        Assert.Equal("ERRDV21 : Out of range. CWL:555.0 , FWHM:10", poly.GetStringMsg(-21));

        // 570 is absent too, so the scan returns -21 at once and sets nothing: no scan runs, no
        // wavelength is current (-22), and the only event is -21.
        Assert.Equal(-21, poly.ScanWavelength(540, 570, 10, 10, 0));
        await Task.Delay(200);
        Assert.False(poly.ScanRunning);
        string sw = "", cw = "", lw = "", fwhm = "";
        Assert.Equal(-22, poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fwhm));
        Assert.Equal(new[] { -21 }, events);
    }
}
