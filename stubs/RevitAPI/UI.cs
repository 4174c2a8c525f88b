// Stand-in for Revit's API (namespaces Autodesk.Revit.UI and Autodesk.Revit.ApplicationServices): Revit is the
// host and is not rebuilt here. Only the members the project's files call.
using System;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public class UIControlledApplication
    {
        public UIControlledApplication(string versionNumber)
        {
            ControlledApplication = new ControlledApplication(versionNumber);
        }

        public ControlledApplication ControlledApplication { get; }
    }

    public class UIApplication
    {
        public IntPtr MainWindowHandle { get; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public class ControlledApplication
    {
        public ControlledApplication(string versionNumber)
        {
            VersionNumber = versionNumber;
        }

        public string VersionNumber { get; }
    }
}
