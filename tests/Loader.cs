using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using AlriRio;
using Xunit;

// The loader keeps its folders in static fields and runs in the working directory: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// A working folder for one start of the loader, with the plug-in installed as an installer would.
    /// </summary>
    static class Loader
    {
        public static string PluginFolder(string version) => Path.Combine(Field("_revitLocation"), version);

        public static string AddinFolder(string version) => Path.Combine(Field("_addinLocation"), version);

        public static string NewWorkFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "AlriRioTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            // OnStartup appends the version to _dllLocation on every call; each test starts from the
            // installed plug-ins folder, as a new Revit process would.
            typeof(App).GetField("_dllLocation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Field("_revitLocation"));
            return folder;
        }

        public static void Install(string version)
        {
            Directory.CreateDirectory(PluginFolder(version));
            File.Copy(Path.Combine(AppContext.BaseDirectory, "plugin", "WeldaVia.dll"), Path.Combine(PluginFolder(version), "WeldaVia.dll"));
        }

        public static int ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string Field(string name) => (string)typeof(App).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }
}
