/*
 * Reads a surface style line through StepArguments.Split into two texts, each passed through
 * CustomIndex.ConvertText, and a list of rendering references kept as text.
 */
using System.Collections.Generic;
using System.Linq;
namespace BelriVel
{
    public class IFCSURFACESTYLE
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? Name_1 { get; set; }
        public string? Text_2 { get; set; }
        public List<string>? IFCSURFACESTYLERENDERING_3ST { get; set; }
        public List<IFCSURFACESTYLERENDERING>? IFCSURFACESTYLERENDERING_3 { get; set; }

        public IFCSURFACESTYLE(string line)
        {
            IFCName = "IFCSURFACESTYLE";

            //#19=IFCSURFACESTYLE('Cladding',.BOTH.,(#17));
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            string[] s = StepArguments.Split(line);

            // For #19=IFCSURFACESTYLE('Cladding',.BOTH.,(#17)); s[0] arrives as "Cladding" without
            // quotes, s[1] as ".BOTH." and s[2] as "#17".
            Name_1 = CustomIndex.ConvertText(s[0]);
            Text_2 = CustomIndex.ConvertText(s[1]);
            IFCSURFACESTYLERENDERING_3ST = new List<string>();
            // Several references, such as "(#17,#18)", are split but not trimmed. A single entry
            // is trimmed.
            if (s[2].Contains(","))
            {
                IFCSURFACESTYLERENDERING_3ST = s[2].Trim(')').Trim('(').Split(',').ToList();
            }
            else
            {
                IFCSURFACESTYLERENDERING_3ST.Add(s[2].Trim(')').Trim('(').Trim());
            }
        }
    }
}
