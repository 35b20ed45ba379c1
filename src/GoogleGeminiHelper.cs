using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevDiaryControls.Common;
using Newtonsoft.Json.Linq;

namespace DevDiaryControls
{
    /// <summary>
    /// Gemini (Generative Language API) client, the twin of OpenAIHelper: document embeddings kept
    /// in the Embeddings table, questions over them, filing temp files into projects and audio
    /// minutes. The service address is the GeminiBaseUrl setting.
    /// </summary>
    public static class GoogleGeminiHelper
    {
        public class TopMatch
        {
            public string fileName;
            public double similarity;
        }

        public static string error = "";
        public static bool highlights;
        public static bool tasks;
        public static List<TopMatch> topMatches = new List<TopMatch>();

        private const string ContentModel = "gemini-1.5-flash";
        private const string EmbeddingModel = "text-embedding-004";
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromMinutes(10) };
        private static readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        private static CancellationTokenSource allDocCancel;
        private static Thread allDocThread;

        /// <summary>
        /// Starts, once, the background pass that embeds all eligible documents whenever
        /// CommonDataArea.AllDocEmbeddingTrigger is set.
        /// </summary>
        public static void Init()
        {
            if (allDocThread != null)
                return;
            allDocThread = new Thread(() =>
            {
                while (true)
                {
                    CommonDataArea.AllDocEmbeddingTrigger.WaitOne();
                    if (Properties.Settings.Default.EnableGeminiAI)
                        EmbedDocuments(new DataManager().getDocumentsEligibleForEmbedding(), null, CancellationToken.None).Wait();
                }
            }) { IsBackground = true };
            allDocThread.Start();
        }

        /// <summary>
        /// True when a previous call left an error, after logging and showing it.
        /// </summary>
        public static bool CheckForError()
        {
            if (!string.IsNullOrEmpty(error))
            {
                LogWrite.WriteLogTranscribe("Gemini Error-->" + error);
                MessageBox.Show("Gemini API error " + error);
                return true;
            }
            return false;
        }

        public static void StartEmbeddingThreadFromUI(ProgressBar progressBar)
        {
            Task.Run(() => EmbedDocuments(new DataManager().getDocumentsToEmbed(), progressBar, CancellationToken.None));
        }

        public static void AllDocEmbeddingThreadFunctionWithProgressUpdate(ProgressBar progressBar)
        {
            allDocCancel = new CancellationTokenSource();
            CancellationToken token = allDocCancel.Token;
            Task.Run(() => EmbedDocuments(new DataManager().getDocumentsEligibleForEmbedding(), progressBar, token));
        }

        public static void CancelAllDocEmbeddingThreadFunction()
        {
            allDocCancel?.Cancel();
        }

        /// <summary>
        /// Embeds each document's text in chunks into the Embeddings table; AddToLLM becomes 10,
        /// or -1 when the document can't be embedded. One run at a time.
        /// </summary>
        private static async Task EmbedDocuments(DataSet documents, ProgressBar progressBar, CancellationToken cancel)
        {
            if (!semaphore.Wait(0))
                return;
            try
            {
                DataManager dataManager = new DataManager();
                DataRowCollection rows = documents.Tables["Documents"].Rows;
                ShowProgress(progressBar, 0, true);
                for (int i = 0; i < rows.Count && !cancel.IsCancellationRequested; i++)
                {
                    DataRow row = rows[i];
                    bool embedded = await EmbedDocument(dataManager, row);
                    dataManager.UpdateDocument(row["DocumentID"].ToString(), "AddToLLM",
                        (embedded ? DataManager.LLMStatus_EmbeddingCreated : DataManager.LLMStatus_EmbeddingsFailed).ToString());
                    ShowProgress(progressBar, (i + 1) * 100 / rows.Count, true);
                }
            }
            catch (Exception ex)
            {
                error = "Embedding->" + ex.Message;
                LogWrite.WriteLogTranscribe("Gemini embedding failed->" + ex.Message);
            }
            finally
            {
                semaphore.Release();
                ShowProgress(progressBar, 0, false);
            }
        }

        private static void ShowProgress(ProgressBar progressBar, int value, bool visible)
        {
            if (progressBar == null || !progressBar.IsHandleCreated)
                return;
            progressBar.BeginInvoke(new Action(() =>
            {
                progressBar.Value = Math.Min(100, value);
                progressBar.Visible = visible;
            }));
        }

        private static async Task<bool> EmbedDocument(DataManager dataManager, DataRow row)
        {
            string uri = row["DocumentURI"].ToString();
            string fullPath = uri.StartsWith("http") ? uri : Properties.Settings.Default.DocFolder + uri;
            string text = DocumentText(fullPath);
            if (string.IsNullOrWhiteSpace(text))
            {
                LogWrite.WriteLogTranscribe("No text to embed in " + fullPath);
                return false;
            }
            string fileName = row["DocumentName"].ToString();
            string projectName = row["ProjectName"].ToString();
            string chunkFolder = Path.Combine(Properties.Settings.Default.DocFolder, "GeminiEmbeddings");
            Directory.CreateDirectory(chunkFolder);
            dataManager.DeleteEmbeddingEntry(fileName, projectName);
            string[] chunks = OpenAIHelper.SplitTextIntoChunks(text, 2000);
            for (int i = 0; i < chunks.Length; i++)
            {
                float[] vector = await EmbedText(chunks[i]);
                if (vector == null)
                    return false;
                string textFile = Path.Combine(chunkFolder, row["DocumentID"] + "_" + (i + 1) + ".txt");
                File.WriteAllText(textFile, chunks[i]);
                byte[] bytes = new byte[vector.Length * sizeof(float)];
                Buffer.BlockCopy(vector, 0, bytes, 0, bytes.Length);
                dataManager.AddEmbeddingEntry(fullPath, fileName, projectName, textFile, bytes, (i + 1).ToString(),
                    row["PojectID"].ToString(), row["DocumentID"].ToString());
            }
            return true;
        }

        /// <summary>
        /// Text of a local file or Google link, through the same extraction OpenAIHelper uses.
        /// </summary>
        private static string DocumentText(string pathOrUrl)
        {
            if (pathOrUrl.StartsWith("https://docs.google.com/document"))
                return OpenAIHelper.GoogleDocumentToText(pathOrUrl);
            if (pathOrUrl.StartsWith("https://docs.google.com/spreadsheets"))
                return OpenAIHelper.GoogleSheetToText(pathOrUrl);
            if (pathOrUrl.StartsWith("https://drive.google.com/file"))
                return OpenAIHelper.DownloadAndExtractTextFromGoogleDrive(pathOrUrl);
            if (pathOrUrl.StartsWith("http"))
                return null;
            return OpenAIHelper.ReadDocument(pathOrUrl);
        }

        /// <summary>
        /// Ranks the stored chunks by cosine similarity with the question; fills topMatches and
        /// returns the best chunks' text ("" when nothing is stored, null on failure).
        /// </summary>
        public static async Task<string> SearchEmbeddings(List<DataRow> rows, string question)
        {
            error = "";
            topMatches = new List<TopMatch>();
            float[] questionEmbedding = await EmbedText(question);
            if (questionEmbedding == null)
                return null;
            double[] questionVector = questionEmbedding.Select(v => (double)v).ToArray();
            var ranked = rows.Select(r =>
            {
                byte[] bytes = (byte[])r["Embedding"];
                float[] vector = new float[bytes.Length / sizeof(float)];
                Buffer.BlockCopy(bytes, 0, vector, 0, bytes.Length);
                return new { Row = r, Similarity = OpenAIHelper.CalculateCosineSimilarity(questionVector, vector.Select(v => (double)v).ToArray()) };
            }).OrderByDescending(m => m.Similarity).Take(3).ToList();
            topMatches = ranked.Select(m => new TopMatch { fileName = m.Row["FileFullPath"].ToString(), similarity = m.Similarity }).ToList();
            return string.Join("\n\n", ranked.Select(m => File.Exists(m.Row["TextFilePath"].ToString()) ? File.ReadAllText(m.Row["TextFilePath"].ToString()) : ""));
        }

        public static async Task<string> AskGeminiAsync(string question, string context, string conversationHistory)
        {
            error = "";
            string prompt = "Answer the question using only the context below. Answer only if you are sure.\n"
                + "Context:\n" + context + "\n"
                + (conversationHistory != null ? "Conversation history:\n" + conversationHistory + "\n" : "")
                + "Question: " + question;
            return ResponseText(await GenerateContent(new JArray(new JObject { ["text"] = prompt })));
        }

        public static async Task<JObject> MatchLocalFileToProjectAsync(string filePath)
        {
            try
            {
                string mimeType = MimeType(filePath);
                var parts = new JArray(
                    new JObject { ["text"] = MatchPrompt(Path.GetFileName(filePath)) },
                    mimeType.StartsWith("text/")
                        ? new JObject { ["text"] = File.ReadAllText(filePath) }
                        : new JObject { ["inline_data"] = new JObject { ["mime_type"] = mimeType, ["data"] = Convert.ToBase64String(File.ReadAllBytes(filePath)) } });
                return await GenerateContent(parts) ?? new JObject { ["error"] = error };
            }
            catch (Exception ex)
            {
                return new JObject { ["error"] = ex.Message };
            }
        }

        public static async Task<JObject> MatchGoogleDriveUrlToProjAsync(string url)
        {
            try
            {
                string text = DocumentText(url);
                if (string.IsNullOrWhiteSpace(text))
                    return new JObject { ["error"] = "No text could be read from " + url };
                var parts = new JArray(new JObject { ["text"] = MatchPrompt(url) }, new JObject { ["text"] = text });
                return await GenerateContent(parts) ?? new JObject { ["error"] = error };
            }
            catch (Exception ex)
            {
                return new JObject { ["error"] = ex.Message };
            }
        }

        private static string MatchPrompt(string fileName)
        {
            StringBuilder prompt = new StringBuilder("Which of these projects does the attached file \"" + fileName + "\" belong to? "
                + "Answer with a JSON array in a ```json block, each item with ProjectID, ProjectName, DocumentDesc (one line describing the file) and Category, best match first.\nProjects:\n");
            foreach (DataRow project in new DataManager().getProjectsList(null, true).Tables[0].Rows)
                prompt.AppendLine("ProjectID: " + project["PojectID"] + " | ProjectName: " + project["ProjectName"] + " | Desc: " + project["Desc"]);
            return prompt.ToString();
        }

        private static string MimeType(string filePath)
        {
            switch (Path.GetExtension(filePath).ToLower())
            {
                case ".pdf": return "application/pdf";
                case ".rtf": return "text/rtf";
                case ".csv": return "text/csv";
                case ".png": return "image/png";
                case ".jpeg":
                case ".jpg": return "image/jpeg";
                case ".webp": return "image/webp";
                case ".heic": return "image/heic";
                case ".heif": return "image/heif";
                case ".wav": return "audio/wav";
                case ".mp3": return "audio/mp3";
                default: return "application/octet-stream";
            }
        }

        /// <summary>Starts a Files API resumable upload; the upload address, or null.</summary>
        public static async Task<string> StartResumableUploadAsync(string filePath)
        {
            try
            {
                error = "";
                var request = new HttpRequestMessage(HttpMethod.Post, Url("upload/v1beta/files"))
                {
                    Content = new StringContent(new JObject { ["file"] = new JObject { ["display_name"] = Path.GetFileName(filePath) } }.ToString(), Encoding.UTF8, "application/json")
                };
                request.Headers.Add("X-Goog-Upload-Protocol", "resumable");
                request.Headers.Add("X-Goog-Upload-Command", "start");
                request.Headers.Add("X-Goog-Upload-Header-Content-Length", new FileInfo(filePath).Length.ToString());
                request.Headers.Add("X-Goog-Upload-Header-Content-Type", MimeType(filePath));
                var response = await client.SendAsync(request);
                if (!response.IsSuccessStatusCode || !response.Headers.TryGetValues("X-Goog-Upload-URL", out var urls))
                {
                    error = "StartResumableUpload->" + response.StatusCode + " " + await response.Content.ReadAsStringAsync();
                    return null;
                }
                return urls.First();
            }
            catch (Exception ex)
            {
                error = "StartResumableUpload->" + ex.Message;
                return null;
            }
        }

        /// <summary>Uploads the file's bytes and finalizes the upload; the file's URI, or null.</summary>
        public static async Task<string> UploadFileAsync(string filePath, string uploadUrl)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, uploadUrl) { Content = new ByteArrayContent(File.ReadAllBytes(filePath)) };
                request.Headers.Add("X-Goog-Upload-Command", "upload, finalize");
                request.Headers.Add("X-Goog-Upload-Offset", "0");
                var response = await client.SendAsync(request);
                string body = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    error = "UploadFile->" + response.StatusCode + " " + body;
                    return null;
                }
                return JObject.Parse(body)["file"]?["uri"]?.ToString();
            }
            catch (Exception ex)
            {
                error = "UploadFile->" + ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Minutes of the uploaded audio in the "##" heading / "**bold**" form, with Highlights and
        /// Tasks parts when those flags are set; null on failure.
        /// </summary>
        public static async Task<string> GenerateContentFromAudioFileAsync(string fileUri, CommonDataArea.TransciptMode mode)
        {
            error = "";
            string style = mode == CommonDataArea.TransciptMode.Regular ? "a readable report of the whole discussion, keeping its content and meaning"
                : mode == CommonDataArea.TransciptMode.Enhnaced ? "an enhanced, elaborated document of the discussion"
                : "a summary of the discussion as bullet points";
            string prompt = "Write meeting minutes of this audio recording as " + style + ". Start with the subject as **Subject: ...**, "
                + "use lines starting with ## for headings and **...** for bold text."
                + (highlights ? " Add a **Highlights** part with the key points." : "")
                + (tasks ? " Add a **Tasks** part listing the action items." : "");
            var parts = new JArray(
                new JObject { ["text"] = prompt },
                new JObject { ["file_data"] = new JObject { ["mime_type"] = "audio/wav", ["file_uri"] = fileUri } });
            return ResponseText(await GenerateContent(parts));
        }

        public static async Task<float[]> EmbedText(string text)
        {
            try
            {
                var body = new JObject
                {
                    ["model"] = "models/" + EmbeddingModel,
                    ["content"] = new JObject { ["parts"] = new JArray(new JObject { ["text"] = text }) }
                };
                var response = await client.PostAsync(Url("v1beta/models/" + EmbeddingModel + ":embedContent"), new StringContent(body.ToString(), Encoding.UTF8, "application/json"));
                string answer = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    error = "Embedding->" + response.StatusCode + " " + answer;
                    return null;
                }
                return JObject.Parse(answer)["embedding"]["values"].Select(v => (float)v).ToArray();
            }
            catch (Exception ex)
            {
                error = "Embedding->" + ex.Message;
                return null;
            }
        }

        /// <summary>The raw generateContent response, or null with error set.</summary>
        private static async Task<JObject> GenerateContent(JArray parts)
        {
            try
            {
                var body = new JObject { ["contents"] = new JArray(new JObject { ["role"] = "user", ["parts"] = parts }) };
                var response = await client.PostAsync(Url("v1beta/models/" + ContentModel + ":generateContent"), new StringContent(body.ToString(), Encoding.UTF8, "application/json"));
                string answer = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    error = "GenerateContent->" + response.StatusCode + " " + answer;
                    return null;
                }
                return JObject.Parse(answer);
            }
            catch (Exception ex)
            {
                error = "GenerateContent->" + ex.Message;
                return null;
            }
        }

        private static string ResponseText(JObject response)
        {
            string text = response?["candidates"]?[0]?["content"]?["parts"]?[0]?["text"]?.ToString();
            if (response != null && text == null)
                error = "No answer in the response";
            return text;
        }

        /// <summary>An address under the GeminiBaseUrl setting, with the API key.</summary>
        internal static string Url(string path)
        {
            return Properties.Settings.Default.GeminiBaseUrl.TrimEnd('/') + "/" + path + "?key=" + Uri.EscapeDataString(Properties.Settings.Default.GeminiAIKey ?? "");
        }
    }
}
