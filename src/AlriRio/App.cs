/*
 * Loads a Revit plug-in through a small loader that keeps itself up to date before each start. On
 * startup it downloads an XML list of versions, one entry per Revit version, and compares each
 * entry with the installed DLL. Any newer or missing package is downloaded, unzipped and copied
 * into the per-version plug-in folder and the .addin folder. After that, the installed DLL is
 * copied to a uniquely named temp file. That copy is loaded by reflection, and OnStartup and
 * OnShutdown are forwarded to its App type. Downloads try WebClientEx first and fall back to
 * HttpClientDownloadWithProgress.
 */
using Autodesk.Revit.UI;
using ZenneDex.Methods;
using System.IO.Compression;
using System.Collections.Generic;
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;



namespace AlriRio
{
    class App : IExternalApplication
    {

        /// <summary>
        /// Set in OnStartup to the installed plug-in DLL for the running Revit version. It stays
        /// empty if OnStartup fails before that point.
        /// </summary>
        string _fullPath = "";
        /// <summary>
        /// The temp copy that Loadassembly loads for both startup and shutdown, so both calls
        /// resolve to the same loaded file.
        /// </summary>
        string _fullTempPath = "";
        /// <summary>
        /// Used as the DLL file name, the temp folder name and the namespace of the type that is
        /// loaded ("WeldaVia.App").
        /// </summary>
        string dllName = "WeldaVia";

        /// <summary>
        /// OnStartup rewrites this in place by appending the version number, so afterwards it names
        /// the per-version folder rather than the base folder.
        /// </summary>
        static string _dllLocation = @"C:\ProgramData\Autodesk\ApplicationPlugins\NorreviaForRevit";
        /// <summary>
        /// Stays the base folder; DownloadUpdate and DownloadZip append each listed Revit version
        /// themselves.
        /// </summary>
        static string _revitLocation = @"C:\ProgramData\Autodesk\ApplicationPlugins\NorreviaForRevit";
        /// <summary>
        /// .addin manifests from update packages are copied into a version subfolder here.
        /// </summary>
        static string _addinLocation = @"C:\ProgramData\Autodesk\Revit\Addins";
        static string RevitVersion = "";
        public static string AppBuild = "";
        public static string RegKey = "";

        /// <summary>
        /// XML document deserialized as a List&lt;AppVersion&gt;, one entry per supported Revit
        /// version.
        /// </summary>
        public static string CheckUpdate = @"https://updates.vendor.example/public/software/revit/pluginupdate.xml";



        /// <summary>
        /// WebClient whose requests use Timeout, in milliseconds. It also changes process-wide
        /// ServicePointManager settings each time a request is created.
        /// </summary>
        public class WebClientEx : WebClient
        {
            public int Timeout { get; set; }

            /// <summary>
            /// WebClient calls this for every request. The ServicePointManager values set here are
            /// global, so they affect other connections in the Revit process too.
            /// </summary>
            protected override WebRequest GetWebRequest(System.Uri address)
            {
                System.Net.ServicePointManager.UseNagleAlgorithm = false;
                System.Net.ServicePointManager.Expect100Continue = true;
                // Lets connections negotiate TLS 1.0, 1.1 or 1.2.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                try
                {
                    // Accepts a server certificate only when the chain and name checks report no
                    // errors. The callback is global and replaces any earlier one.
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(
(sender, certificate, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None);

                }
                catch
                {


                }
                // The cast assumes an http or https address; any other scheme yields a different
                // request type and throws here.
                var request = (HttpWebRequest)base.GetWebRequest(address);
                request.AllowAutoRedirect = true;

                // Sends the logged-on user's Windows credentials to servers or proxies that ask
                // for them.
                request.Credentials = CredentialCache.DefaultCredentials;
                request.UnsafeAuthenticatedConnectionSharing = true;
                request.KeepAlive = false;
                // DownloadUpdate sets 5000, so each request gives up after five seconds.
                request.Timeout = Timeout;

                return request;
            }
        }


        /// <summary>
        /// The order matters: update first, then read the version and copy the DLL, so a freshly
        /// installed DLL is the one that gets loaded.
        /// </summary>
        public Result OnStartup(UIControlledApplication a)
        {
            try
            {

                //versions
                _dllLocation = Path.Combine(_dllLocation, a.ControlledApplication.VersionNumber);
                // For example, with version "2024" this becomes the base folder, then 2024, then
                // WeldaVia.dll.
                _fullPath = Path.Combine(_dllLocation, dllName + ".dll");
                RevitVersion = a.ControlledApplication.VersionNumber;


                //folders for temporary dll file:
                string TempAssemblyFolder = Path.Combine(Path.GetTempPath(), dllName);
                // The GUID gives each start its own file, so a copy still locked by another
                // running Revit never blocks this one. The GUID's four hyphens are what the
                // cleanup pattern below matches.
                string TempAssemblyFile = dllName + Guid.NewGuid().ToString() + ".dll";
                _fullTempPath = Path.Combine(TempAssemblyFolder, TempAssemblyFile);
                if (!Directory.Exists(_dllLocation))
                {
                    Directory.CreateDirectory(_dllLocation);
                }

                if (!Directory.Exists(TempAssemblyFolder))
                {
                    Directory.CreateDirectory(TempAssemblyFolder);
                }
                // copies from earlier starts; one that a running Revit has loaded is locked and stays
                foreach (string oldCopy in Directory.GetFiles(TempAssemblyFolder, dllName + "*-*-*-*-*.dll"))
                {
                    // Failures are ignored, so a locked copy just waits for a later start.
                    try { File.Delete(oldCopy); } catch { }
                }


                // Every update error ends up in the empty catch below, and startup then loads
                // whatever DLL is already installed.
                DownloadUpdate();


            }
            catch
            {
            }

            // read after the update, which may have installed the first copy of the plug-in
            AppBuild = AssemblyName.GetAssemblyName(_fullPath).Version.ToString(3);
            // Loading the temp copy leaves the installed DLL unlocked, so a later update can
            // overwrite it. If no DLL was ever installed, this line and the one above throw out of
            // OnStartup.
            File.Copy(_fullPath, _fullTempPath);

            // Puts the other DLLs from the version folder beside the temp copy, which is where the
            // LoadFrom context looks for dependencies.
            MethodsStart.CopyDlls(_dllLocation, System.IO.Path.GetTempPath() + dllName);

            this.Loadassembly(a, "OnStartup");


            // Reports success whether or not an update happened.
            return Result.Succeeded;
        }




        /// <summary>
        /// Loadassembly creates a new App instance here, so the plug-in's OnShutdown runs on a
        /// different object than its OnStartup did. Errors are swallowed.
        /// </summary>
        public Result OnShutdown(UIControlledApplication a)
        {
            try
            {
                this.Loadassembly(a, "OnShutdown");
            }
            catch
            {
            }
            return Result.Succeeded;
        }


        /// <summary>
        /// Resolves "{dllName}.App" in the temp copy and finds the public method by name. It then
        /// creates an instance with the parameterless constructor and invokes the method with the
        /// host application. A missing type or method surfaces as a null reference here, and the
        /// method's return value is ignored.
        /// </summary>
        private void Loadassembly(UIControlledApplication a, string method)
        {


            Type commandType = Assembly.LoadFrom(_fullTempPath).GetType($"{dllName}.App");
            MethodInfo meth = commandType.GetMethod(method);

            object instance = Activator.CreateInstance(commandType);

            object[] parameters = { a };
            meth.Invoke(instance, parameters);



        }



        /// <summary>
        /// Any failure in the WebClient block, such as a timeout or bad XML, reruns the whole check
        /// with HttpClient. Failures inside a single entry are caught per entry and don't trigger
        /// that fallback.
        /// </summary>
        private void DownloadUpdate()
        {



            try
            {
                using (WebClientEx webClient = new WebClientEx())
                {
                    webClient.Timeout = 5000; // 5 seconds

                    string download = webClient.DownloadString(new System.Uri(CheckUpdate));


                    // XmlSerializer's default layout for List<AppVersion> expects an
                    // ArrayOfAppVersion root holding AppVersion elements.
                    XmlSerializer serializer = new XmlSerializer(typeof(List<AppVersion>));
                    var reader = System.Xml.XmlReader.Create(new StringReader(download));
                    List<AppVersion> versions = serializer.Deserialize(reader) as List<AppVersion>;

                    // Each entry is handled on its own, so one bad entry doesn't stop the others.
                    foreach (var check in versions)
                    {
                        try
                        {
                            // For example, RevitVersion 2024 checks the base folder, then 2024,
                            // then WeldaVia.dll.
                            string currentDllPath = Path.Combine(_revitLocation, check.RevitVersion.ToString(), $"{dllName}.dll");
                            if (File.Exists(currentDllPath))
                            {
                                Version currentversion = AssemblyName.GetAssemblyName(currentDllPath).Version;
                                Version newversion = new Version(check.ApplicationVersion);
                                if (currentversion < newversion)
                                {
                                    DownloadZip(webClient, check.DownloadUpdateUrl, check.RevitVersion.ToString());
                                }
                            }
                            else
                            {
                                // No installed DLL for this Revit version means the package is
                                // installed fresh.
                                DownloadZip(webClient, check.DownloadUpdateUrl, check.RevitVersion.ToString());

                            }



                        }
                        catch (Exception)
                        {
                        }

                    }



                }


            }

            catch (Exception)
            {

                // Exceptions here are not caught locally and reach OnStartup's catch.
                using var httpClient = new HttpClient();

                // Blocks until the list arrives; a failure throws an AggregateException.
                var download = httpClient.GetStringAsync(CheckUpdate).Result;



                XmlSerializer serializer = new XmlSerializer(typeof(List<AppVersion>));
                var reader = System.Xml.XmlReader.Create(new StringReader(download));
                List<AppVersion> versions = serializer.Deserialize(reader) as List<AppVersion>;

                foreach (var check in versions)
                {
                    try
                    {

                        string currentDllPath = Path.Combine(_revitLocation, check.RevitVersion.ToString(), $"{dllName}.dll");
                        if (File.Exists(currentDllPath))
                        {
                            Version currentversion = AssemblyName.GetAssemblyName(currentDllPath).Version;
                            Version newversion = new Version(check.ApplicationVersion);
                            if (currentversion < newversion)
                            {
                                // Passing null makes DownloadZip go straight to
                                // HttpClientDownloadWithProgress.
                                DownloadZip(null, check.DownloadUpdateUrl, check.RevitVersion.ToString());
                            }
                        }
                        else
                        {
                            DownloadZip(null, check.DownloadUpdateUrl, check.RevitVersion.ToString());

                        }


                    }
                    catch (Exception)
                    {
                    }

                }
            }

        }


        /// <summary>
        /// download file, unzip it to temp folder and move unzipped files to the new location
        /// </summary>
        /// <param name="webClient"></param>
        /// <param name="url"></param>
        /// <param name="revitVersion"></param>
        /// <exception cref="Exception"></exception>
        private void DownloadZip(WebClientEx webClient, string url, string revitVersion)
        {
            // Shared work folder for all versions; it is deleted at the end of every call.
            string NorreviaTemp = Path.Combine(Path.GetTempPath(), "NorreviaTemp");
            string fullzip = NorreviaTemp;
            Directory.CreateDirectory(fullzip);
            // For example, NorreviaTemp\Norrevia2024.zip.
            fullzip = Path.Combine(fullzip, "Norrevia" + revitVersion + ".zip");

            if (File.Exists(fullzip))
            {
                try
                {
                    File.Delete(fullzip);
                }
                catch (Exception)
                {

                    // A leftover zip that can't be deleted is sidestepped with a GUID-suffixed
                    // name.
                    fullzip = Path.Combine(NorreviaTemp, "Norrevia" + revitVersion + Guid.NewGuid().ToString() + ".zip");

                }
            }


            if (webClient != null)
            {
                try
                {
                    // Any WebClient failure falls through to the HttpClient download.
                    webClient.DownloadFile(url, fullzip);
                }
                catch
                {
                    try
                    {



                        // 300 is seconds, so each download may take up to five minutes.
                        using (var client = new HttpClientDownloadWithProgress(url, fullzip, 300))
                        {
                            // The empty dictionary produces an empty query, which replaces any
                            // query string already in the URL.
                            var saveInto = new Dictionary<string, string>();

                            // Task.Run with Wait blocks this thread without running the async work
                            // on the caller's synchronization context.
                            Task.Run(() => client.StartDownload(saveInto)).Wait();
                        }
                    }
                    catch
                    { }
                }
            }
            else
            {
                try
                {
                    //DOWNLOAD ZIP


                    using (var client = new HttpClientDownloadWithProgress(url, fullzip, 300))
                    {
                        var saveInto = new Dictionary<string, string>();

                        Task.Run(() => client.StartDownload(saveInto)).Wait();

                    }


                }


                catch (Exception)
                {

                }

            }

            //UNZIP
            string destinationDirectory = Path.Combine(Path.GetDirectoryName(fullzip), Path.GetFileNameWithoutExtension(fullzip));
            // For example, NorreviaTemp\Norrevia2024. If both downloads failed, the zip is missing
            // and extraction throws to DownloadUpdate's per-entry catch.
            Directory.CreateDirectory(destinationDirectory);
            ZipFile.ExtractToDirectory(fullzip, destinationDirectory);



            //create dir if doesnt exist

            Directory.CreateDirectory(Path.Combine(_revitLocation, revitVersion));
            Directory.CreateDirectory(Path.Combine(_addinLocation, revitVersion));
            // Files from all subfolders of the package are flattened into one target folder per
            // kind.
            var allnewfiles = Directory.GetFiles(destinationDirectory, "*", SearchOption.AllDirectories);
            foreach (var item in allnewfiles)
            {
                // The check is case-sensitive, so ".ADDIN" files go to the plug-in folder.
                if (item.EndsWith(".addin"))
                {
                    try
                    {
                        // Overwrites existing files; a file that can't be copied is skipped
                        // silently.
                        File.Copy(item, Path.Combine(_addinLocation, revitVersion, new FileInfo(item).Name), true);
                    }
                    catch (Exception)
                    {
                    }


                }

                else
                {
                    try
                    {
                        // The installed plug-in DLL isn't locked because Revit loaded the temp
                        // copy, so it can be replaced here.
                        File.Copy(item, Path.Combine(_revitLocation, revitVersion, new FileInfo(item).Name), true);
                    }
                    catch (Exception)
                    {
                    }
                }

            }

            try
            {
                File.Delete(fullzip);
            }
            catch { }
            try
            {
                // The recursive delete also removes the extracted folder and any GUID-named zips.
                Directory.Delete(NorreviaTemp, true);
            }
            catch { }
        }
    }



    /// <summary>
    /// One entry of the update list; each property maps to a child element of the same name.
    /// </summary>
    public class AppVersion
    {
        /// <summary>
        /// Used as the version subfolder name under both install locations.
        /// </summary>
        public int RevitVersion { get; set; }
        /// <summary>
        /// Must parse as a System.Version with two to four parts, or the entry is skipped.
        /// </summary>
        public string ApplicationVersion { get; set; }
        public string DownloadUpdateUrl { get; set; }
    }


    /// <summary>
    /// Downloads a URL to a file in 8 KB chunks over a proxy-aware HttpClient, raising
    /// ProgressChanged after each chunk.
    /// </summary>
    public class HttpClientDownloadWithProgress : IDisposable
    {
        /// <summary>
        /// The total and the percentage are null when the server sends no Content-Length.
        /// </summary>
        public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage);

        public event ProgressChangedHandler ProgressChanged;

        /// <summary>
        /// Created by both constructors and released by Dispose.
        /// </summary>
        public HttpClient HttpClient;

        private readonly string _downloadUrl;
        /// <summary>
        /// Stays null when built with the constructor that has no destination, so StartDownload
        /// needs the first constructor.
        /// </summary>
        private readonly string _destinationFilePath;


        /// <summary>
        /// If the handler exposes a proxy, it is asked which proxy serves this URL. GetProxy
        /// returns the URL itself when the proxy is bypassed, so an equal string clears the proxy.
        /// </summary>
        public HttpClientDownloadWithProgress(string downloadUrl, string destinationFilePath, int timeout)
        {
            _downloadUrl = downloadUrl;
            _destinationFilePath = destinationFilePath;

            var clientHandler = new HttpClientHandler();
            var proxy = clientHandler.Proxy;
            if (proxy != null)
            {
                try
                {
                   var i = proxy.GetProxy(new System.Uri(_downloadUrl)).ToString();

                    if (i != new System.Uri(_downloadUrl).ToString())
                    {
                        clientHandler.UseDefaultCredentials = true;
                        // Routes through the resolved proxy with the user's Windows credentials.
                        clientHandler.Proxy = new System.Net.WebProxy(i, false);
                        clientHandler.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    else
                    {
                        clientHandler.Proxy = null;
                    }
                }
                catch(Exception)
                {
                    clientHandler.Proxy = null;
                }
              
                
            }
           
            // The timeout is in seconds; 300 gives five minutes per request.
            HttpClient = new HttpClient(clientHandler) { Timeout = TimeSpan.FromSeconds(timeout) };
            // Every request carries this fixed User-Agent header.
            HttpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 8.0)");


        }
        /// <summary>
        /// Same proxy setup without a destination file, for calls that only need headers.
        /// </summary>
        public HttpClientDownloadWithProgress(string downloadUrl, int timeout)
        {
            _downloadUrl = downloadUrl;

            var clientHandler = new HttpClientHandler();
            var proxy = clientHandler.Proxy;
            if (proxy != null)
            {
                try
                {
                var i = proxy.GetProxy(new System.Uri(_downloadUrl)).ToString();
                    if (i != new System.Uri(_downloadUrl).ToString())
                    {
                        clientHandler.UseDefaultCredentials = true;
                        clientHandler.Proxy = new System.Net.WebProxy(i, false);
                        clientHandler.Proxy.Credentials = CredentialCache.DefaultCredentials;
                    }
                    else
                    {
                        clientHandler.Proxy = null;
                    }
                }
                catch (Exception)
                {
                    clientHandler.Proxy = null;
                }


            }
            HttpClient = new HttpClient(clientHandler) { Timeout = TimeSpan.FromSeconds(timeout) };
            HttpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 8.0)");


        }


        /// <summary>
        /// The values become the query string; the body is written to the destination file before
        /// this completes.
        /// </summary>
        public async Task<HttpContent> StartDownload(Dictionary<string, string> values)
            => await GetData(values).ConfigureAwait(false);
        /// <summary>
        /// Returns the response content without reading the body into a file.
        /// </summary>
        public async Task<HttpContent> GetHeaders(Dictionary<string, string> values)
           => await GetData(values, true).ConfigureAwait(false);

        /// <summary>
        /// Sends the file as the body of a PUT request and returns the response body as bytes. The
        /// status code isn't checked.
        /// </summary>
        public async Task<byte[]> StartUpload(Dictionary<string, string> values, FileInfo fileInfo)
        {
            var strUrl = "";
            using (var content = new FormUrlEncodedContent(values))
            {
                // The form content is already in memory, so blocking on Result returns at once.
                strUrl = content.ReadAsStringAsync().Result;
            }

            var uriBuilder = new UriBuilder(_downloadUrl);
            uriBuilder.Query = strUrl;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
            using (var inputStream = fileInfo.OpenRead())
            using (HttpResponseMessage response = await HttpClient.PutAsync(uriBuilder.Uri,
                    new StreamContent(inputStream)).ConfigureAwait(false))
            {
                return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A watchdog cancels the request if headers haven't arrived within 6 seconds. On any
        /// failure the request is tried once more, and the second failure propagates to the caller.
        /// </summary>
        private async Task<HttpContent> GetData(Dictionary<string, string> values, bool onlyHeaders = false)
        {
            var url = "";

            using (var content = new FormUrlEncodedContent(values))
            {
                url = content.ReadAsStringAsync().Result;
            }

            var uriBuilder = new UriBuilder(_downloadUrl);
            uriBuilder.Query = url;
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;

            try
            {
                CancellationTokenSource cancellationToken = new CancellationTokenSource();
                var connecttime = false;
                _ = Task.Run(async () =>
                {
                    await Task.Delay(6000);
                    if (!connecttime)
                    {
                        cancellationToken.Cancel();
                    }
                });

                // ResponseHeadersRead streams the body instead of buffering it, and
                // HttpClient.Timeout still limits the whole call.
                using (var response = await HttpClient.GetAsync(uriBuilder.Uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken.Token).ConfigureAwait(false))
                {
                    // Setting this flag stops the watchdog from cancelling once the headers are
                    // in, even if the body is slow.
                    connecttime = true;
                    if (!onlyHeaders)
                    {
                        return await DownloadFileFromHttpResponseMessage(response);
                    }
                    return response.Content;
                }
            }
            catch (Exception)
            {
                //if it fails, try once more
                CancellationTokenSource cancellationToken = new CancellationTokenSource();
                var connecttime = false;
                _ = Task.Run(async () =>
                {
                    await Task.Delay(6000);
                    if (!connecttime)
                    {
                        cancellationToken.Cancel();
                    }
                });

                // Same as the first attempt; a server that answers in 8 seconds both times fails
                // twice and throws OperationCanceledException.
                using (var response = await HttpClient.GetAsync(uriBuilder.Uri, HttpCompletionOption.ResponseHeadersRead, cancellationToken.Token).ConfigureAwait(false))
                {
                    connecttime = true;
                    if (!onlyHeaders)
                    {
                        return await DownloadFileFromHttpResponseMessage(response);
                    }
                    return response.Content;
                }
            }
        }

        private async Task<HttpContent> DownloadFileFromHttpResponseMessage(HttpResponseMessage response)
        {
            // A non-2xx status throws. On the first attempt that triggers the retry in GetData.
            response.EnsureSuccessStatusCode();

            // This is null for chunked responses, which leaves the progress percentage null.
            var totalBytes = response.Content.Headers.ContentLength;

            using (var contentStream = await response.Content.ReadAsStreamAsync())
                await ProcessContentStream(totalBytes, contentStream);

            return response.Content;
        }

        private async Task ProcessContentStream(long? totalDownloadSize, Stream contentStream)
        {
            var totalBytesRead = 0L;
            var buffer = new byte[8192];
            var isMoreToRead = true;

            // FileMode.Create truncates an existing file, and FileShare.None keeps others out
            // while it is written.
            using (var fileStream = new FileStream(_destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None, 8192, true))
            {
                do
                {
                    var bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length);
                    // End of stream: one last progress event reports the final total before the
                    // loop ends.
                    if (bytesRead == 0)
                    {
                        isMoreToRead = false;
                        TriggerProgressChanged(totalDownloadSize, totalBytesRead);
                        continue;
                    }

                    await fileStream.WriteAsync(buffer, 0, bytesRead).ConfigureAwait(false);

                    totalBytesRead += bytesRead;



                    TriggerProgressChanged(totalDownloadSize, totalBytesRead);
                }
                while (isMoreToRead);
            }
        }

        private void TriggerProgressChanged(long? totalDownloadSize, long totalBytesRead)
        {
            if (ProgressChanged == null)
                return;

            // For example, 4096 of 8192 bytes gives 50.0; an unknown total gives null.
            double? progressPercentage = null;
            if (totalDownloadSize.HasValue)
                progressPercentage = Math.Round((double)totalBytesRead / totalDownloadSize.Value * 100, 1);

            ProgressChanged(totalDownloadSize, totalBytesRead, progressPercentage);
        }

        public void Dispose()
        {
            HttpClient?.Dispose();
        }
    }






}
