using SyveLix.SDK.DotNet.Crypts;
using Xunit;

// One device stand-in serves every test, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyveLix.Tests;

/// <summary>
/// Calibration files as the device's maker ships them: line 0 "model,serial,range", then rows
/// "cwl,fwhm:f1:f2:f3:f1w:f2w:f4w[,...]", each line encrypted with the key that
/// stubs/with-device sets.
/// </summary>
static class Calibration
{
    public const string Header = "POLY100,SN0001,400-700";

    public static string Write(string header, params string[] rows)
    {
        var crypt = new WATCrypt(Environment.GetEnvironmentVariable("SYVELIX_CRYPT_KEY")!);
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ism");
        File.WriteAllLines(path, new[] { header }.Concat(rows).Select(crypt.Encrypt));
        return path;
    }
}
