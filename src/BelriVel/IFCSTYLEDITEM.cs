/*
 * Reads a styled item line through StepArguments.Split into its item reference, its list of style
 * assignment references and a trailing value, all as text.
 */
using System.Collections.Generic;
using System.Linq;
namespace BelriVel
{
    public class IFCSTYLEDITEM
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? IFCEXTRUDEDAREASOLID_1ST { get; set; }
        public IFCEXTRUDEDAREASOLID? IFCEXTRUDEDAREASOLID_1 { get; set; }
        public List<string> IFCPRESENTATIONSTYLEASSIGNMENT_2ST { get; set; }
        public List<IFCPRESENTATIONSTYLEASSIGNMENT>? IFCPRESENTATIONSTYLEASSIGNMENT_2 { get; set; }
        public string? Nothing_3 { get; set; }

        public IFCSTYLEDITEM(string line)
        {
            IFCName = "IFCSTYLEDITEM";
            //#24=IFCSTYLEDITEM(#4122,(#21),$);
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            string[] s = StepArguments.Split(line);
            IFCEXTRUDEDAREASOLID_1ST = s[0];
            // The list is created before the branch, so it is never null after construction. The
            // comma branch replaces it.
            IFCPRESENTATIONSTYLEASSIGNMENT_2ST = new List<string>();

            // For #24=IFCSTYLEDITEM(#4122,(#21),$); s[0] is "#4122", s[1] is "#21" with its
            // brackets already dropped, and s[2] is "$". The single-entry branch stores ["#21"].
            if (s[1].Contains(","))
            {
                IFCPRESENTATIONSTYLEASSIGNMENT_2ST = s[1].Trim(')').Trim('(').Split(',').ToList();
            }
            else
            {
                IFCPRESENTATIONSTYLEASSIGNMENT_2ST.Add(s[1].Trim(')').Trim('(').Trim());
            }
            Nothing_3 = s[2];
        }

    }
}
