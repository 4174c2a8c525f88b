/*
 * Tests the loader's start. With WeldaVia.dll installed for 2025 and no update server reachable,
 * OnStartup must load the plug-in from a new, uniquely named copy in the temp WeldaVia folder
 * rather than the installed file, then shut down. MethodsStart.CopyDlls must mirror only .dll
 * files, keeping their subfolders.
 */
using System;
using System.IO;
using System.Linq;
using AlriRio;
using Autodesk.Revit.UI;
using ZenneDex.Methods;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_CopiesThePluginToATempFileLoadsItAndShutsDown()
        {
            Loader.NewWorkFolder();
            Loader.Install("2025");
            // Nothing listens on this port, so the update check gets no list and only the
            // installed plug-in is started.
            App.CheckUpdate = $"http://127.0.0.1:{Loader.FreePort()}/pluginupdate.xml";
            string tempFolder = Path.Combine(Path.GetTempPath(), "WeldaVia");
            // Copies left by earlier runs are recorded so that only the one this start makes is
            // counted.
            string[] before = Directory.Exists(tempFolder) ? Directory.GetFiles(tempFolder, "WeldaVia*.dll") : new string[0];
            var app = new App();
            var application = new UIControlledApplication("2025");

            Assert.Equal(Result.Succeeded, app.OnStartup(application));

            Assert.Single(Directory.GetFiles(tempFolder, "WeldaVia*.dll").Except(before), f => Path.GetFileName(f) != "WeldaVia.dll");
            string loaded = AppDomain.CurrentDomain.GetAssemblies().Single(a => a.GetName().Name == "WeldaVia").Location;
            Assert.Equal(tempFolder, Path.GetDirectoryName(loaded));
            Assert.StartsWith("WeldaVia", Path.GetFileName(loaded));
            Assert.NotEqual("WeldaVia.dll", Path.GetFileName(loaded));
            Assert.Equal(Result.Succeeded, app.OnShutdown(application));
        }

        [Fact]
        public void CopyDlls_KeepsSubfoldersAndCopiesOnlyDlls()
        {
            string work = Loader.NewWorkFolder();
            string source = Path.Combine(work, "source");
            string target = Path.Combine(work, "target");
            Directory.CreateDirectory(Path.Combine(source, "lib", "x64"));
            File.WriteAllText(Path.Combine(source, "Plugin.dll"), "a");
            File.WriteAllText(Path.Combine(source, "lib", "x64", "Native.dll"), "b");
            File.WriteAllText(Path.Combine(source, "Plugin.pdb"), "c");
            File.WriteAllText(Path.Combine(source, "lib", "notes.txt"), "d");

            // A trailing separator is passed, and the .pdb and .txt files must not reach the
            // target, leaving exactly two files.
            MethodsStart.CopyDlls(source + Path.DirectorySeparatorChar, target);

            Assert.Equal("a", File.ReadAllText(Path.Combine(target, "Plugin.dll")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(target, "lib", "x64", "Native.dll")));
            Assert.Equal(2, Directory.GetFiles(target, "*", SearchOption.AllDirectories).Length);
        }
    }
}
