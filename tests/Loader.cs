using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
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

        /// <summary>
        /// A loopback port that nothing listens on now: closed for the loader, or free for a LocalServer.
        /// </summary>
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static string Field(string name) => (string)typeof(App).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    /// <summary>
    /// Static files on 127.0.0.1, as the update server serves them; it logs each request.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();

        public LocalServer(Action<HttpListenerContext> respond = null)
        {
            Url = $"http://127.0.0.1:{Loader.FreePort()}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context = await listener.GetContextAsync();
                    lock (Requests)
                    {
                        Requests.Add($"{context.Request.HttpMethod} {context.Request.Url.AbsolutePath}");
                    }
                    (respond ?? Serve)(context);
                    context.Response.Close();
                }
            });
        }

        public string Url { get; }

        public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();

        public List<string> Requests { get; } = new List<string>();

        void Serve(HttpListenerContext context)
        {
            if (Files.TryGetValue(context.Request.Url.AbsolutePath, out byte[] body))
            {
                context.Response.ContentType = "application/octet-stream";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
        }

        public void Dispose() => listener.Close();
    }
}
