using Autodesk.Revit.DB;

namespace WeldaVia
{
    /// <summary>
    /// Method form of ElementId.IntegerValue, so call sites can write id.IntegerValue().
    /// </summary>
    public static class IntegerValueEx
    {
        public static long IntegerValue(this ElementId id)
        {
#if R2025Autodesk
            return id.Value;
#else
    return id.IntegerValue;
#endif
        }
    }
}
