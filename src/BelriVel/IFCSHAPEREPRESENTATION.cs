/*
 * Reads a shape representation line by character position into its context reference, two texts
 * with quotes stripped, and a list of item references. The list is stored twice, once as
 * mapped-item references and once as representation-map references. Both lists get the same
 * entries, and no entry is checked for its kind.
 */
using System.Collections.Generic;
using System.Linq;
namespace BelriVel
{
    public class IFCSHAPEREPRESENTATION
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? IFCGEOMETRICREPRESENTATIONSUBCONTEXT_1ST { get; set; }
        public string? Body_2 { get; set; }
        public string? Text_3 { get; set; }
        public List<string>? IFCMAPPEDITEM_4ST { get; set; }
        public List<IFCMAPPEDITEM>? IFCMAPPEDITEM_4 { get; set; }
        public List<string>? IFCREPRESENTATIONMAP_4ST { get; set; }
        public List<IFCREPRESENTATIONMAP>? IFCREPRESENTATIONMAP_4 { get; set; }

        public IFCSHAPEREPRESENTATION(string line)
        {
            IFCName = "IFCSHAPEREPRESENTATION";
            //#919753=IFCSHAPEREPRESENTATION(#236,'Body','MappedRepresentation',(#11239,#919752));
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            IFCGEOMETRICREPRESENTATIONSUBCONTEXT_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            // For the sample, Body_2 is "Body" and Text_3 is "MappedRepresentation". A comma
            // inside either quoted text would shift every later slice.
            Body_2 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim().Replace("'", "");
            Text_3 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim().Replace("'", "");
            // The list starts after the second '(', so a '(' inside a quoted text ahead of it
            // would move the slice. For the sample, r is "#11239,#919752".
            string r = line.Substring(CustomIndex.CustomIndexOf(line, '(', 2) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, '(', 2) - 1).Trim().Replace(" ", "");
            IFCMAPPEDITEM_4ST = new List<string>();
            IFCREPRESENTATIONMAP_4ST = new List<string>();
            if (r.Contains(","))
            {
                IFCMAPPEDITEM_4ST = r.Split(',').ToList<string>();
                // Each list comes from its own Split call, so changing one leaves the other as it
                // was.
                IFCREPRESENTATIONMAP_4ST = r.Split(',').ToList<string>();
            }
            else
            {
                IFCMAPPEDITEM_4ST.Add(r);
                IFCREPRESENTATIONMAP_4ST.Add(r);
            }

            IFCMAPPEDITEM_4 = null;
            IFCREPRESENTATIONMAP_4 = null;
        }
    }
}
