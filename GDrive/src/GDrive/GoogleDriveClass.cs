/*
 * Exposes Google Drive to a COM host: login, listing of files, and download of one file into a
 * temporary file. initialize reads a registry setting and the running language. login shows a
 * browser form on its own thread, waits for the tokens it returns, refreshes them, and builds the
 * DriveService in m_service. getFilesList needs that service; it pages through all files that are
 * not trashed, writes their titles to a temporary text file and keeps the matching File objects in
 * m_llList. getFileContent indexes into m_llList, so it only works after a successful
 * getFilesList. Errors are logged and then reported to the caller as an E_INVALIDARG COM
 * exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using DriveService = Google.Apis.Drive.v2.DriveService;
using File = Google.Apis.Drive.v2.Data.File;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Net;
using Google.Apis.Util.Store;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Drive.v2.Data;
using jalvinia;


namespace GDrive
{
    [ComVisible(true), GuidAttribute("DD100108-89C3-488D-A6EF-BED48AB69409"),
    ProgId("Natspeak.GoogleDrive")]

    public class GoogleDriveClass : IZalmeroGDrive
    {
        const int MAX_PATH = 260;

        private const string m_sKeyName = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Dragon Systems\\Dragon NaturallySpeaking Components\\Google Drive";

        /// <summary>
        /// Loaded in initialize from the registry value under m_sKeyName; it stays 0 when that
        /// value cannot be read.
        /// </summary>
        private int m_iSaveFetchedFiles = 0;


        /// <summary>
        /// Holds the tokens that the login form fills in; login replaces the whole object with the
        /// form's instance.
        /// </summary>
        public class Autentication
        {
            private string _refreshToken;
            private string _accessToken;

            public string refreshToken { get { return _refreshToken; } set { _refreshToken = value; } }
            public string accessToken  { get { return _accessToken; }  set { _accessToken = value; } }
        }

        public const string CLIENT_ID = "YOUR_CLIENT_ID.apps.googleusercontent.com";
        public const string CLIENT_SECRET = "YOUR_CLIENT_SECRET";

        public Autentication auth = new Autentication();

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetPerSiteCookieDecision(string domain, int decision);

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;
        private const int INTERNET_OPTION_SUPPRESS_BEHAVIOR = 81;

        /// <summary>
        /// The HRESULT used for every failure reported to the COM caller, whatever the actual
        /// cause.
        /// </summary>
        public static long E_INVALIDARG = 0x80070057;

        private DriveService m_service;
        /// <summary>
        /// The files from the last getFilesList, in the same order as the title lines written
        /// there, so a caller's line number is the index for getFileContent.
        /// </summary>
        private List<File> m_llList;
        /// <summary>
        /// When the value is 1, downloads go to a plain .txt file; when it is 0, they go through
        /// EncryptedFile into an .enc file. Nothing in this class changes it from 1.
        /// </summary>
        private int m_iDontEncryptDocBody = 1;


        [DllImport("dd10shrd.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern DNS_LANGS getRunningLanguageEnum();
        public enum DNS_LANGS : uint
        {
           DEU = 1031,//German
           ENX = 1033,//English
           ESP = 1034,//Spanish
           FRA = 1036,//French
           ITA = 1040,//Italian
           NLD = 1043,//Dutch
           JPN = 1041,//Japanese
        }
        /// <summary>
        /// Static, so every instance shares it. initialize sets it, and GetAutenticationURI reads
        /// it to choose the page language.
        /// </summary>
        static public DNS_LANGS m_eLang = DNS_LANGS.ENX;
        static public ClientSecrets secrets = new ClientSecrets
        {
            ClientId = CLIENT_ID,
            ClientSecret = CLIENT_SECRET
        };

        [ComRegisterFunction()]
        public static void RegisterFunction(Type t)
        {
        }

        [ComUnregisterFunction()]
        public static void UnRegisterFunction(Type t)
        {
        }

        public GoogleDriveClass()
        {
        }

        ~GoogleDriveClass()
        {
        }

        /// <summary>
        /// Tries %TMP%/~1, ~2 and so on until the bare name, its .txt and its .enc all do not
        /// exist, then returns the name without an extension. For example, if ~1.txt exists, the
        /// result is ~2. The file is not created here.
        /// </summary>
        private string GetTmpFileName()
        {
            int nameSuffix = 0;
            string fileName;
            string txt;
            do
            {
                nameSuffix++;
                fileName = System.Environment.GetEnvironmentVariable("TMP") + "/~" + nameSuffix;
                txt = fileName + ".txt";
            } while ((System.IO.File.Exists(fileName) || System.IO.File.Exists(txt)) || System.IO.File.Exists(fileName + ".enc"));
            return fileName;
        }

        public void getFileContent(int index, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder fileName, uint size, ref uint size_needed)
        {
            // Buffer-size handshake: size_needed is always MAX_PATH. A caller passing size 0 gets
            // only that value back, and a nonzero size below 260 is rejected.
            size_needed = MAX_PATH;
            if (size >= size_needed)
            {
                if (fileName == null)
                {
                    Logger.Log(Severity.ERR, Subsystem.LMO, "getFileContent() fileName == null");
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }
            }
            else
            {
                //Request for size
                if (size == 0)
                    return;
                else
                {
                    Logger.Log(Severity.ERR, Subsystem.LMO, "getFileContent() size < size_needed");
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }
            }

            // The index must refer to the list from the most recent getFilesList.
            if (index < 0 || index >= m_llList.Count)
            {
                Logger.Log(Severity.ERR, Subsystem.LMO, "getFileContent() index is out of range");
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }

            File file = m_llList[index];

            string downloadUrl;
            try
            {
                // Reading the text/plain export link throws when the file has no export map or no
                // such entry, and the catch then falls back to the direct DownloadUrl.
                downloadUrl = file.ExportLinks["text/plain"];
            }
            catch(Exception /*exc*/)
            {
                downloadUrl = file.DownloadUrl;
            }

            fileName.Clear();
            // The path is written into the caller's buffer before the download starts, so the
            // buffer is filled even if the download later fails.
            fileName.Append(GetTmpFileName() + (m_iDontEncryptDocBody==1 ? ".txt" : ".enc"));
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(downloadUrl);
                // Sends the access token captured by the login form as a bearer token.
                request.Headers.Add("Authorization", "Bearer " + auth.accessToken);
                HttpWebResponse response = null;

                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        System.IO.Stream receiveStream = response.GetResponseStream();

                        EncryptedFile outputEncFile = new EncryptedFile();

                        // With a known length, the body is copied as raw bytes. Otherwise it is
                        // read line by line as text.
                        if (response.ContentLength > 0)
                        {
                            var readBinary = new BinaryReader(receiveStream);
                            var binary = readBinary.ReadBytes((int)response.ContentLength);

                            if (m_iDontEncryptDocBody != 0)
                            {
                                using (FileStream fileOut = new FileStream(fileName.ToString(), FileMode.Create))
                                {
                                    BinaryWriter w = new BinaryWriter(fileOut);
                                    w.Write(binary);
                                    w.Close();
                                }
                            }
                            else
                            {
                                outputEncFile.OpenFile(fileName.ToString());
                                outputEncFile.Write(binary);
                                outputEncFile.Close();
                            }

                            readBinary.Close();
                        }
                        else
                        {
                            string tempDocBody = "";
                            StringBuilder docBody = new StringBuilder();
                            // GetPreamble yields the UTF-8 byte-order mark, which decodes to
                            // U+FEFF, so the saved text begins with that mark.
                            UTF8Encoding encoding = new UTF8Encoding(true);
                            StreamReader reader = new StreamReader(receiveStream);
                            byte[] encOut = encoding.GetPreamble();
                            docBody.Append(System.Text.Encoding.UTF8.GetString(encOut));

                            while (!reader.EndOfStream)
                            {
                                // ReadLine followed by AppendLine turns every line ending into
                                // Environment.NewLine and adds one after the last line.
                                tempDocBody = reader.ReadLine();
                                docBody.AppendLine(tempDocBody);
                            }
                            if (m_iDontEncryptDocBody != 0)
                            {
                                // AppendText writes UTF-8 and appends; the probed name did not
                                // exist, so the file starts empty.
                                StreamWriter writerOut = System.IO.File.AppendText(fileName.ToString());
                                writerOut.Write(docBody.ToString());
                                writerOut.Close();
                            }
                            else
                            {
                                outputEncFile.OpenFile(fileName.ToString());
                                outputEncFile.Write(docBody.ToString());
                                outputEncFile.Close();
                            }

                            reader.Close();
                        }
                    }
                    else
                    {
                        Logger.Log(Severity.ERR, Subsystem.LMO, "getFileContent() invalid response");
                        // This throw is inside the try, so the catches below log it and turn it
                        // into E_INVALIDARG.
                        Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                        return;
                    }
                }
                catch(Exception e)
                {
                    Logger.Log(Severity.ERR, Subsystem.LMO, "getFileContent() invalid response " + e.ToString());
                    // Closes the response carried by a failed request before rethrowing, so the
                    // outer catch reports the error as E_INVALIDARG.
                    WebException wex = e as WebException;
                    if (wex != null && wex.Response != null)
                        wex.Response.Close();
                    throw;
                }
                finally
                {
                    if (response != null)
                        response.Close();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Severity.ERR, Subsystem.LMO, "getFileContent() " + e.ToString());
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }
        }

        /// <summary>
        /// Static flag that retrieveAllFiles sets when a page request is canceled; getFilesList
        /// clears it before and after each listing.
        /// </summary>
        static bool isTaskCanceled = false;

        public void getFilesList  ([MarshalAs(UnmanagedType.LPWStr)] StringBuilder filename, uint size, ref uint size_needed)
        {
            // Uses the same size handshake as getFileContent: size 0 returns MAX_PATH in
            // size_needed without doing anything.
            size_needed = MAX_PATH;
            if (size >= size_needed)
            {
                if (filename == null)
                {
                    Logger.Log(Severity.ERR, Subsystem.LMO, "getFilesList() filename == null");
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }

                // The output path is handed back before the service check, so the caller has a
                // name even when the call then fails.
                string outputName = GetTmpFileName()+".txt";
                filename.Clear();
                filename.Append(outputName);

                if (m_service == null)
                {
                    Logger.Log(Severity.ERR, Subsystem.LMO, "getFilesList() m_service == null");
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }

                isTaskCanceled = false;
                List<File> result = retrieveAllFiles(m_service);

                if (isTaskCanceled)
                {
                    isTaskCanceled = false;
                    // When the listing was canceled, size_needed becomes ~0 (0xFFFFFFFF) to signal
                    // it, no file is written and m_llList keeps its previous contents.
                    size_needed = 0;
                    size_needed = ~size_needed;
                    return;
                }


                m_llList = new List<File>();

                // Create a file to write to.
                StreamWriter sw = System.IO.File.AppendText(outputName);

                foreach (File file in result)
                {
                    try
                    {
                        // The lookup is kept only for its side effect: a non-plain-text file
                        // without a text/plain export throws here and is left out of both the
                        // title file and m_llList.
                        if (file.MimeType != "text/plain")
                        {
                            string downloadUrl = file.ExportLinks["text/plain"];
                        }
                        // Each title goes on its own line, and the line number matches that file's
                        // index in m_llList.
                        sw.WriteLine(file.Title);
                        m_llList.Add(file);
                    }
                    catch (Exception /*exc*/)
                    {
                          Logger.Log(Severity.INFO, Subsystem.LMO, "getFilesList() file: '" + file.Title + "' cannot be converted to text/plain");
                    }
                }
                sw.Close();
            }
            else
            {
                if (size == 0)
                    return;
                Logger.Log(Severity.ERR, Subsystem.LMO, "getFilesList() size < size_needed");
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }
       }

        public void initialize(IntPtr parent)
        {
            try
            {
                // Registry.GetValue returns null when the key is missing, so the int cast throws;
                // the empty catch then leaves the setting at 0.
                m_iSaveFetchedFiles = (int)Registry.GetValue(m_sKeyName, "Save fetched files", 0);
            }
            catch (Exception /*exc*/)
            {
            }
            // The running language picks the hl parameter of the consent page.
            m_eLang = getRunningLanguageEnum();
        }

        public void uninitialize()
        {
        }

        /// <summary>
        /// Builds the OAuth consent URL with a read-only Drive scope and the out-of-band redirect,
        /// so the authorization code is shown to the user. Languages not listed in the switch fall
        /// back to "en"; for example, FRA gives hl=fr.
        /// </summary>
        static public Uri GetAutenticationURI()
        {
            List<string> _PostData = new List<string>();

            string lang;
            switch (m_eLang)
            {
                case DNS_LANGS.ENX:
                    lang = "en";
                    break;
                case DNS_LANGS.DEU:
                    lang = "de";
                    break;
                case DNS_LANGS.ESP:
                    lang = "es";
                    break;
                case DNS_LANGS.FRA:
                    lang = "fr";
                    break;
                case DNS_LANGS.ITA:
                    lang = "it";
                    break;
                case DNS_LANGS.NLD:
                    lang = "nl";
                    break;
                case DNS_LANGS.JPN:
                    lang = "ja";
                    break;
                default:
                    lang = "en";
                    break;
            }
            _PostData.Add("hl=" + lang);
            _PostData.Add("client_id=" + CLIENT_ID);
            _PostData.Add("redirect_uri=urn:ietf:wg:oauth:2.0:oob");

            _PostData.Add("scope=https://www.googleapis.com/auth/drive.readonly");
            _PostData.Add("response_type=code");

            return new Uri("https://accounts.google.com/o/oauth2/auth?" + string.Join("&", _PostData.ToArray()));
        }

        /// <summary>
        /// Auto-reset event: each login waits for exactly one Set from its form thread.
        /// </summary>
        private static EventWaitHandle _waitHandle = new AutoResetEvent(false);
        void MyThreadStartMethod()
        {
            using (brireRen.IEForm MainForm = new brireRen.IEForm(GetAutenticationURI().ToString()))
            {
                // показва го като модален диалог
                MainForm.ShowDialog(); 
                // Replaces auth with the form's tokens, which login reads after the event is set.
                auth = MainForm.auth;
                MainForm.Dispose(); // освобождаваме го, защото е модален диалог
            }

            // Signals the login call that is waiting, after the dialog has closed and auth has
            // been replaced.
            _waitHandle.Set();
        }

        public void login(string name, string password)
        {
             Thread newWindowThread = new Thread(new ThreadStart(MyThreadStartMethod));
             // The form runs on its own single-threaded apartment thread because it hosts a
             // browser.
             newWindowThread.SetApartmentState(ApartmentState.STA);
             newWindowThread.Start();

            // Blocks the COM call until the dialog is closed.
            _waitHandle.WaitOne();
            try
            {
                // An empty token means the form returned no authorization. The throw is caught
                // below and reported as E_INVALIDARG.
                if (String.IsNullOrEmpty(auth.accessToken))
                {
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                    return;
                }

                TokenResponse responde = new TokenResponse();
                responde.AccessToken = auth.accessToken;
                responde.RefreshToken = auth.refreshToken;

                IAuthorizationCodeFlow flow = new GoogleAuthorizationCodeFlow( new GoogleAuthorizationCodeFlow.Initializer
                {
                    ClientSecrets = secrets
                });

                UserCredential uc = new UserCredential(flow, "me", responde);
                // Uses the refresh token to get a new access token synchronously before the
                // service is built; any failure lands in the catch below.
                bool success = uc.RefreshTokenAsync(CancellationToken.None).Result;
                m_service = new DriveService(new BaseClientService.Initializer()
                {
                    HttpClientInitializer = uc,
                    ApplicationName = "Natspeak"
                });
            }
            catch (Exception e)
            {
                Logger.Log(Severity.ERR, Subsystem.LMO, "login() " + e.ToString());
                Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
            }
        }

        public void logout()
        {
            // After logout, m_service is null, so getFilesList fails until login is called again.
            if (m_service != null)
            {
                m_service.Dispose();
                m_service = null;
            }
        }

        /// <summary>
        /// Requests pages of files that are not trashed and follows NextPageToken until it is
        /// empty. A canceled request sets isTaskCanceled and keeps the pages already gathered. Any
        /// other error ends paging and is thrown as E_INVALIDARG.
        /// </summary>
        private static List<File> retrieveAllFiles(DriveService service)
        {
            var result = new List<File>();
            var request = service.Files.List();
            request.Q = @"trashed=false";

            do
            {
                try
                {
                    FileList files = request.Execute();

                    result.AddRange(files.Items);
                    request.PageToken = files.NextPageToken;
                }
                catch (TaskCanceledException e)
                {
                    isTaskCanceled = true;
                    request.PageToken = null;
                    Logger.Log(Severity.ERR, Subsystem.LMO, "An error occurred: " + e.Message);
                }
                catch (Exception e)
                {
                    Logger.Log(Severity.ERR, Subsystem.LMO, "An error occurred: " + e.Message);
                    request.PageToken = null;
                    Marshal.ThrowExceptionForHR((int)E_INVALIDARG);
                }
            } while (!String.IsNullOrEmpty(request.PageToken));
            return result;
        }
    }
}
