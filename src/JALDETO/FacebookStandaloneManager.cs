using System;
using System.IO;

using System.Diagnostics;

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

        }

        /// <param name="permissions">
        /// The permissions that are required by the app (for example "user_photos user_friends", "publish_stream").
        /// </param>
        public static void Login(string[] permissions)
        {
         
        }


        /// <summary>
        /// The parameter is named for PNG bytes, so callers are expected to pass an encoded image,
        /// not raw pixels.
        /// </summary>
        public static void PostImage(byte[] pngData, string imageCaption)
        {
        }

        /// <summary>
        /// Handlers take Process data events, so output from a separate authentication process
        /// reaches this class line by line.
        /// </summary>
        static private void oauth_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
        }

        static private void oauth_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
        }
    }
}
