/*
 * Reads a product shape line by character position into two leading arguments with quotes
 * stripped, then the representation list as one string. The shape object is left null.
 */
namespace BelriVel
{
    public class IFCPRODUCTDEFINITIONSHAPE
    {
        public string? Kod { get; set; }
        public string? IFCName { get; set; }
        public string? Nothing_1 { get; set; }
        public string? Nothing_2 { get; set; }
        public string? IFCSHAPEREPRESENTATION_3ST { get; set; }
        public IFCSHAPEREPRESENTATION? IFCSHAPEREPRESENTATION_3 { get; set; }

        public IFCPRODUCTDEFINITIONSHAPE(string line)
        {

            //#919755=IFCPRODUCTDEFINITIONSHAPE($,$,(#919753));
            IFCName = "IFCPRODUCTDEFINITIONSHAPE";
            Kod = line.Substring(CustomIndex.CustomIndexOf(line, '#', 1), CustomIndex.CustomIndexOf(line, '=', 1) - CustomIndex.CustomIndexOf(line, '#', 1)).Trim();

            Nothing_1 = line.Substring(CustomIndex.CustomIndexOf(line, '(', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 1) - CustomIndex.CustomIndexOf(line, '(', 1) - 1).Trim().Replace("'", "");
            Nothing_2 = line.Substring(CustomIndex.CustomIndexOf(line, ',', 1) + 1, CustomIndex.CustomIndexOf(line, ',', 2) - CustomIndex.CustomIndexOf(line, ',', 1) - 1).Trim().Replace("'", "");
            // For #919755=IFCPRODUCTDEFINITIONSHAPE($,$,(#919753)); the slice between the second
            // '(' and the first ')' is "#919753". A list of several references, such as (#1,#2),
            // stays as the single string "#1,#2".
            IFCSHAPEREPRESENTATION_3ST = line.Substring(CustomIndex.CustomIndexOf(line, '(', 2) + 1, CustomIndex.CustomIndexOf(line, ')', 1) - CustomIndex.CustomIndexOf(line, '(', 2) - 1).Trim();

            IFCSHAPEREPRESENTATION_3 = null;
        }
    }
}
