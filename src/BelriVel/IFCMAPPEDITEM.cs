/*
 * Reads a two-argument mapped-item line by character position and keeps both references as text,
 * leaving the map and operator objects null.
 */
namespace BelriVel
{
    public class IFCMAPPEDITEM
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? IFCREPRESENTATIONMAP_1ST { get; set; }
        public IFCREPRESENTATIONMAP? IFCREPRESENTATIONMAP_1 { get; set; }
        public string? IFCCARTESIANTRANSFORMATIONOPERATOR3D_2ST { get; set; }
        public IFCCARTESIANTRANSFORMATIONOPERATOR3D? IFCCARTESIANTRANSFORMATIONOPERATOR3D_2 { get; set; }

        public IFCMAPPEDITEM(string line)
        {

            //#11239=IFCMAPPEDITEM(#862,#11244);
            IFCName = "IFCMAPPEDITEM";
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            // For #11239=IFCMAPPEDITEM(#862,#11244); the map slice runs from the first '(' to the
            // first comma, giving "#862". The operator slice runs from that comma to the first
            // ')', giving "#11244".
            IFCREPRESENTATIONMAP_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            IFCCARTESIANTRANSFORMATIONOPERATOR3D_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();

            IFCREPRESENTATIONMAP_1 = null;
            IFCCARTESIANTRANSFORMATIONOPERATOR3D_2 = null;
        }
    }
}
