using Autodesk.Revit.DB;

namespace WeldaVia
{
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
