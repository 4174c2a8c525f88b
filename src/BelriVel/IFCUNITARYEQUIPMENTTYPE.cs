using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
namespace BelriVel
{
    public class IFCUNITARYEQUIPMENTTYPE
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? ID_kod_1 { get; set; }
        public string? IFCOWNERHISTORY_2ST { get; set; }
        public string? Name_3 { get; set; }
        public string? Nothing_4 { get; set; }
        public string? Nothing_5 { get; set; }
        public List<string>? IFCPROPERTYSET_6ST { get; set; }
        public List<IFCPROPERTYSET>? IFCPROPERTYSET_6 { get; set; }
        public List<string>? IFCREPRESENTATIONMAP_7ST { get; set; }
        public List<IFCREPRESENTATIONMAP>? IFCREPRESENTATIONMAP_7 { get; set; }
        public string? Name_8 { get; set; }
        public string? Nothing_9 { get; set; }
        public string? Type_10 { get; set; }

        public IFCUNITARYEQUIPMENTTYPE(string line)
        {
            IFCName = "IFCUNITARYEQUIPMENTTYPE";

            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            string[] s = helpAA.aa(line);
            ID_kod_1 = s[0];
            IFCOWNERHISTORY_2ST = s[1];
            Name_3 = CustomIndex.ConvertText(s[2]);
            Nothing_4 = s[3];
            Nothing_5 = s[4];
            IFCPROPERTYSET_6ST = new List<string>();
            // helpAA has already dropped the list's parentheses. Entries are not trimmed after the
            // split. An empty list gives one empty entry, and "$" gives ["$"].
            if (s[5].Contains(","))
            {
                IFCPROPERTYSET_6ST = s[5].Trim(')').Trim('(').Split(',').ToList();
            }
            else
            {
                IFCPROPERTYSET_6ST.Add(s[5].Trim(')').Trim('('));
            }
            IFCREPRESENTATIONMAP_7ST = new List<string>();
            if (s[6].Contains(","))
            {
                IFCREPRESENTATIONMAP_7ST = s[6].Trim(')').Trim('(').Split(',').ToList();
            }
            else
            {
                IFCREPRESENTATIONMAP_7ST.Add(s[6].Trim(')').Trim('('));
            }
            Name_8 = CustomIndex.ConvertText(s[7]);
            Nothing_9 = s[8];
            Type_10 = s[9];
        }
    }
    public static class helpAA
    {
        /// <summary>
        /// Splits an argument list at top-level commas. Quoted texts are parked first so their
        /// commas and parentheses split nothing. Then each one-level bracketed list is parked
        /// whole. Both come back without their quotes or brackets when they fill a whole field.
        /// </summary>
        public static string[] aa(string s)
        {
            string[] arr = Regex.Split(s.Substring(s.IndexOf("(") + 1, s.LastIndexOf(")") - s.IndexOf("(") - 1).Trim(), "'((?:[^']|'')*)'"); // delete ', a doubled '' stays inside its text

            string[] kav = new string[arr.Length / 2];//save quoted strings
            for (int i = 0; i < kav.Length; i++) { kav[i] = arr[i * 2 + 1]; arr[i * 2 + 1] = "$$$$&&&&"; }
            // For "#4122,(#21),$" the pieces are "#4122,", "#21" and ",$", with the bracketed
            // contents at odd indexes. The result is ["#4122", "#21", "$"].
            string[] skob1 = string.Join("", arr).Split(new char[] { '(', ')'});//string to arr
            string[] skob11 = new string[skob1.Length / 2];
            for (int i = 0; i < skob11.Length; i++) { skob11[i] = skob1[i * 2 + 1]; skob1[i * 2 + 1] = "$$$$**&&&&"; }//                 as up code
            string[] s1 = string.Join("", skob1).Split(new char[] { ','});//back to string and to array

            int tyr = 0; int tyy = 0;
            for (int i = 0; i < s1.Length; i++)//restore 
            {
                // Saved texts are taken in the order they were parked. A placeholder that fills a
                // whole field gives back the bare text; one inside a field, as in
                // IFCNORMALISEDRATIOMEASURE(0.92) or IFCLABEL('a'), gives it back as written.
                if (s1[i] == "$$$$**&&&&") { s1[i] = skob11[tyr]; tyr++; }
                else s1[i] = Regex.Replace(s1[i], @"\$\$\$\$\*\*&&&&", m => "(" + skob11[tyr++] + ")");
                if (s1[i] == "$$$$&&&&") { s1[i] = kav[tyy].Replace("''", "'"); tyy++; }
                else s1[i] = Regex.Replace(s1[i], @"\$\$\$\$&&&&", m => "'" + kav[tyy++] + "'");
            }
            for (int i = 0; i < s1.Length; i++)//                                              and trim
            {
                s1[i] = s1[i].Trim();
            }

            return s1;

        }
    }

}
