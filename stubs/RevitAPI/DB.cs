// Stand-in for Revit's API (namespace Autodesk.Revit.DB): Revit is the host and is not rebuilt here.
// Only the members the project's files call; units are converted into Revit's foot-based internal units.
using System;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
    }

    public class ElementId
    {
        public ElementId(long value)
        {
            Value = value;
        }

        public long Value { get; }
    }

    /// <summary>
    /// A unit; its power of length says how it scales between metres and Revit's internal feet.
    /// </summary>
    public class ForgeTypeId
    {
        internal ForgeTypeId(int lengthPower)
        {
            LengthPower = lengthPower;
        }

        internal int LengthPower { get; }
    }

    public static class UnitTypeId
    {
        public static ForgeTypeId CubicMeters { get; } = new ForgeTypeId(3);
        public static ForgeTypeId SquareMeters { get; } = new ForgeTypeId(2);
        public static ForgeTypeId Meters { get; } = new ForgeTypeId(1);
        public static ForgeTypeId Kilograms { get; } = new ForgeTypeId(0);
        // kg/(m*s2) into kg/(ft*s2)
        public static ForgeTypeId Pascals { get; } = new ForgeTypeId(-1);
        // kg*m2/s3 into kg*ft2/s3
        public static ForgeTypeId Watts { get; } = new ForgeTypeId(2);
        public static ForgeTypeId Amperes { get; } = new ForgeTypeId(0);
    }

    public static class UnitUtils
    {
        const double MetresPerFoot = 0.3048;

        public static double ConvertToInternalUnits(double value, ForgeTypeId unitTypeId)
        {
            return value / Math.Pow(MetresPerFoot, unitTypeId.LengthPower);
        }
    }
}
