// Drives a monochromator with SyveLix.SDK.DotNet's Poly, then with SyveLix.SDK's Poly.
// Usage: dotnet run --project Example -- <calibration file (.ism)> <CWL> <FWHM>
using DotNetPoly = SyveLix.SDK.DotNet.Poly;
using SdkPoly = SyveLix.SDK.Poly;

// Exit code 2 means the wrong number of arguments, 1 means the first connect failed, and 0 means
// both passes ran.
if (args.Length != 3)
{
    Console.WriteLine("Usage: Example <calibration file (.ism)> <CWL> <FWHM>");
    return 2;
}
string path = args[0], cwl = args[1], fwhm = args[2];
// These ref buffers are shared by both passes, so the second GetCurrentWavelength overwrites what
// the first one filled.
string sw = "", cw = "", lw = "", fw = "";

var poly = new DotNetPoly();
poly.EventPolyUiUpdate += code => Console.WriteLine($"  event: {poly.GetStringMsg(code)}");

// Any nonzero connect code ends the program before the SyveLix.SDK pass starts.
int ret = await poly.PolyConnect(path);
Console.WriteLine($"PolyConnect: {poly.GetStringMsg(ret)}");
if (ret != 0)
    return 1;

string model = "", serial = "", range = "";
ret = poly.GetInforData(ref model, ref serial, ref range);
Console.WriteLine($"GetInforData: {poly.GetStringMsg(ret)} Model {model}, Serial {serial}, Range {range}, Port {poly.GetComPortNumber()}");
Console.WriteLine($"GetDeviceStatus: {poly.GetStringMsg(await poly.GetDeviceStatus())}");
// CWL and FWHM are passed on as the raw argument strings, and each Poly parses them itself.
Console.WriteLine($"SetWavelength: {poly.GetStringMsg(await poly.SetWavelength(cwl, fwhm))}");
ret = poly.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fw);
Console.WriteLine($"GetCurrentWavelength: {poly.GetStringMsg(ret)} CWL {cw}, FWHM {fw}, {sw} - {lw} nm");
Console.WriteLine($"Disconnect: {poly.GetStringMsg(poly.Disconnect())}");

var sdk = new SdkPoly();
// The connect result here is only printed, so the later calls run even if connecting failed.
Console.WriteLine($"SyveLix.SDK PolyConnect: {sdk.GetStringMsg(await sdk.PolyConnect(path))}, Port {sdk.GetComPortNumber()}");
Console.WriteLine($"SyveLix.SDK GetDeviceStatus: {sdk.GetStringMsg(await sdk.GetDeviceStatus())}");
Console.WriteLine($"SyveLix.SDK SetWavelength: {sdk.GetStringMsg(await sdk.SetWavelength(cwl, fwhm))}");
ret = sdk.GetCurrentWavelength(ref sw, ref cw, ref lw, ref fw);
Console.WriteLine($"SyveLix.SDK GetCurrentWavelength: {sdk.GetStringMsg(ret)}");
Console.WriteLine($"SyveLix.SDK Disconnect: {sdk.GetStringMsg(sdk.Disconnect())}");
// The SyveLix.SDK pass's result codes do not change the exit code.
return 0;
