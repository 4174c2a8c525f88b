/*
 * Reads a representation map line by character position and keeps its placement and representation
 * references as text, leaving both objects null.
 */
namespace BelriVel
{
    public class IFCREPRESENTATIONMAP
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? IFCAXIS2PLACEMENT3D_1ST { get; set; }
        public IFCAXIS2PLACEMENT3D? IFCAXIS2PLACEMENT3D_1 { get; set; }
        public string? IFCSHAPEREPRESENTATION_2ST { get; set; }
        public IFCSHAPEREPRESENTATION? IFCSHAPEREPRESENTATION_2 { get; set; }

        public IFCREPRESENTATIONMAP(string line)
        {

            //#862=IFCREPRESENTATIONMAP(#863,#919753);
            IFCName = "IFCREPRESENTATIONMAP";
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            // For #862=IFCREPRESENTATIONMAP(#863,#919753); the slices give "#863" and "#919753".
            // The second slice ends at the first ')', so both arguments must be plain references
            // without brackets.
            IFCAXIS2PLACEMENT3D_1ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim();
            IFCSHAPEREPRESENTATION_2ST = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim();

            IFCAXIS2PLACEMENT3D_1 = null;
            IFCSHAPEREPRESENTATION_2 = null;
        }
    }
}
