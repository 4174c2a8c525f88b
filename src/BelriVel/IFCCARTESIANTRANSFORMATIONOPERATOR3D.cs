/*
 * Reads a transformation operator line purely by character position, keeping each argument as raw
 * text and leaving the point and direction objects unset. The line must hold five plain arguments
 * with no nested brackets or quoted commas, because each slice runs between one comma and the
 * next.
 */
namespace BelriVel
{
    public class IFCCARTESIANTRANSFORMATIONOPERATOR3D
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? IFCDIRECTION_XST { get; set; }
        public IFCDIRECTION? IFCDIRECTION_X { get; set; }
        public string? IFCDIRECTION_YST { get; set; }
        public IFCDIRECTION? IFCDIRECTION_Y { get; set; }
        public string? IFCCARTESIANPOINT_3ST { get; set; }
        public IFCCARTESIANPOINT? IFCCARTESIANPOINT_3 { get; set; }
        public string? Size { get; set; }
        public string? IFCDIRECTION_ZST { get; set; }
        public IFCDIRECTION? IFCDIRECTION_Z { get; set; }

        public IFCCARTESIANTRANSFORMATIONOPERATOR3D(string line)
        {

            //#11244=IFCCARTESIANTRANSFORMATIONOPERATOR3D(#400,#401,#311,1.1,#95815);
            IFCName = "IFCCARTESIANTRANSFORMATIONOPERATOR3D";
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            // For #11244=IFCCARTESIANTRANSFORMATIONOPERATOR3D(#400,#401,#311,1.1,#95815); the
            // slices give X "#400", Y "#401", point "#311", Size "1.1" and Z "#95815".
            IFCDIRECTION_XST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            IFCDIRECTION_YST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();
            IFCCARTESIANPOINT_3ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 2) + 1, CustomIndex.CustomIndexOf(line, ',', 3) - CustomIndex.CustomIndexOf(line, ',', 2) - 1).Trim();
            IFCCARTESIANPOINT_3 = null;
            // Size stays text, and nothing here parses it as a number.
            Size = line.Substring(CustomIndex.CustomIndexOf(line, ',', 3) + 1, CustomIndex.CustomIndexOf(line, ',', 4) - CustomIndex.CustomIndexOf(line, ',', 3) - 1).Trim();
            // The last slice ends at the first ')' rather than at a comma, so a sixth argument
            // would be folded into this value.
            IFCDIRECTION_ZST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 4) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 4) - 1).Trim();
        }
    }
}
