/*
 * Reads a surface rendering line through StepArguments.Split. The colour reference is kept as
 * text, the second argument becomes a double, and the next five arguments are kept as raw text.
 */
using System.Globalization;
namespace BelriVel
{
    public class IFCSURFACESTYLERENDERING
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? IFCCOLOURRGB_1ST { get; set; }
        public IFCCOLOURRGB? IFCCOLOURRGB_1 { get; set; }
        public double Visibility_2 { get; set; }
        public string? Nothing_3 { get; set; }
        public string? Nothing_4 { get; set; }
        public string? Nothing_5 { get; set; }
        public string? Nothing_6 { get; set; }
        public string? Nothing_7 { get; set; }

        public IFCSURFACESTYLERENDERING(string line)
        {
            IFCName = "IFCSURFACESTYLERENDERING";
            //#17=IFCSURFACESTYLERENDERING(#16,0.,$,$,$,$,IFCNORMALISEDRATIOMEASURE(0.920000016689301),$,.FLAT.);
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            string[] s = StepArguments.Split(line);
            IFCCOLOURRGB_1ST = s[0];
            // NumberStyles.Any with InvariantCulture accepts "0." as 0. A "$" here makes
            // double.Parse throw FormatException.
            Visibility_2 = double.Parse(s[1], NumberStyles.Any, CultureInfo.InvariantCulture);
            Nothing_3 = s[2];
            Nothing_4 = s[3];
            Nothing_5 = s[4];
            Nothing_6 = s[5];
            // In the sample, s[6] is "IFCNORMALISEDRATIOMEASURE(0.920000016689301)", rebuilt with
            // its brackets because the placeholder sat inside the field. s[7] and s[8] are not
            // stored.
            Nothing_7 = s[6];
        }
    }
}
