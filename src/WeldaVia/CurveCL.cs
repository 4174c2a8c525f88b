/*
 * Pairs a list of Revit XYZ points with a PartCircle in one mutable holder.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace WeldaVia
{
    public class CurveCL
    {
        public List<XYZ> Points { get; set; }
        public PartCircle PartCircle { get; set; }

        /// <summary>
        /// Stores the caller's list reference as is, without copying or null checks.
        /// </summary>
        public CurveCL(List<XYZ> points, PartCircle partCircle)
        {
            PartCircle = partCircle;
            Points = points;
        }
    }
}
