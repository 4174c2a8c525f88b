// Stands in for Revit (the host): makes the application object for a version, creates the loader
// named in the add-in manifest, starts it and shuts it down. Run it from the working folder that
// holds the installed plug-in.
using System;
using Autodesk.Revit.UI;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: RevitHost <revit version> [update list url]");
    return 1;
}

var application = new UIControlledApplication(args[0]);
var loader = (IExternalApplication)typeof(AlriRio.AppVersion).Assembly.CreateInstance("AlriRio.App");
if (args.Length > 1)
{
    AlriRio.App.CheckUpdate = args[1];
}

Console.WriteLine($"OnStartup: {loader.OnStartup(application)}");
Console.WriteLine($"OnShutdown: {loader.OnShutdown(application)}");
return 0;
