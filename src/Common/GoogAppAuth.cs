/*
 * Keeps three cached Google OAuth user credentials (backup, calendar and recent files), each
 * backed by its own token folder under the user's Personal folder and each authorised from the
 * client secrets in gdrivecred.json with the same scope set. The Authenticate methods reuse a
 * still-valid in-memory token, or wipe the folder and run a fresh consent flow when createNew is
 * true, or reload the stored token when the folder holds any file. The service getters call them
 * first and then build Drive, Sheets, Calendar or Docs clients on the resulting static credential.
 * Revoke methods clear the in-memory credential and Delete methods remove the stored folder,
 * separately.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Calendar.v3;
using Google.Apis.Drive.v3;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Sheets.v4;
using Google.Apis.Util.Store;
using Google.Apis.Docs.v1;
using Google.Apis.Upload;
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Net.Http;
using System.Net.Http.Headers;
using DevDiaryControls;
using DevDiaryControls.Properties;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Google.Apis.Docs.v1.Data;

namespace DevDiaryControls.Common
{
    /// <summary>
    /// All members are static, so every caller in the process shares the same three credential
    /// fields, and a sign-in done through one getter is seen by all the others.
    /// </summary>
    public class GoogAppAuth
    {

        /// <summary>
        /// Backup credential, filled by AuthenticateDefaultCred; it is also copied into the
        /// calendar or recent-files field when those are not set to use a separate account.
        /// </summary>
        private static UserCredential Credential;
        /// <summary>
        /// Calendar credential; it may be the very same object as Credential (see
        /// AuthenticateCalendar).
        /// </summary>
        private static UserCredential CredentialCalendar;
        /// <summary>
        /// Recent-files credential; RefreshAuthenticateRecentFilesCollectToken and GetIdTokenAsync
        /// work only on this one.
        /// </summary>
        private static UserCredential CredentialRecentFiles;
        /// <summary>
        /// Every sign-in path passes this same set, so the backup, calendar and recent-files tokens
        /// all carry identical permissions and any of them can back any service built below.
        /// </summary>
        static string[] Scopes = {
    DriveService.Scope.Drive,
    SheetsService.Scope.Spreadsheets,
    CalendarService.Scope.Calendar,
    CalendarService.Scope.CalendarEventsReadonly,
    DocsService.Scope.DocumentsReadonly,
    "https://www.googleapis.com/auth/userinfo.email",
    "https://www.googleapis.com/auth/userinfo.profile"
};


        /// <summary>
        /// Sent as the client application name by the service getters; the account check in
        /// AuthenticateDefaultCred passes its own literal instead.
        /// </summary>
        static string ApplicationName = "YourDesktopApp";

        /// <summary>
        /// The services' address under the GoogleApiBaseUrl setting; null (Google's own address)
        /// when the setting is empty.
        /// </summary>
        private static string ApiBaseUri(string servicePath)
        {
            string baseUrl = Settings.Default.GoogleApiBaseUrl;
            // The trailing slash is trimmed and one added back, so a setting of "base" or "base/"
            // with "drive/v3/" both give "base/drive/v3/"; Sheets and Docs pass "" and get
            // "base/".
            return string.IsNullOrEmpty(baseUrl) ? null : baseUrl.TrimEnd('/') + "/" + servicePath;
        }
        /// <summary>
        /// Selects the credential GetDocsService signs with; only Backup is tested there, so
        /// Calendar and Recent both use the recent-files credential.
        /// </summary>
        public enum CredToUse { Backup, Calendar, Recent }
        /// <summary>
        /// Returns true when the backup credential is usable: an unexpired in-memory token, a
        /// completed fresh sign-in when createNew is true, or a reloaded stored token that survives
        /// a live Drive account call; any exception is logged and becomes false.
        /// </summary>
        public static bool AuthenticateDefaultCred(bool createNew)
        {
            try
            {

                // This test runs before createNew is looked at, so a call with createNew true
                // while a valid token is held returns true without clearing the folder or
                // prompting.
                if (Credential != null && Credential.Token != null && !Credential.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
                {
                    return true; // Token is still valid
                }

                // FileDataStore is opened with fullPath, so this combined path is used as the
                // directory holding the token file, despite its .json ending.
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                credPath = Path.Combine(credPath, ".credentials/drive-dotnet-quickstart.json");
                if (createNew)
                {
                    try
                    {
                        // Clearing the folder first means AuthorizeAsync below finds no stored
                        // token and opens the browser consent flow; a missing folder makes Delete
                        // throw, which is only logged so the sign-in still goes ahead.
                        Directory.Delete(credPath, true);
                    }
                    catch (Exception ex)
                    {
                        LogWrite.WriteLogGCE("Path-->" + credPath + "Error->" + ex.Message);
                    }
                    Credential = null;
                    LogWrite.WriteLogGCE("in AuthenticateDefaultCred");
                    // The client secrets file is opened relative to the current working directory;
                    // if it is absent the FileStream throws and the outer catch returns false.
                    using (var stream = new FileStream("gdrivecred.json", FileMode.Open, FileAccess.Read))
                    {
                        // Blocking on Result waits for the user to finish consent in the browser;
                        // the token is then stored in credPath under the key "user".
                        Credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                            GoogleClientSecrets.Load(stream).Secrets,
                            Scopes,
                            "user",
                            CancellationToken.None,
                            new FileDataStore(credPath, fullPath: true)).Result;

                        Console.WriteLine("Credential file saved to: " + credPath);
                        if (Credential != null)
                            return true;
                        else
                            return false;
                    }
                }
                else if (CheckEnabledByCheckingFolderContainsFile(credPath))
                {
                    // Reached only when createNew is false, no valid token is in memory and the
                    // token folder holds at least one file; otherwise the final else returns false
                    // without prompting.
                    LogWrite.WriteLogGCE("in AuthenticateDefaultCred");
                    using (var stream = new FileStream("gdrivecred.json", FileMode.Open, FileAccess.Read))
                    {
                        // With a stored token present, AuthorizeAsync loads it rather than
                        // starting a new consent flow.
                        Credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                            GoogleClientSecrets.Load(stream).Secrets,
                            Scopes,
                            "user",
                            CancellationToken.None,
                            new FileDataStore(credPath, fullPath: true)).Result;

                        Console.WriteLine("Credential file saved to: " + credPath);
                        // This client is built only to run the account check below with the
                        // credential just loaded.
                        var service = new DriveService(new BaseClientService.Initializer()
                        {
                            BaseUri = ApiBaseUri("drive/v3/"),
                            HttpClientInitializer = Credential,
                            ApplicationName = "App name"
                        });

                        // This account call makes a live request with the loaded token (Drive is in
                        // the scope set), so a revoked or unusable token throws here and the method
                        // returns false.
                        var about = service.About.Get();
                        // Restricting Fields to "user" limits the About response to the account
                        // details.
                        about.Fields = "user";
                        string emailAddress = about.Execute().User.EmailAddress;
                        if (Credential != null)
                            return true;
                        else
                            return false;
                    }

                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Every failure ends here, including a missing secrets file, an abandoned consent
                // or a rejected token; callers see only false, and the details go to the log.
                LogWrite.WriteLogGCE("Error-->" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reports whether the backup sign-in has been done on this machine by checking that its
        /// token folder exists and is not empty; it neither loads nor validates the token.
        /// </summary>
        public static bool isFileBackUpAuthConfigured()
        {
            string defaultCredPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".credentials/drive-dotnet-quickstart.json");
            if (CheckEnabledByCheckingFolderContainsFile(defaultCredPath))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Follows AuthenticateDefaultCred for the calendar folder, with one addition: when
        /// CalendarAuthDifferent is off and createNew is false, a successful backup check first
        /// copies the backup credential into CredentialCalendar, so the validity test below returns
        /// true and the calendar folder is not read.
        /// </summary>
        public static bool AuthenticateCalendar(bool createNew)
        {
            try
            {
                // AuthenticateDefaultCred may itself reload the backup token and make a live Drive
                // call here; if it fails, CredentialCalendar keeps its previous value and the
                // calendar checks below run as usual.
                if (!Settings.Default.CalendarAuthDifferent && !createNew && AuthenticateDefaultCred(false))
                {
                    CredentialCalendar = Credential;
                }
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                credPath = Path.Combine(credPath, ".credentials/drive-dotnet-quickstart-calendar.json");
                // Unlike the backup method, createNew is checked before the in-memory validity
                // test, so a fresh calendar sign-in always clears the folder and prompts.
                if (createNew)
                {
                    try
                    {
                        // Only the calendar folder is removed; when CredentialCalendar was sharing
                        // the backup object, that object stays set in Credential.
                        Directory.Delete(credPath, true);
                    }
                    catch (Exception ex)
                    {
                        LogWrite.WriteLogGCE("Path-->" + credPath + "Error->" + ex.Message);
                    }
                    CredentialCalendar = null;
                    LogWrite.WriteLogGCE("in AuthenticateDefaultCred");
                    using (var stream = new FileStream("gdrivecred.json", FileMode.Open, FileAccess.Read))
                    {
                        CredentialCalendar = GoogleWebAuthorizationBroker.AuthorizeAsync(
                            GoogleClientSecrets.Load(stream).Secrets,
                            Scopes,
                            "user",
                            CancellationToken.None,
                            new FileDataStore(credPath, fullPath: true)).Result;

                        Console.WriteLine("Credential file saved to: " + credPath);
                        if (CredentialCalendar != null)
                            return true;
                        else
                            return false;
                    }
                }
                else if (CredentialCalendar != null && CredentialCalendar.Token != null && !CredentialCalendar.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
                {
                    return true; // Token is still valid
                }
                else if (CheckEnabledByCheckingFolderContainsFile(credPath))
                {
                    // Unlike the backup path, no live request checks the reloaded calendar token;
                    // success depends only on AuthorizeAsync returning a credential.
                    LogWrite.WriteLogGCE("in AuthenticateDefaultCred");
                    using (var stream = new FileStream("gdrivecred.json", FileMode.Open, FileAccess.Read))
                    {
                        CredentialCalendar = GoogleWebAuthorizationBroker.AuthorizeAsync(
                            GoogleClientSecrets.Load(stream).Secrets,
                            Scopes,
                            "user",
                            CancellationToken.None,
                            new FileDataStore(credPath, fullPath: true)).Result;

                        Console.WriteLine("Credential file saved to: " + credPath);
                        if (CredentialCalendar != null)
                            return true;
                        else
                            return false;
                    }

                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error-->" + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Applies the same non-empty folder test as isFileBackUpAuthConfigured to the calendar
        /// token folder.
        /// </summary>
        public static bool isCalenerCheckConfigured()
        {
            string credPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".credentials/drive-dotnet-quickstart-calendar.json");
            if (CheckEnabledByCheckingFolderContainsFile(credPath))
                return true;
            else
                return false;
        }
        /// <summary>
        /// When RecentFilesAuthDifferent is off and createNew is false, returns the backup result
        /// directly and copies Credential in only on success. Otherwise it clears the folder and
        /// prompts on createNew, refreshes an expired in-memory token, or reloads the recent-files
        /// folder.
        /// </summary>
        public static bool AuthenticateRecentFilesCollect(bool createNew)
        {
            try
            {
                // Because of this early return, the recent-files folder and the refresh path below
                // are used only when a separate account is configured or a new sign-in is
                // requested.
                if (!Settings.Default.RecentFilesAuthDifferent && !createNew)
                {
                    bool CheckOK = AuthenticateDefaultCred(false);
                    if (CheckOK)
                    {
                        CredentialRecentFiles = Credential;
                    }
                    return CheckOK;
                }
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                credPath = Path.Combine(credPath, ".credentials/drive-dotnet-quickstart-recent.json");
                if (createNew)
                {
                    try
                    {
                        // Removing the folder makes AuthorizeAsync below prompt, as in the other
                        // two createNew paths; a failed delete is logged and ignored.
                        Directory.Delete(credPath, true);
                    }
                    catch (Exception ex)
                    {
                        LogWrite.WriteLogGCE("Error deleting credentials directory: " + ex.Message);
                    }
                    CredentialRecentFiles = null;
                    LogWrite.WriteLogGCE("Creating new credentials.");
                    using (var stream = new FileStream("gdrivecred.json", FileMode.Open, FileAccess.Read))
                    {
                        CredentialRecentFiles = GoogleWebAuthorizationBroker.AuthorizeAsync(
                            GoogleClientSecrets.Load(stream).Secrets,
                            Scopes,
                            "user",
                            CancellationToken.None,
                            new FileDataStore(credPath, fullPath: true)).Result;

                        Console.WriteLine("Credential file saved to: " + credPath);
                        return CredentialRecentFiles != null;
                    }
                }
                else if (CredentialRecentFiles != null && CredentialRecentFiles.Token != null)
                {
                    // Unlike the backup and calendar paths, an expired in-memory token is
                    // refreshed in place instead of being reloaded from disk.
                    if (CredentialRecentFiles.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
                    {
                        Console.WriteLine("Token expired. Attempting to refresh.");
                        try
                        {
                            // Wait wraps a failed refresh in an AggregateException, caught below;
                            // success is judged by testing expiry again on the updated token.
                            CredentialRecentFiles.RefreshTokenAsync(CancellationToken.None).Wait();
                            if (!CredentialRecentFiles.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
                            {
                                Console.WriteLine("Token refreshed successfully.");
                                return true;
                            }
                            else
                            {
                                Console.WriteLine("Token refresh failed.");
                                return false;
                            }
                        }
                        catch (Exception ex)
                        {
                            LogWrite.WriteLogGCE("Error refreshing token: " + ex.Message);
                            return false;
                        }
                    }
                    return true; // Token is still valid
                }
                else if (CheckEnabledByCheckingFolderContainsFile(credPath))
                {
                    // Reached with no token in memory; the stored token is loaded without a live
                    // check, as in AuthenticateCalendar.
                    LogWrite.WriteLogGCE("Using cached credentials.");
                    using (var stream = new FileStream("gdrivecred.json", FileMode.Open, FileAccess.Read))
                    {
                        CredentialRecentFiles = GoogleWebAuthorizationBroker.AuthorizeAsync(
                            GoogleClientSecrets.Load(stream).Secrets,
                            Scopes,
                            "user",
                            CancellationToken.None,
                            new FileDataStore(credPath, fullPath: true)).Result;

                        Console.WriteLine("Credential file saved to: " + credPath);
                        return CredentialRecentFiles != null;
                    }
                }
                // Neither an in-memory credential nor a non-empty token folder exists, so the
                // recent-files sign-in has not been set up.
                LogWrite.WriteLogGCE("No valid cached credentials found.");
                return false;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Forces a refresh of CredentialRecentFiles whether or not it has expired, and logs the
        /// new expiry. It returns false when no credential is held or the refresh throws, so an
        /// Authenticate call must have filled the field first.
        /// </summary>
        public static bool RefreshAuthenticateRecentFilesCollectToken()
        {
            try
            {
                // Ensure credentials are not null
                if (CredentialRecentFiles == null)
                {
                    LogWrite.WriteLogGCE("CredentialRecentFiles is null. Unable to refresh token.");
                    return false;
                }

                try
                {
                    Console.WriteLine("Refreshing token for RecentFilesCollect.");
                    CredentialRecentFiles.RefreshTokenAsync(CancellationToken.None).Wait();
                    Console.WriteLine("Token refreshed successfully.");

                    // Expiry is IssuedUtc plus ExpiresInSeconds, with a missing lifetime counted
                    // as 0; a token issued at 10:00:00 with 3599 seconds prints 10:59:59. The
                    // value is used only for the console message.
                    DateTime newExpiryTime = CredentialRecentFiles.Token.IssuedUtc
                        .AddSeconds(CredentialRecentFiles.Token.ExpiresInSeconds ?? 0);
                    Console.WriteLine($"New token expiration time: {newExpiryTime}");
                    return true;
                }
                catch (Exception ex)
                {
                    LogWrite.WriteLogGCE("Error refreshing token: " + ex.Message);
                    return false;
                }

            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Unexpected error: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Applies the non-empty folder test to the recent-files token folder; like the other
        /// checks, it ignores RecentFilesAuthDifferent.
        /// </summary>
        public static bool isRecentFileCollectConfigured()
        {
            string credPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".credentials/drive-dotnet-quickstart-recent.json");
            if (CheckEnabledByCheckingFolderContainsFile(credPath))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Treats a token folder as configured when it exists and directly contains at least one
        /// file. Subfolders are not counted, so an empty folder returns false, and so does a path
        /// that exists only as a file.
        /// </summary>
        public static bool CheckEnabledByCheckingFolderContainsFile(string path)
        {

            if (!Directory.Exists(path))
                return false;
            else
            {
                string[] filesInFolder = Directory.GetFiles(path);

                // Check if there are any files
                if (filesInFolder.Length == 0)
                    return false;
                else
                    return true;
            }

        }
        /// <summary>
        /// Parses token JSON and returns false when expires_in or IssuedUtc is missing, with
        /// property names matched exactly. Otherwise it returns whether IssuedUtc plus expires_in
        /// lies before the current UTC time, so an issue time of 09:00 with 3600 gives true from
        /// 10:00 on. Malformed JSON throws from JObject.Parse instead of returning false.
        /// </summary>
        public static bool ValidateToken(string jsonString)
        {
            // Parse the JSON string
            JObject token = JObject.Parse(jsonString);

            // Check if required fields exist
            if (!token.TryGetValue("expires_in", out JToken expiresInToken) ||
                !token.TryGetValue("IssuedUtc", out JToken issuedUtcToken))
            {
                return false; // Invalid token format
            }

            // Get values and convert correctly
            int expiresIn = expiresInToken.Value<int>(); // Number (seconds)
            // Value<DateTime> needs a value that converts to a date; a value that does not convert
            // throws here.
            DateTime issuedUtc = issuedUtcToken.Value<DateTime>(); // Timestamp

            // Calculate expiry time in UTC
            DateTime expiryTime = issuedUtc.AddSeconds(expiresIn);
            return expiryTime < DateTime.UtcNow;
        }

        /// <summary>
        /// Revokes the backup token with the server and drops the in-memory credential. The stored
        /// folder is left in place, so DeleteToken is needed to stop the token being reloaded. A
        /// failed revoke leaves Credential set.
        /// </summary>
        public static void RevokeToken()
        {
            try
            {
                if (Credential != null)
                {
                    Credential.RevokeTokenAsync(CancellationToken.None).Wait();
                    Credential = null;
                    Console.WriteLine("Token revoked.");
                }
                else
                {
                    Console.WriteLine("No token to revoke.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Calendar counterpart of RevokeToken; when CredentialCalendar is the shared backup
        /// object, the same token is revoked while Credential still refers to it.
        /// </summary>
        public static void RevokeTokenCalendar()
        {
            try
            {
                if (CredentialCalendar != null)
                {
                    CredentialCalendar.RevokeTokenAsync(CancellationToken.None).Wait();
                    CredentialCalendar = null;
                    Console.WriteLine("Token revoked.");
                }
                else
                {
                    Console.WriteLine("No token to revoke.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Makes sure the recent-files credential is present and unexpired, calling
        /// AuthenticateRecentFilesCollect if it is not. It then returns the string
        /// ITokenAccess.GetAccessTokenForRequestAsync yields when passed targetAudience; failures
        /// are logged and rethrown.
        /// </summary>
        public static async Task<string> GetIdTokenAsync(string targetAudience)
        {
            try
            {
                // Ensure the credential is initialized and authenticated
                if (CredentialRecentFiles == null || CredentialRecentFiles.Token == null ||
                    CredentialRecentFiles.Token.IsExpired(Google.Apis.Util.SystemClock.Default))
                {
                    // Re-authenticate if the credential is null or expired
                    bool isAuthenticated = AuthenticateRecentFilesCollect(false); // Set createNew to false for normal authentication
                    // AuthenticateRecentFilesCollect may leave CredentialRecentFiles null while
                    // returning true when it falls back to the backup sign-in, which makes the
                    // access below throw.
                    if (!isAuthenticated)
                    {
                        throw new Exception("Authentication failed. Unable to retrieve credentials.");
                    }
                }

                // UserCredential implements ITokenAccess, so this branch throws only when
                // CredentialRecentFiles is null at this point.
                if (!(CredentialRecentFiles is ITokenAccess tokenAccess))
                {
                    throw new Exception("The current credential does not support ID token generation.");
                }

                // Generate an ID token for the target audience
                return await tokenAccess.GetAccessTokenForRequestAsync(targetAudience);
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error generating ID Token: " + ex.Message);
                // A bare throw keeps the original stack trace for the caller.
                throw; // Re-throw the exception for further handling
            }
        }


        /// <summary>
        /// Recent-files counterpart of RevokeToken; when the credential was copied from the backup
        /// one, this also revokes the backup token.
        /// </summary>
        public static void RevokeTokenRecentFiles()
        {
            try
            {
                if (CredentialRecentFiles != null)
                {
                    CredentialRecentFiles.RevokeTokenAsync(CancellationToken.None).Wait();
                    CredentialRecentFiles = null;
                    Console.WriteLine("Token revoked.");
                }
                else
                {
                    Console.WriteLine("No token to revoke.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Removes the stored backup token so that later checks report the backup sign-in as not
        /// configured. The in-memory Credential is not cleared, so a valid cached token keeps
        /// working until it expires.
        /// </summary>
        public static void DeleteToken()
        {

            try
            {
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                credPath = Path.Combine(credPath, ".credentials/drive-dotnet-quickstart.json");
                if (File.Exists(credPath))
                {
                    System.IO.File.Delete(credPath);
                    Console.WriteLine("Authentication token revoked.");
                }
                else
                {
                    Console.WriteLine("No authentication token found.");
                }
                // The token store is a directory at this path, so this recursive delete is what
                // removes the saved token files.
                if (Directory.Exists(credPath))
                {
                    Directory.Delete(credPath, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Removes the calendar token folder in the same way; CredentialCalendar is left as it is.
        /// </summary>
        public static void DeleteTokenCalendar()
        {
            try
            {
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                credPath = Path.Combine(credPath, ".credentials/drive-dotnet-quickstart-calendar.json");
                if (File.Exists(credPath))
                {
                    System.IO.File.Delete(credPath);
                    Console.WriteLine("Authentication token revoked.");
                }
                else
                {
                    Console.WriteLine("No authentication token found.");
                }
                if (Directory.Exists(credPath))
                {
                    Directory.Delete(credPath, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Removes the recent-files token folder in the same way; CredentialRecentFiles is left as
        /// it is.
        /// </summary>
        public static void DeleteTokenRecent()
        {
            try
            {
                string credPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                credPath = Path.Combine(credPath, ".credentials/drive-dotnet-quickstart-recent.json");
                if (File.Exists(credPath))
                {
                    System.IO.File.Delete(credPath);
                    Console.WriteLine("Authentication token revoked.");
                }
                else
                {
                    Console.WriteLine("No authentication token found.");
                }
                if (Directory.Exists(credPath))
                {
                    Directory.Delete(credPath, true);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Revokes only when the backup credential is valid or can be loaded, then always deletes
        /// the stored folder; if authentication fails, the token is removed locally without being
        /// revoked.
        /// </summary>
        public static void RevokenRemoveToken()
        {
            // createNew is false, so this never opens a consent prompt; it may reload the token
            // from disk only so that it can be revoked.
            if (AuthenticateDefaultCred(false))
            {
                RevokeToken();
            }
            DeleteToken();
        }

        /// <summary>
        /// The authentication result is ignored, so the service is built on whatever Credential
        /// holds afterwards, which may be null when no backup sign-in exists.
        /// </summary>
        public static DriveService GetDriveService()
        {

            AuthenticateDefaultCred(false);
            // Create Drive API service.
            return new DriveService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri("drive/v3/"),
                HttpClientInitializer = Credential,
                ApplicationName = ApplicationName,
            });
        }

        /// <summary>
        /// Same pattern on the recent-files credential, which is the backup object copied in by
        /// AuthenticateRecentFilesCollect when no separate account is configured.
        /// </summary>
        public static DriveService GetDriveServiceRecentFiles()
        {
            AuthenticateRecentFilesCollect(false);
            return new DriveService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri("drive/v3/"),
                HttpClientInitializer = CredentialRecentFiles,
                ApplicationName = ApplicationName,
            });

        }
        public static SheetsService GetSheetsService()
        {

            // Sheets client on the backup credential; the empty servicePath means a configured
            // base URL is used without a service suffix.
            AuthenticateDefaultCred(false);
            return new SheetsService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri(""),
                HttpClientInitializer = Credential,
                ApplicationName = ApplicationName,
            });
        }
        /// <summary>
        /// Reads the credential through GetRecentFileCred after authenticating; this is the same
        /// field GetDriveServiceRecentFiles uses directly.
        /// </summary>
        public static SheetsService GetSheetServiceRecentFiles()
        {
            AuthenticateRecentFilesCollect(false);
            UserCredential CredRecent = GetRecentFileCred();
            return new SheetsService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri(""),
                HttpClientInitializer = CredRecent,
                ApplicationName = ApplicationName
            });
        }

        /// <summary>
        /// Calendar client on CredentialCalendar, which AuthenticateCalendar may have pointed at
        /// the backup credential.
        /// </summary>
        public static CalendarService GetCalendarService()
        {
            AuthenticateCalendar(false);
            return new CalendarService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri("calendar/v3/"),
                HttpClientInitializer = CredentialCalendar,
                ApplicationName = ApplicationName,
            });
        }
        /// <summary>
        /// Authenticates the chosen credential, ignoring the result, and builds a Docs client on
        /// whatever that field then holds.
        /// </summary>
        public static DocsService GetDocsService(CredToUse cred)
        {
            UserCredential UsedCred;
            if (cred == CredToUse.Backup)
            {
                AuthenticateDefaultCred(false);
                UsedCred = Credential;
            }
            else
            {
                AuthenticateRecentFilesCollect(false);
                UsedCred = CredentialRecentFiles;
            }

            return new DocsService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri(""),
                HttpClientInitializer = UsedCred,
                ApplicationName = ApplicationName,
            });
        }

        /// <summary>
        /// Returns the field as it is, without authenticating; it stays null until an Authenticate
        /// call in this class has set it.
        /// </summary>
        public static UserCredential GetRecentFileCred()
        {
            return CredentialRecentFiles;
        }
        /// <summary>
        /// Likewise returns the backup credential without authenticating.
        /// </summary>
        public static UserCredential GetDefaultCred()
        {
            return Credential;
        }
        /// <summary>
        /// Builds the same kind of client as GetDriveServiceRecentFiles.
        /// </summary>
        public static DriveService GetRecentFileService()
        {
            AuthenticateRecentFilesCollect(false);
            return new DriveService(new BaseClientService.Initializer()
            {
                BaseUri = ApiBaseUri("drive/v3/"),
                HttpClientInitializer = CredentialRecentFiles,
                ApplicationName = ApplicationName,
            });
        }

        /// <summary>
        /// Lists timed events on the primary calendar that start between now and
        /// CalendarReminderBefore minutes from now, in start order. For each it returns the
        /// summary, the local start time as short general text, and the web link.
        /// </summary>
        public static List<object[]> GetNext2MinuteEventNames()
        {

            DateTime now = DateTime.Now;
            DateTime TimeMin = now;
            // CalendarReminderBefore is in minutes; with 5 and a current time of 14:00, the window
            // runs from 14:00 to 14:05.
            DateTime TimeMax = now.AddMinutes(Settings.Default.CalendarReminderBefore);
            // GetCalendarService does not report a failed authentication, so an unusable calendar
            // credential surfaces as an exception from Execute below, which this method does not
            // catch.
            CalendarService calendarService = GoogAppAuth.GetCalendarService();

            string calendarId = "primary"; // Use "primary" for the user's primary calendar
            var request = calendarService.Events.List(calendarId);
            request.TimeMin = TimeMin;
            request.TimeMax = TimeMax;
            request.ShowDeleted = false;
            // SingleEvents expands recurring events into separate occurrences, which the Calendar
            // API requires when ordering by start time.
            request.SingleEvents = true;
            request.OrderBy = Google.Apis.Calendar.v3.EventsResource.ListRequest.OrderByEnum.StartTime;

            var events = request.Execute().Items;
            List<object[]> listUpcomingEvent = new List<object[]>();
            // Filter events within the desired time range in local time
            foreach (var eventItem in events)
            {
                // Each item is checked again below because the API's TimeMin bounds event end
                // times, so events already under way are also returned; the local test keeps only
                // those that start inside the window.
                LogWrite.WriteLogGCE("Filtering events");
                // All-day events have no Start.DateTime and are skipped.
                if (eventItem.Start.DateTime.HasValue &&
                    eventItem.Start.DateTime.Value.ToLocalTime() >= now &&
                    eventItem.Start.DateTime.Value.ToLocalTime() <= TimeMax)
                {
                    // Each row is a three-element array of summary, formatted start and link, and
                    // callers read it by position.
                    object[] value = new object[3];
                    value[0] = eventItem.Summary;
                    // "g" is the current culture's short date plus short time pattern.
                    value[1] = eventItem.Start.DateTime.Value.ToLocalTime().ToString("g"); // Convert to local time for display
                    value[2] = eventItem.HtmlLink;
                    listUpcomingEvent.Add(value);
                    LogWrite.WriteLogGCE("Event found ->" + eventItem.Summary);
                }
            }
            // An empty list means no timed event starts within the window.
            return listUpcomingEvent;
        }
    }
}
