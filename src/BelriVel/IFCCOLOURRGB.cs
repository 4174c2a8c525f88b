/*
 * Reads a colour line through StepArguments.Split into three doubles, keeping the first argument
 * as raw text.
 */
using System.Globalization;
namespace BelriVel
{
    public class IFCCOLOURRGB
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? Nothing_1 { get; set; }
        public double R_2 { get; set; }
        public double G_3 { get; set; }
        public double B_4 { get; set; }
        public IFCCOLOURRGB(string line)
        {

            //#16=IFCCOLOURRGB($,0.789000031475059,0.789000031475059,0.788000031465991);
            IFCName = "IFCCOLOURRGB";
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            string[] s = StepArguments.Split(line);

            Nothing_1 = s[0];
            // InvariantCulture makes '.' the decimal separator on any machine, so in the sample
            // R_2 is 0.789000031475059. A "$" or any other non-number in a colour slot makes
            // double.Parse throw FormatException.
            R_2 = double.Parse(s[1], NumberStyles.Any, CultureInfo.InvariantCulture);
            G_3 = double.Parse(s[2], NumberStyles.Any, CultureInfo.InvariantCulture);
            B_4 = double.Parse(s[3], NumberStyles.Any, CultureInfo.InvariantCulture);
        }

    }
}
