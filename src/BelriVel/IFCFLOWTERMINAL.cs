/*
 * Reads a flow terminal line, or a building element proxy line handed to the same class, through
 * StepArguments.Split and keeps its first eight arguments as text. The shape object stays null.
 */
using System.Linq;
namespace BelriVel
{
    public class IFCFLOWTERMINAL
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? ID_kod_1 { get; set; }
        public string? IFCOWNERHISTORY_2ST { get; set; }
        public string? Pos_3 { get; set; }
        public string? Pos2_5 { get; set; }
        public string? Nothing_4 { get; set; }
        public string? IFCPRODUCTDEFINITIONSHAPE_7ST { get; set; }
        public IFCPRODUCTDEFINITIONSHAPE? IFCPRODUCTDEFINITIONSHAPE_7 { get; set; }
        public string? IFCLOCALPLACEMENT_6ST { get; set; }
        public string? Nothing2_8 { get; set; }

        public IFCFLOWTERMINAL(string line)
        {
            IFCName = "IFCFLOWTERMINAL";
            // The test looks at the whole line, so the proxy name appearing inside a quoted text
            // also switches IFCName.
            if (line.Contains("IFCBUILDINGELEMENTPROXY"))
            {
                IFCName = "IFCBUILDINGELEMENTPROXY";
            }
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            string[] s = StepArguments.Split(line);
            ID_kod_1 = s[0];
            IFCOWNERHISTORY_2ST = s[1];
            Pos_3 = s[2];
            Nothing_4 = s[3];
            // Fields are stored by index, with s[3] going to Nothing_4 and s[4] to Pos2_5. Fewer
            // than eight fields throws IndexOutOfRangeException, and any fields after s[7] are
            // dropped.
            Pos2_5 = s[4];
            IFCLOCALPLACEMENT_6ST = s[5];
            IFCPRODUCTDEFINITIONSHAPE_7ST = s[6];
            IFCPRODUCTDEFINITIONSHAPE_7 = null;
            Nothing2_8 = s[7];
        }


    }
}
