/*
 * Reads a type-assignment relation by character position into its identifier, owner reference, two
 * leading values, a list of related-object references and the type reference. Quotes are stripped
 * from the text slices, and spaces are removed from the list before it is split.
 */
using System.Collections.Generic;
using System.Linq;
namespace BelriVel
{
    public class IFCRELDEFINESBYTYPE
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? ID_kod_1 { get; set; }
        public string? IFCOWNERHISTORY_2ST { get; set; }
        public string? Nothing_3 { get; set; }
        public string? Nothing_4 { get; set; }
        public List<string>? IFCFLOWTERMINAL_5ST { get; set; }
        public List<IFCFLOWTERMINAL>? IFCFLOWTERMINAL_5 { get; set; }
        public string? IFCUNITARYEQUIPMENTTYPE_6ST { get; set; }
        public IFCUNITARYEQUIPMENTTYPE? IFCUNITARYEQUIPMENTTYPE_6 { get; set; }

        /// <summary>
        /// Reads by character position instead of StepArguments.Split. The second '(' opens the
        /// related-object list and the first ')' closes it. The quoted fields before that list must
        /// hold no comma or parenthesis, or the later slices shift.
        /// </summary>
        public IFCRELDEFINESBYTYPE(string line)
        {
            IFCName = "IFCRELDEFINESBYTYPE";

            //#739428=IFCRELDEFINESBYTYPE('2ONIg9euf221FuRTcAdAMm',#42,$,$,(#739420),#739427);
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();
            // For the sample, the slices give ID_kod_1 "2ONIg9euf221FuRTcAdAMm", owner "#42", and
            // "$" for both Nothing fields.
            ID_kod_1 = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim().Replace("'", "");
            IFCOWNERHISTORY_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();
            Nothing_3 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim().Replace("'", "");
            Nothing_4 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 3) + 1, CustomIndex.CustomIndexOf(line, ',', 4) - CustomIndex.CustomIndexOf(line, ',', 3) - 1).Trim().Replace("'", "");
            // Here r is "#739420". An input of "(#1, #2)" would become "#1,#2" and then two list
            // entries.
            string r = line.Substring(CustomIndex.CustomIndexOf(line, '(', 2) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, '(', 2) - 1).Trim().Replace(" ", "");
            // An empty list "()" gives one empty entry.
            IFCFLOWTERMINAL_5ST = new List<string>();
            if (r.Contains(","))
            {
                IFCFLOWTERMINAL_5ST = r.Split(',').ToList();
            }
            else
            {
                IFCFLOWTERMINAL_5ST.Add(r);
            }
            // The type reference is everything after the last comma, with quotes, ')' and ';'
            // removed, so "#739427);" becomes "#739427". This holds only while that argument
            // itself contains no comma.
            IFCUNITARYEQUIPMENTTYPE_6ST = line.Substring(line.LastIndexOf(",") + 1).Replace("'", "").Replace(")", "").Replace(";", "").Trim();
        }
    }
}
