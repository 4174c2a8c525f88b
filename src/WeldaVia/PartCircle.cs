/*
 * Holds a Revit XYZ point, a diameter and two angles, all settable after construction.
 */
using Autodesk.Revit.DB;

namespace WeldaVia
{
    public class PartCircle
    {
        public XYZ Point { get; set; }
        public double Diameter { get; set; }
        public double Angle1 { get; set; }
        public double Angle2 { get; set; }

        /// <summary>
        /// Assigns the values unchecked, so no range or ordering is enforced on the diameter or the
        /// angles.
        /// </summary>
        public PartCircle(XYZ point, double diameter, double angle1, double angle2)
        {
            Point = point;
            Diameter = diameter;
            Angle1 = angle1;
            Angle2 = angle2;
        }
    }
}
