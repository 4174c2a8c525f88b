using Autodesk.Revit.UI;

namespace WeldaVia
{
    /// <summary>
    /// The plug-in's entry class. The loader (AlriRio.App) copies this assembly to a temp file,
    /// loads it and calls these two methods by name.
    /// </summary>
    public class App : IExternalApplication
    {
        public Result OnStartup(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }
    }
}
