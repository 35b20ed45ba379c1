using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using DevDiaryControls.Common;

namespace DevDiaryControls
{
    /// <summary>
    /// Makes sure the enabled AI provider has a key that its service accepts. LastErrorCode is 0
    /// when it has; otherwise LastError says why (shown on the main window). Never throws.
    /// </summary>
    public static class DBXCloudAccess
    {
        public static int LastErrorCode;
        public static string LastError = "";

        /// <summary>
        /// One shared client for all checks. A timeout after 30 seconds throws and ends as code 4.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public static async Task<bool> EnsureValidAPIKey()
        {
            try
            {
                var settings = Properties.Settings.Default;
                // Codes: 1 no provider enabled, 2 key missing, 3 key rejected, 4 exception.
                if (!settings.EnableOpenAI && !settings.EnableGeminiAI)
                    return Fail(1, "No AI provider is enabled. Go to Settings->GenAI.");
                // OpenAI is checked first; if both providers are enabled, an OpenAI failure
                // returns before Gemini is tried.
                if (settings.EnableOpenAI)
                {
                    if (string.IsNullOrWhiteSpace(settings.OpenAIKey))
                        return Fail(2, "No OpenAI API key. Go to Settings->GenAI.");
                    var request = new HttpRequestMessage(HttpMethod.Get, OpenAIHelper.OpenAIUrl("v1/models"));
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", settings.OpenAIKey);
                    var response = await client.SendAsync(request);
                    if (!response.IsSuccessStatusCode)
                        return Fail(3, "OpenAI did not accept the API key (" + (int)response.StatusCode + ").");
                }
                if (settings.EnableGeminiAI)
                {
                    if (string.IsNullOrWhiteSpace(settings.GeminiAIKey))
                        return Fail(2, "No Gemini API key. Go to Settings->GenAI.");
                    var response = await client.GetAsync(GoogleGeminiHelper.Url("v1beta/models"));
                    if (!response.IsSuccessStatusCode)
                        return Fail(3, "Gemini did not accept the API key (" + (int)response.StatusCode + ").");
                }
                // The error is cleared only when every enabled provider passes.
                LastErrorCode = 0;
                LastError = "";
                return true;
            }
            catch (Exception ex)
            {
                return Fail(4, "The AI service can't be reached: " + ex.Message);
            }
        }

        /// <summary>
        /// Always returns false, so callers can return its result directly; every failure is also
        /// logged.
        /// </summary>
        private static bool Fail(int code, string message)
        {
            LastErrorCode = code;
            LastError = message;
            LogWrite.WriteLog("EnsureValidAPIKey->" + message);
            return false;
        }
    }
}
