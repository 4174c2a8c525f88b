/*
 * Groups the geometric data of one item into a plain record with public setters and no behaviour;
 * most values come in pairs suffixed 1 and 2, alongside a single point, direction, line vector,
 * basis and angle.
 */
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace WeldaVia
{
    public class Volume
    {
        public string Item { get; set; }
        public List<CurveCL> CurveList1 { get; set; }
        public List<CurveCL> CurveList2 { get; set; }
        public List<XYZ> PointsB1 { get; set; }
        public List<XYZ> PointsB2 { get; set; }
        public XYZ Point1 { get; set; }
        public XYZ Point2 { get; set; }
        public double Diameter1 { get; set; }
        public double Diameter2 { get; set; }
        public XYZ Direction { get; set; }
        public XYZ Line { get; set; }
        public XYZ Point { get; set; }
        public List<XYZ> Basis { get; set; }
        public double Angle { get; set; }
        public bool isArea { get; set; }
        /// <summary>
        /// Each argument goes into the property of the same role; lineS fills Line and isarea fills
        /// isArea. Lists and XYZ objects are stored by reference, so the caller's lists stay shared
        /// with this instance.
        /// </summary>
        public Volume(string item, XYZ point, XYZ lineS, XYZ direction, List<XYZ> basis, double angle, XYZ point1, XYZ point2, double diameter1, double diameter2, List<XYZ> pointsB1, List<XYZ> pointsB2, List<CurveCL> curveList1, List<CurveCL> curveList2, bool  isarea)
        {
            Item = item;
            CurveList1 = curveList1;
            CurveList2 = curveList2;
            PointsB1 = pointsB1;
            PointsB2 = pointsB2;
            Point1 = point1;
            Point2 = point2;
            Diameter1 = diameter1;
            Diameter2 = diameter2;
            Point = point;
            Basis = basis;
            Angle = angle;
            Line = lineS;
            Direction = direction;
            isArea = isarea;
        }
        
    }
}
