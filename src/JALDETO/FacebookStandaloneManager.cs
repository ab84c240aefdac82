using System;
using System.IO;

using System.Diagnostics;
using System.Net.Http;

namespace JALDETO
{
    /// <summary>
    /// This class provides a simple interface to Facebook authentication and to make Facebook API calls
    /// </summary>
    class FacebookStandaloneManager
    {
        static String appId;
        static String[] permissions;
        static string accessToken;
        static string authError;

        /// <summary>
        /// Settings: the command line of the authentication helper (appId and permissions are
        /// added to it) and the address of the Graph server. The host and tests point them at
        /// this machine through FACEBOOK_AUTH_HELPER and FACEBOOK_GRAPH_URL.
        /// </summary>
        public static string AuthHelper = Environment.GetEnvironmentVariable("FACEBOOK_AUTH_HELPER") ?? "facebook-auth";
        public static string GraphUrl = Environment.GetEnvironmentVariable("FACEBOOK_GRAPH_URL") ?? "http://localhost:8931/";

        /// <summary>
        /// Raised with the standard success delegate once a login completes; subscribers need the
        /// static event, so attach before calling Login.
        /// </summary>
        public static event SuccessEventHandler AuthSucceeded;

        /// <summary>
        /// Raised when login fails; nothing else in this class reports a failed authentication.
        /// </summary>
        public static event ErrorEventHandler AuthFailed;

        public static event SuccessEventHandler ImageUploadSucceeded;

        public static event ErrorEventHandler ImageUploadFailed;

        /// <summary>
        /// Initialize the FacebookStandaloneManager.
        /// </summary>
        /// <param name="appId">
        /// The Id of the Facebook App.
        /// </param>
        public static void Init(String appId)
        {
            FacebookStandaloneManager.appId = appId;
        }

        public static bool IsLoggedIn { get { return accessToken != null; } }

        /// <param name="permissions">
        /// The permissions that are required by the app (for example "user_photos user_friends", "publish_stream").
        /// </param>
        public static void Login(string[] permissions)
        {
            FacebookStandaloneManager.permissions = permissions;
            accessToken = null;
            authError = null;

            string[] command = AuthHelper.Split(new[] { ' ' }, 2);
            Process oauth = new Process();
            oauth.StartInfo = new ProcessStartInfo(command[0], (command.Length > 1 ? command[1] + " " : "") + appId + " " + String.Join(",", permissions));
            oauth.StartInfo.UseShellExecute = false;
            oauth.StartInfo.RedirectStandardOutput = true;
            oauth.StartInfo.RedirectStandardError = true;
            oauth.OutputDataReceived += oauth_OutputDataReceived;
            oauth.ErrorDataReceived += oauth_ErrorDataReceived;
            try
            {
                oauth.Start();
                oauth.BeginOutputReadLine();
                oauth.BeginErrorReadLine();
                oauth.WaitForExit();
            }
            catch (Exception e)
            {
                authError = e.Message;
            }

            if (accessToken != null)
            {
                if (AuthSucceeded != null)
                    AuthSucceeded();
            }
            else if (AuthFailed != null)
                AuthFailed(authError ?? "no access token");
        }


        /// <summary>
        /// Callers pass an encoded JPEG image, not raw pixels.
        /// </summary>
        public static void PostImage(byte[] jpegData, string imageCaption)
        {
            string error = null;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    ByteArrayContent content = new ByteArrayContent(jpegData);
                    content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/jpeg");
                    string url = GraphUrl + "me/photos?access_token=" + Uri.EscapeDataString(accessToken ?? "")
                        + "&message=" + Uri.EscapeDataString(imageCaption);
                    HttpResponseMessage response = client.PostAsync(url, content).Result;
                    if (!response.IsSuccessStatusCode)
                        error = response.StatusCode.ToString();
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }

            if (error == null)
            {
                if (ImageUploadSucceeded != null)
                    ImageUploadSucceeded();
            }
            else if (ImageUploadFailed != null)
                ImageUploadFailed(error);
        }

        /// <summary>
        /// Handlers take Process data events, so output from a separate authentication process
        /// reaches this class line by line.
        /// </summary>
        static private void oauth_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (e.Data != null && e.Data.StartsWith("access_token="))
                accessToken = e.Data.Substring("access_token=".Length);
        }

        static private void oauth_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!String.IsNullOrEmpty(e.Data))
                authError = e.Data;
        }
    }
}
