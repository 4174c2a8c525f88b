/*
 * Drives the loader's update step against a LocalServer serving an XmlSerializer list of
 * AppVersion entries and a zip. A listed plug-in that is missing or older is unpacked for every
 * listed Revit version, with .addin files in the add-in folder and other files directly in the
 * plug-in folder. An equal version causes only the list request. Two further tests cover
 * HttpClientDownloadWithProgress downloading with progress, uploading by PUT and failing on a
 * server error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using AlriRio;
using Autodesk.Revit.UI;
using Xunit;

namespace Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Serializes the versions as List&lt;AppVersion&gt; with XmlSerializer into UTF-8 bytes a
        /// LocalServer can serve as the update list.
        /// </summary>
        static byte[] UpdateList(params AppVersion[] versions)
        {
            var text = new StringWriter();
            new XmlSerializer(typeof(List<AppVersion>)).Serialize(text, versions.ToList());
            return Encoding.UTF8.GetBytes(text.ToString());
        }

        /// <summary>
        /// leaveOpen keeps the MemoryStream usable after the archive is disposed, and the bytes are
        /// taken only then, because disposing writes the zip's central directory.
        /// </summary>
        static byte[] Zip(params (string Name, string Text)[] files)
        {
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                foreach (var file in files)
                {
                    // Each entry stream is closed before the next is created, since a ZipArchive
                    // in Create mode allows one open entry at a time.
                    using var writer = new StreamWriter(zip.CreateEntry(file.Name).Open());
                    writer.Write(file.Text);
                }
            }
            return stream.ToArray();
        }

        [Fact]
        public void Start_InstallsTheListedZipForAnOlderAndAMissingPlugin()
        {
            Loader.NewWorkFolder();
            Loader.Install("2025");
            using var server = new LocalServer();
            // The zip holds an .addin manifest at its root and a text file under docs/.
            server.Files["/plugin.zip"] = Zip(("Norrevia.addin", "<RevitAddIns />"), ("docs/Readme.txt", "new"));
            server.Files["/pluginupdate.xml"] = UpdateList(
                new AppVersion { RevitVersion = 2025, ApplicationVersion = "1.0.1", DownloadUpdateUrl = server.Url + "plugin.zip" },
                new AppVersion { RevitVersion = 2026, ApplicationVersion = "1.0.1", DownloadUpdateUrl = server.Url + "plugin.zip" });
            App.CheckUpdate = server.Url + "pluginupdate.xml";

            // Only 2025 is running, yet the 2026 entry must be installed too.
            Assert.Equal(Result.Succeeded, new App().OnStartup(new UIControlledApplication("2025")));

            foreach (string version in new[] { "2025", "2026" })
            {
                Assert.Equal("new", File.ReadAllText(Path.Combine(Loader.PluginFolder(version), "Readme.txt")));
                Assert.Equal("<RevitAddIns />", File.ReadAllText(Path.Combine(Loader.AddinFolder(version), "Norrevia.addin")));
                // The manifest must not also land in the plug-in folder.
                Assert.False(File.Exists(Path.Combine(Loader.PluginFolder(version), "Norrevia.addin")));
            }
            // The dll installed before the update survives the unpacking.
            Assert.True(File.Exists(Path.Combine(Loader.PluginFolder("2025"), "WeldaVia.dll")));
            // No NorreviaTemp folder may remain in the temp path after the start.
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), "NorreviaTemp")));
        }

        [Fact]
        public void Start_InstallsAndStartsTheFirstPluginOfTheRunningVersion()
        {
            Loader.NewWorkFolder();
            using var server = new LocalServer();
            var zip = new MemoryStream();
            // The zip carries the real WeldaVia.dll, so the newly installed plug-in can be loaded
            // and started.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                archive.CreateEntryFromFile(Path.Combine(AppContext.BaseDirectory, "plugin", "WeldaVia.dll"), "WeldaVia.dll");
            }
            server.Files["/plugin.zip"] = zip.ToArray();
            server.Files["/pluginupdate.xml"] = UpdateList(
                new AppVersion { RevitVersion = 2026, ApplicationVersion = "1.0.0", DownloadUpdateUrl = server.Url + "plugin.zip" });
            App.CheckUpdate = server.Url + "pluginupdate.xml";

            Assert.Equal(Result.Succeeded, new App().OnStartup(new UIControlledApplication("2026")));

            Assert.True(File.Exists(Path.Combine(Loader.PluginFolder("2026"), "WeldaVia.dll")));
            // AppBuild reports the version of the list entry for the running Revit version.
            Assert.Equal("1.0.0", App.AppBuild);
        }

        [Fact]
        public void Start_LeavesAPluginThatIsNotOlderThanTheList()
        {
            Loader.NewWorkFolder();
            Loader.Install("2025");
            using var server = new LocalServer();
            server.Files["/pluginupdate.xml"] = UpdateList(
                new AppVersion { RevitVersion = 2025, ApplicationVersion = "1.0.0", DownloadUpdateUrl = server.Url + "plugin.zip" });
            App.CheckUpdate = server.Url + "pluginupdate.xml";

            Assert.Equal(Result.Succeeded, new App().OnStartup(new UIControlledApplication("2025")));

            // Only the list was requested, and nothing was unpacked or given an add-in folder.
            Assert.Equal(new[] { "GET /pluginupdate.xml" }, server.Requests);
            Assert.Equal(new[] { "WeldaVia.dll" }, Directory.GetFiles(Loader.PluginFolder("2025")).Select(Path.GetFileName));
            Assert.False(Directory.Exists(Loader.AddinFolder("2025")));
        }

        [Fact]
        public async Task DownloadClient_WritesTheFileAndReportsProgressToTheEnd()
        {
            // 50000 bytes cycling through 0 to 255, compared byte for byte after the download.
            byte[] body = Enumerable.Range(0, 50000).Select(i => (byte)i).ToArray();
            using var server = new LocalServer();
            server.Files["/plugin.zip"] = body;
            string file = Path.Combine(Loader.NewWorkFolder(), "plugin.zip");
            var percentages = new List<double?>();
            using var client = new HttpClientDownloadWithProgress(server.Url + "plugin.zip", file, 30);
            client.ProgressChanged += (total, read, percentage) => percentages.Add(percentage);

            await client.StartDownload(new Dictionary<string, string>());
            HttpContent headers = await client.GetHeaders(new Dictionary<string, string>());

            Assert.Equal(body, File.ReadAllBytes(file));
            // The last report must be 100 and there must be more than one, so at least one report
            // comes before the end.
            Assert.Equal(100, percentages.Last());
            Assert.True(percentages.Count > 1);
            // The headers come from LocalServer.Serve, which sets the length and the octet-stream
            // type.
            Assert.Equal(body.Length, headers.Headers.ContentLength);
            Assert.Equal("application/octet-stream", headers.Headers.ContentType.MediaType);
        }

        [Fact]
        public async Task DownloadClient_UploadsWithPutAndFailsOnAServerError()
        {
            byte[] received = null;
            // This responder accepts only PUT, answers stored after reading the body, and returns
            // 500 to anything else.
            using var server = new LocalServer(context =>
            {
                if (context.Request.HttpMethod != "PUT")
                {
                    context.Response.StatusCode = 500;
                    return;
                }
                var copy = new MemoryStream();
                context.Request.InputStream.CopyTo(copy);
                received = copy.ToArray();
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes("stored"));
            });
            string file = Path.Combine(Loader.NewWorkFolder(), "upload.bin");
            File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
            using var client = new HttpClientDownloadWithProgress(server.Url + "upload", file + ".down", 30);

            // StartUpload sends the file body with PUT and returns the response bytes.
            byte[] answer = await client.StartUpload(new Dictionary<string, string> { ["name"] = "upload.bin" }, new FileInfo(file));

            Assert.Equal("stored", Encoding.UTF8.GetString(answer));
            Assert.Equal(new byte[] { 1, 2, 3 }, received);
            Assert.Equal("PUT /upload", server.Requests[0]);
            // The same client's GET gets 500 and throws HttpRequestException, and no .down file
            // may be left behind.
            await Assert.ThrowsAsync<HttpRequestException>(() => client.StartDownload(new Dictionary<string, string>()));
            Assert.False(File.Exists(file + ".down"));
        }
    }
}
