/*
 * Start-up helpers for file copying and registry checks. CopyDlls mirrors every DLL below one
 * folder into another, keeping relative paths. NoUpdate reads a per-application flag under
 * HKLM\SOFTWARE. Both swallow all exceptions.
 */
using Microsoft.Win32;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Autodesk.Revit.UI;
using System.IO.Compression;
using System;
using System.IO;
using System.Net.Http;
using System.Xml.Serialization;
using ZenneDex.Methods;

namespace ZenneDex.Methods
{
    public static class MethodsStart
    {
        public static void CopyDlls(string sourceDirectory, string targetDirectory)
        {
            try
            {
                // Trimming keeps the Substring below aligned. For example, source C:\a and file
                // C:\a\x\y.dll give x\y.dll.
                sourceDirectory = sourceDirectory.TrimEnd('\\').TrimEnd('/');
                targetDirectory = targetDirectory.TrimEnd('\\').TrimEnd('/');

                Directory.CreateDirectory(targetDirectory);
                // Creating the source first stops GetFiles from throwing on a missing folder.
                Directory.CreateDirectory(sourceDirectory);

                var sourceFiles = Directory.GetFiles(sourceDirectory, "*.dll", SearchOption.AllDirectories);
                foreach (var file in sourceFiles)
                {
                    var relativePath = file.Substring(sourceDirectory.Length + 1);
                    var targetPath = Path.Combine(targetDirectory, relativePath);

                    var targetDir = Path.GetDirectoryName(targetPath);
                    Directory.CreateDirectory(targetDir);
                    try
                    {

                        // Overwrites existing files; a locked target is skipped.
                        File.Copy(file, targetPath, true);

                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Returns true only when the value exists as a DWORD equal to 1. A string "1" fails the
        /// int? cast and returns false.
        /// </summary>
        public static bool NoUpdate(string app)
        {



            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey($@"SOFTWARE\{app}"))
                {

                    if (key != null)
                    {
                        int? numberValue = key.GetValue("NoUpdate") as int?;
                        if (numberValue != null && numberValue == 1)
                        {

                            return true;

                        }

                    }

                }

            }
            catch (Exception)
            {

            }
            return false;

        }

    }
}
