/*
 * Reads a style assignment line whose single argument is a list of surface style references, and
 * stores those references as text.
 */
using System.Collections.Generic;
using System.Linq;
namespace BelriVel
{
    public class IFCPRESENTATIONSTYLEASSIGNMENT
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public List<string>? IFCSURFACESTYLE_1ST { get; set; }
        public List<IFCSURFACESTYLE>? IFCSURFACESTYLE_1 { get; set; }
        public IFCPRESENTATIONSTYLEASSIGNMENT(string line)
        {
            IFCName = "IFCPRESENTATIONSTYLEASSIGNMENT";
            //#22=IFCPRESENTATIONSTYLEASSIGNMENT((#19));
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            // For "((#19))" StepArguments.Split sees "(#19)" and returns s[0] as "#19". An empty list
            // "()" still gives one empty entry, not an empty list.
            string[] s = StepArguments.Split(line);
            // The list is created before the branch, so it is never null after construction. The
            // comma branch replaces it.
            IFCSURFACESTYLE_1ST = new List<string>();
            // With several entries, as in "((#19,#20))", the comma branch gives ["#19","#20"]
            // without trimming each entry. The single-entry branch does trim.
            if (s[0].Contains(","))
            {
                IFCSURFACESTYLE_1ST = s[0].Trim(')').Trim('(').Split(',').ToList();
            }
            else
            {
                IFCSURFACESTYLE_1ST.Add(s[0].Trim(')').Trim('(').Trim());
            }
        }

    }
}
