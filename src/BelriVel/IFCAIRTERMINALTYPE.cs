/*
 * Builds a type record from one STEP data line of the form #id=IFCAIRTERMINALTYPE(...). Kod keeps
 * the text from the first '#' up to the first '=', so the sample gives "#739368", the same form as
 * the references stored in the fields ending in ST. Every argument comes from StepArguments.Split,
 * which has already removed the quotes around whole-field texts and the brackets of one-level
 * lists. The object-typed lists are not filled here.
 */
using System.Collections.Generic;
using System.Linq;
namespace BelriVel
{
    public class IFCAIRTERMINALTYPE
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

        public IFCAIRTERMINALTYPE(string line)
        {
            IFCName = "IFCAIRTERMINALTYPE";

            //#739368=IFCAIRTERMINALTYPE('2ONIg9euf221FuRTcAdAM9',#42,'750x37x150_V V',$,'EGLV',#739351,(#739377),'165435-165513','Rectangular  Vent. VV',$,.PERFOREDPANEL.);

            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            string[] s = StepArguments.Split(line);
            ID_kod_1 = s[0];
            IFCOWNERHISTORY_2ST = s[1];
            Name_3 = CustomIndex.ConvertText(s[2]);
            Nothing_4 = s[3];
            Nothing_5 = s[4];
            IFCPROPERTYSET_6ST = new List<string>();
            // For the sample, s[5] is "#739351" and s[6] is "#739377" from "(#739377)", so each
            // list gets one entry. A field such as "(#1,#2)" gives two entries that are not
            // trimmed.
            if (s[5].Contains(","))
            {
                IFCPROPERTYSET_6ST=s[5].Trim(')').Trim('(').Split(',').ToList();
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
            // Takes the last field rather than a fixed index. The sample splits into 11 fields, so
            // this is ".PERFOREDPANEL.", and s[9] ("$") is not stored.
            Type_10 = s[s.Length - 1];
        }
    }
}
