// Stand-in for the monochromator on its serial port (see README). It reads commands ended by
// '\r' on standard input and answers each, ended by '\r', on standard output, from its own state.
// Usage: PolyDevice [model] [serial] [range] [wavelength nm] [fwhm nm]
using System.Globalization;
using System.Text;

string[] info =
{
    args.Length > 0 ? args[0] : "POLY100",
    args.Length > 1 ? args[1] : "SN0001",
    args.Length > 2 ? args[2] : "400-700",
};
double wavelength = args.Length > 3 ? double.Parse(args[3], CultureInfo.InvariantCulture) : 550;
double fwhm = args.Length > 4 ? double.Parse(args[4], CultureInfo.InvariantCulture) : 10;

const string Firmware = "1.00";
// Motor positions F1, F2, F3, F1W, F2W, F4W
int[] positions = new int[6];
// After RST* the device initializes until this time
DateTime readyAt = DateTime.MinValue;

string? Answer(string command)
{
    string[] words = command.Split(' ');
    switch (words[0])
    {
        case "?":
            return "BrareLix_POLY " + Firmware;
        case "INFO":
            int index = int.Parse(words[1]);
            return $"INFO {index} {info[index]}";
        case "STA":
            return DateTime.UtcNow < readyAt ? "STA 0" : "STA 3";
        case "RST*":
            readyAt = DateTime.UtcNow.AddSeconds(3);
            return null;
        case "GO" when words[1] == "6":
            positions = words[2].Split(',').Select(int.Parse).ToArray();
            return "GO 6 " + string.Join(" ", positions);
        case "*Z":
            // Half width, centre (0.1 nm, 3 and 5 digits) and FWHM (0.1 nm, 2 hex digits)
            return $"*Z = {(int)(fwhm * 5):000}{(int)(wavelength * 10):00000}{(int)(fwhm * 10):X2}";
        default:
            return null;
    }
}

using Stream input = Console.OpenStandardInput();
using Stream output = Console.OpenStandardOutput();
var line = new StringBuilder();
int b;
while ((b = input.ReadByte()) >= 0)
{
    if (b != '\r')
    {
        line.Append((char)b);
        continue;
    }

    string? reply = null;
    try
    {
        reply = Answer(line.ToString().Trim());
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        // A malformed command gets no answer
    }
    line.Clear();

    if (reply != null)
    {
        output.Write(Encoding.ASCII.GetBytes(reply + "\r"));
        output.Flush();
    }
}
