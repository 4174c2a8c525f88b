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

            string[] s = StepArguments.Split(line);
            ID_kod_1 = s[0];
            IFCOWNERHISTORY_2ST = s[1];
            Name_3 = CustomIndex.ConvertText(s[2]);
            Nothing_4 = s[3];
            Nothing_5 = s[4];
            IFCPROPERTYSET_6ST = new List<string>();
            // StepArguments.Split has already dropped the list's parentheses. Entries are not trimmed
            // after the split. An empty list gives one empty entry, and "$" gives ["$"].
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
    public static class StepArguments
    {
        /// <summary>
        /// Splits an argument list at top-level commas. Quoted texts are parked first so their
        /// commas and parentheses split nothing. Then each one-level bracketed list is parked
        /// whole. Both come back without their quotes or brackets when they fill a whole field.
        /// </summary>
        public static string[] Split(string s)
        {
            string[] arr = Regex.Split(s.Substring(s.IndexOf("(") + 1, s.LastIndexOf(")") - s.IndexOf("(") - 1).Trim(), "'((?:[^']|'')*)'"); // delete ', a doubled '' stays inside its text

            string[] quoted = new string[arr.Length / 2];//save quoted strings
            for (int i = 0; i < quoted.Length; i++) { quoted[i] = arr[i * 2 + 1]; arr[i * 2 + 1] = "$$$$&&&&"; }
            // For "#4122,(#21),$" the pieces are "#4122,", "#21" and ",$", with the bracketed
            // contents at odd indexes. The result is ["#4122", "#21", "$"].
            string[] bracketParts = string.Join("", arr).Split(new char[] { '(', ')'});//string to arr
            string[] bracketed = new string[bracketParts.Length / 2];
            for (int i = 0; i < bracketed.Length; i++) { bracketed[i] = bracketParts[i * 2 + 1]; bracketParts[i * 2 + 1] = "$$$$**&&&&"; }//                 as up code
            string[] fields = string.Join("", bracketParts).Split(new char[] { ','});//back to string and to array

            int nextBracketed = 0; int nextQuoted = 0;
            for (int i = 0; i < fields.Length; i++)//restore 
            {
                // Saved texts are taken in the order they were parked. A placeholder that fills a
                // whole field gives back the bare text; one inside a field, as in
                // IFCNORMALISEDRATIOMEASURE(0.92) or IFCLABEL('a'), gives it back as written.
                if (fields[i] == "$$$$**&&&&") { fields[i] = bracketed[nextBracketed]; nextBracketed++; }
                else fields[i] = Regex.Replace(fields[i], @"\$\$\$\$\*\*&&&&", m => "(" + bracketed[nextBracketed++] + ")");
                if (fields[i] == "$$$$&&&&") { fields[i] = quoted[nextQuoted].Replace("''", "'"); nextQuoted++; }
                else fields[i] = Regex.Replace(fields[i], @"\$\$\$\$&&&&", m => "'" + quoted[nextQuoted++] + "'");
            }
            for (int i = 0; i < fields.Length; i++)//                                              and trim
            {
                fields[i] = fields[i].Trim();
            }

            return fields;

        }
    }

}
