using Autodesk.Revit.DB;

namespace WeldaVia
{
    /// <summary>
    /// Method form of ElementId.IntegerValue, so call sites can write id.IntegerValue().
    /// </summary>
    public static class IntegerValueEx
    {
        public static int IntegerValue(this ElementId id)
        {
            return id.IntegerValue;
        }
    }
}
