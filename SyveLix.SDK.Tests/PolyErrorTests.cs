/*
 * Checks how SyveLix.SDK.DotNet's Poly refuses work: each call below returns -9 before any
 * connect, and a calibration file whose header names another model fails to connect with -6.
 */
using SyveLix.SDK.DotNet;
using Xunit;

namespace SyveLix.Tests;

public class PolyErrorTests
{
    [Fact]
    public async Task CallsWhileNotConnected_AreRefused()
    {
        var poly = new Poly();
        string a = "", b = "", c = "", d = "";

        Assert.Equal(-9, await poly.GetDeviceStatus());
        Assert.Equal(-9, poly.GetInforData(ref a, ref b, ref c));
        Assert.Equal(-9, await poly.SetWavelength(550.0, 10.0));
        Assert.Equal(-9, poly.GetCurrentWavelength(ref a, ref b, ref c, ref d));
        Assert.Equal(-9, await poly.GoBlankPosition());
        Assert.Equal(-9, poly.ScanWavelength(540, 560, 10, 10, 0));
        Assert.Equal(-9, await poly.SetRamanStokes(532, 1000, 300));
        Assert.False(poly.GetDeviceEnabled());
    }

    [Fact]
    public async Task PolyConnect_ToADeviceOfAnotherModel_Fails()
    {
        var poly = new Poly();
        // The header names OTHER200, not the model the device reports, so the connect ends in -6.
        string path = Calibration.Write("OTHER200,SN0001,400-700", "550,10:1:1500:100:1:2:3");

        // PolyConnect tries ten times, 5 s apart
        Assert.Equal(-6, await poly.PolyConnect(path));
        // The model in the message is the one taken from the file's header.
        Assert.Equal("ERRDV06 : Device error. Please check user's manual. (Model No.OTHER200)", poly.GetStringMsg(-6));
        Assert.False(poly.GetDeviceEnabled());
    }
}
