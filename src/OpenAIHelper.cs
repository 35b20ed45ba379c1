/*
 * Builds and searches a local store of text-chunk embeddings and sends transcripts and audio to an
 * OpenAI-compatible service. Documents are local files or Google Docs, Sheets or Drive links. Each
 * is read to plain text, cut into chunks and embedded, and every chunk is saved as a .txt file
 * beside a .vect file holding its vector as JSON. A question is embedded the same way and compared
 * by cosine similarity with those .vect files, and AskGPT takes chunk text with the question into
 * a chat prompt. A background pass over DataManager rows drives the embedding under one semaphore
 * and records a per-row retry count. Long transcripts are cut by token count and sent piece by
 * piece, and audio is decoded, cut into 18 MB blocks and posted for transcription, with failures
 * reported through the shared static error string.
 */
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using Google.Apis.Util.Store;
using Google.Apis.Docs.v1;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XWPF.UserModel;
using OpenAI_API;
using OpenAI_API.Chat;
using OpenAI_API.Embedding;
using OpenAI_API.Models;
using Xceed.Words.NET;
using System.IO;
using System.Data;
using OpenAI_API.Audio;
using DevDiaryControls.GoogleApps;
using System.Drawing;
using System.Windows.Forms;
using Font = System.Drawing.Font;
using DevDiaryControls.Common;
using Newtonsoft.Json;
using NAudio.Wave;
using iText.Kernel.Pdf;
using iText.Kernel.Pdf.Canvas.Parser;
using iText.Kernel.Pdf.Canvas.Parser.Listener;
using System.Text;
using System.Text.RegularExpressions;
using Tiktoken;
using ChatMessage = OpenAI_API.Chat.ChatMessage;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DocumentFormat.OpenXml;

namespace DevDiaryControls
{
    /// <summary>
    /// Every member is static except SplitAudioFile. The class's own shared state is the static
    /// fields below, so all callers see the same semaphore, error text and model name.
    /// </summary>
    internal class OpenAIHelper
    {
        /// <summary>
        /// Binary gate shared by both EmbeddingThreadFunction overloads. Each takes it with
        /// Wait(0), so a pass that finds it taken returns at once instead of queuing, and at most
        /// one embedding pass runs at a time.
        /// </summary>
        static SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Model name sent as the "model" form field when TranscribeAudioFile posts each audio
        /// chunk. Being public and static, a change applies to every later transcription.
        /// </summary>
        public static string audioModel = "whisper-1";
        /// <summary>
        /// Last-error text shared by the whole class. Failing calls write a method-tagged message
        /// here, and CheckForError and isError only read it. It stays set until
        /// AddDocumentToEmbeddings resets it to empty, or until ProcessLongTranscript, GenerateToDo
        /// or GenerateBulletPoints reset it to null.
        /// </summary>
        public static string error = "";

        /// <summary>
        /// Prompt prefixes for ConvertTranscriptToReadableTextBlocking, each ending in "--&gt;",
        /// after which the transcript is appended as [Conversation=...]. This one serves
        /// TransciptMode.Summary and any value not matched there.
        /// </summary>
        private static string summary = "Extract bullet points from the below transcript, output just the bullet points no intro needed-->";
        private static string enhanced = "create an enhanced elaborated document based on below given transcript-->";
        private static string regular = "Convert below given transcript in to a perfectly readable document with out loosing the content and meening. Do not highlight speakerwise contents instread state it as a report-->";
        /// <summary>
        /// Chooses the prompt in ConvertTranscriptToReadableTextBlocking: Enhnaced uses enhanced,
        /// Regular uses regular, and Summary falls through to summary.
        /// </summary>
        public enum TransciptMode { Summary, Regular, Enhnaced }
        
        /// <summary>
        /// Starts one background embedding pass and returns at once. The lambda calls an async void
        /// method, so the Task from Task.Run ends at that method's first await and says nothing
        /// about the pass. Its progress and end show only through the progress bar.
        /// </summary>
        public static void StartEmbeddingThread(ProgressBar progressBarLLM)
        {
            Task.Run(() => EmbeddingThreadFunction(progressBarLLM));
        }

        /// <summary>
        /// Logs a pending error, then shows a message box: a quota message when the text holds
        /// "insufficient_quota", otherwise the raw error text. It returns true when an error was
        /// pending and leaves the error set afterwards.
        /// </summary>
        public static bool CheckForError()
        {
            if (!string.IsNullOrEmpty(OpenAIHelper.error))
            {
                LogWrite.WriteLogTranscribe("OpenAI Error-->" + OpenAIHelper.error);
                if (OpenAIHelper.error.Contains("insufficient_quota"))
                {
                    System.Windows.Forms.MessageBox.Show("Seems like your OpenAPI quota exceeded. Kindly check it in openAPI account!!!");
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("OpenAI API error" + OpenAIHelper.error);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same test and log as CheckForError but without a message box, so loops such as
        /// ProcessLongTranscript can stop quietly.
        /// </summary>
        public static bool isError()
        {
            if (!string.IsNullOrEmpty(OpenAIHelper.error))
            {
                LogWrite.WriteLogTranscribe("OpenAI Error-->" + OpenAIHelper.error);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs one embedding pass over DataManager.getDocumentsToEmbed with no UI. It does the
        /// same per-row work as the progress-bar overload, with the AddToLLM update written out
        /// inline.
        /// </summary>
        private static async void EmbeddingThreadFunction()
        {
            // With a zero timeout, Wait returns false at once when another pass holds the
            // semaphore, and this pass then does nothing.
            if (!semaphore.Wait(0))
            {
                return;
            }

            try
            {
                DataManager dataManager = new DataManager();
                // Root folder for local documents. A row's DocumentURI is appended to it by plain
                // concatenation, not Path.Combine, so any separator between them must already be
                // in one of the two strings.
                string dbXpath = Properties.Settings.Default.DocFolder;
                DataSet dsDocuments = dataManager.getDocumentsToEmbed();
                foreach (DataRow row in dsDocuments.Tables["Documents"].Rows)
                {
                    string documentURI = row["DocumentURI"].ToString();
                    // URIs starting with http count as links. Only the three Google prefixes below
                    // are embedded, and any other link is skipped with its AddToLLM value left
                    // unchanged.
                    if (documentURI.StartsWith("http") || documentURI.StartsWith("https"))
                    {
                        // This is a Url
                        if (documentURI.StartsWith("https://docs.google.com/document") || documentURI.StartsWith("https://docs.google.com/spreadsheets") || documentURI.StartsWith("https://drive.google.com/file"))
                        {
                            // It's a google link
                            bool result = await AddGoogleDocumentToEmbeddings(documentURI, row["DocGUID"].ToString());
                            // Same counting rule as UpdateLLMStatus: success sets
                            // EmbeddingCreated, each failure adds one, and 5 or more becomes
                            // EmbeddingsFailed.
                            int addToLLM = Convert.ToInt32(row["AddToLLM"]);
                            if (result) addToLLM = DataManager.LLMStatus_EmbeddingCreated;
                            else
                            {
                                addToLLM++;
                                if (addToLLM >= 5) addToLLM = DataManager.LLMStatus_EmbeddingsFailed;
                            }
                            dataManager.UpdateDocument(row["DocumentID"].ToString(), "AddToLLM", addToLLM.ToString());
                        }
                    }
                    else
                    {
                        // For a local file, AddDocumentToEmbeddings writes the chunk files into
                        // the file's own folder.
                        bool result = await AddDocumentToEmbeddings(dbXpath + documentURI);
                        int addToLLM = Convert.ToInt32(row["AddToLLM"]);
                        if (result) addToLLM = DataManager.LLMStatus_EmbeddingCreated;
                        else
                        {
                            addToLLM++;
                            if (addToLLM >= 5) addToLLM = DataManager.LLMStatus_EmbeddingsFailed;
                        }
                        dataManager.UpdateDocument(row["DocumentID"].ToString(), "AddToLLM", addToLLM.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole pass and is written only to the console; rows not
                // yet reached keep their stored status.
                Console.WriteLine("Error in embedding thread: " + ex.Message);
            }
            finally
            {
                // Released in finally so that a failed pass does not block every later pass.
                semaphore.Release();
            }
        }

        /// <summary>
        /// Progress-bar variant started by StartEmbeddingThread. It runs off the UI thread, so
        /// every change to the bar goes through Invoke. The bar is shown at 0 before the work
        /// starts and hidden in finally.
        /// </summary>
        private static async void EmbeddingThreadFunction(ProgressBar progressBarLLM)
        {
            if (!semaphore.Wait(0))
            {
                return;
            }
            // Invoke waits until the UI thread has run the action, so the bar is visible before
            // the first document starts.
            progressBarLLM.Invoke(new Action(() =>
            {
                progressBarLLM.Visible = true;
                progressBarLLM.Value = 0;
            }));

            try
            {
                DataManager dataManager = new DataManager();
                string dbXpath = Properties.Settings.Default.DocFolder;
                DataSet dsDocuments = dataManager.getDocumentsToEmbed();
                // With zero rows the loop body never runs, so the division by totalDocuments below
                // is never reached.
                int totalDocuments = dsDocuments.Tables["Documents"].Rows.Count;
                int currentDocumentIndex = 0;
                foreach (DataRow row in dsDocuments.Tables["Documents"].Rows)
                {
                    string documentURI = row["DocumentURI"].ToString();
                    progressBarLLM.Invoke(new Action(() =>
                    {
                        // Set before the row is processed, so it shows rows already finished. With
                        // 8 rows, the fourth row (index 3) shows 3 / 8 × 100 = 37.5, truncated to
                        // 37, and 100 is never shown before the bar is hidden.
                        progressBarLLM.Value = (int)((double)currentDocumentIndex / totalDocuments * 100);
                        // Paints the URI straight onto the control's surface near the bar's
                        // middle. The text is not part of the control's state, so the next repaint
                        // of the bar can erase it.
                        progressBarLLM.CreateGraphics().DrawString(documentURI, new System.Drawing.Font("Arial", 8), Brushes.Black, new PointF(progressBarLLM.Width / 2 - 10, progressBarLLM.Height / 2 - 7));
                    }));
                    if (documentURI.StartsWith("http") || documentURI.StartsWith("https"))
                    {
                        // This is a Url
                        if (documentURI.StartsWith("https://docs.google.com/document") || documentURI.StartsWith("https://docs.google.com/spreadsheets") || documentURI.StartsWith("https://drive.google.com/file"))
                        {
                            // It's a google link
                            bool result = await AddGoogleDocumentToEmbeddings(documentURI, row["DocGUID"].ToString());
                            // Status is written only for handled Google links; other http links
                            // fall through with no update.
                            UpdateLLMStatus(dataManager, row, result);
                        }
                    }
                    else
                    {
                        bool result = await AddDocumentToEmbeddings(dbXpath + documentURI);
                        UpdateLLMStatus(dataManager, row, result);
                    }
                    // Counted after every row, including skipped links, so the percentage tracks
                    // rows rather than successful embeddings.
                    currentDocumentIndex++;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error in embedding thread: " + ex.Message);
            }
            finally
            {
                semaphore.Release();
                // Runs even after an exception, so the bar does not stay visible once the pass is
                // over.
                progressBarLLM.Invoke(new Action(() =>
                {
                    progressBarLLM.Visible = false;
                }));

            }
        }

        /// <summary>
        /// Writes a row's new AddToLLM value through DataManager.UpdateDocument, starting from the
        /// count in the row as fetched at the start of the pass. Success sets
        /// LLMStatus_EmbeddingCreated, and a failure adds one, so 2 becomes 3. A result of 5 or
        /// more is replaced by LLMStatus_EmbeddingsFailed, so a row stored at 0 is marked failed on
        /// its fifth failure.
        /// </summary>
        private static void UpdateLLMStatus(DataManager dataManager, DataRow row, bool success)
        {
            int addToLLM = Convert.ToInt32(row["AddToLLM"]);
            if (success)
                addToLLM = DataManager.LLMStatus_EmbeddingCreated;
            else
            {
                addToLLM++;
                if (addToLLM >= 5)
                    addToLLM = DataManager.LLMStatus_EmbeddingsFailed;
            }
            dataManager.UpdateDocument(row["DocumentID"].ToString(), "AddToLLM", addToLLM.ToString());
        }

        /// <summary>
        /// Returns the text before the first backslash of a path, so Reports\a.pdf gives Reports. A
        /// path with no backslash comes back whole.
        /// </summary>
        private static string GetEmbeddingsFolder(string documentURI)
        {
            string[] tokens = documentURI.Split('\\');
            return tokens[0];
        }

        #region 
        /// <summary>
        /// The stored OpenAIKey setting, used as the API key for every embedding, chat and
        /// transcription call in this class.
        /// </summary>
        public static string GetLicenseKey()
        {
            return Properties.Settings.Default.OpenAIKey;
        }
        /// <summary>
        /// An address under the OpenAIBaseUrl setting.
        /// </summary>
        internal static string OpenAIUrl(string path)
        {
            // Trailing slashes are trimmed from the base before one is added, so a base with or
            // without a final slash gives the same result for a path like v1/audio/transcriptions.
            // The embedding and chat clients pass "{0}/{1}", which keeps placeholders for the
            // OpenAI_API client to fill.
            return Properties.Settings.Default.OpenAIBaseUrl.TrimEnd('/') + "/" + path;
        }
        /// <summary>
        /// Read only by AskGPT, which compares it exactly and case-sensitively with
        /// "gpt-3.5-turbo"; any other value keeps GPT-4.
        /// </summary>
        public static string GetOpenAIModel()
        {
            return Properties.Settings.Default.OpenAIKeyModel;
        }

        /// <summary>
        /// Save persists the key in the application settings, so later calls, and later runs, read
        /// it through GetLicenseKey.
        /// </summary>
        public static void SetLicenseKey(string licenseKey)
        {
            Properties.Settings.Default.OpenAIKey = licenseKey;
            Properties.Settings.Default.Save();
        }
        #endregion

        #region Embeddings
        /// <summary>
        /// Download a Google Drive file and extract its text
        /// </summary>

        public static string DownloadAndExtractTextFromGoogleDrive(string fileId)
        {
            // Passes its argument unchanged to GDocumentManagement.DownloadFromGoogleDrive;
            // AddGoogleDocumentToEmbeddings passes it the whole Drive URL. The downloaded file is
            // turned into text by its extension. Null comes back when the download gives no path,
            // the type is not handled or anything throws; the message goes only to the console and
            // error is not set.
            try
            {
                // Download the file from Google Drive
                string FilePath = GDocumentManagement.DownloadFromGoogleDrive(fileId);

                if (FilePath != null)
                {
                    // Extract the text from the file
                    return ExtractTextFromSupportedFile(FilePath);
                }
                else
                {
                    Console.WriteLine("Download failed or unsupported file type.");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);

            }
            return null;
        }
        /// <summary>
        /// Extension switch like ReadDocument's, with three differences. It accepts .txt but not
        /// .text, reports unsupported types on the console instead of in a message box, and lets
        /// reader exceptions reach the caller, whose catch turns them into null.
        /// </summary>
        private static string ExtractTextFromSupportedFile(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLower();
            switch (extension)
            {
                case ".pdf":
                    return PdfFileToText(filePath);
                case ".docx":
                    return ReadDocx(filePath);
                case ".doc":
                    return ReadDoc(filePath);
                case ".rtf":
                    return ReadRtf(filePath);
                case ".txt":
                    return File.ReadAllText(filePath);
                default:
                    Console.WriteLine("Unsupported file type.");
                    return null;
            }
        }
        /// <summary>
        /// Add a Google Drive(Google Docs document) to your local embeddings
        /// </summary>
        public static async Task<bool> AddGoogleDocumentToEmbeddings(string url, string documentUUID)
        {
            try
            {
                // All Google content goes into one shared UrlsEmbeddings folder under DocFolder,
                // created on demand. Files are named by documentUUID, and PerformVectorComparison
                // finds them again through the row's DocGUID.
                string localDocFolder = Properties.Settings.Default.DocFolder;
                // Define the fixed subfolder name for embeddings
                string embeddingsFolder = Path.Combine(localDocFolder, "UrlsEmbeddings");

                // Ensure the embeddings directory exists
                if (!Directory.Exists(embeddingsFolder))
                {
                    Directory.CreateDirectory(embeddingsFolder);
                }
                string text = "";
                // These are the same three prefixes the embedding pass filters on, so the final
                // else is reached only by a direct caller.
                if (url.StartsWith("https://docs.google.com/document"))
                    text = GoogleDocumentToText(url);
                else if (url.StartsWith("https://docs.google.com/spreadsheets"))
                    text = GoogleSheetToText(url);
                else if (url.StartsWith("https://drive.google.com/file"))
                    text = DownloadAndExtractTextFromGoogleDrive(url);
                else
                {
                    Console.WriteLine("Unsupported Google document/sheet URL.");
                    return false;
                }

                // Null text from a failed Drive download and empty text both end here with false,
                // which the embedding pass counts as a failed attempt.
                if (string.IsNullOrEmpty(text))
                {
                    Console.WriteLine("Document text could not be extracted from the Google URL.");
                    return false;
                }

                var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

                // Google text is cut by characters, 7000 per chunk with line breaks turned into
                // spaces, not by token count as AddDocumentToEmbeddings does. For example, 20,000
                // characters make three requests and files <uuid>_1 to <uuid>_3 holding 7000, 7000
                // and 6000 characters.
                var chunks = SplitTextIntoChunks(text, 7000);

                for (int i = 0; i < chunks.Length; i++)
                {
                    var embeddingRequest = new OpenAI_API.Embedding.EmbeddingRequest(Model.AdaTextEmbedding, chunks[i]);
                    // Chunks are sent one after another. If a call throws, the files already
                    // written for earlier chunks stay on disk and the method returns false.
                    float[] embedding = await api.Embeddings.CreateEmbeddingAsync(embeddingRequest);

                    string fileName = $"{documentUUID}_{i + 1}";
                    // The .txt and .vect files share a name, so a matched vector leads back to its
                    // text by swapping the extension with Path.ChangeExtension in
                    // PerformVectorComparison.
                    File.WriteAllText(Path.Combine(embeddingsFolder, fileName + ".txt"), chunks[i]);
                    string embeddingPath = Path.Combine(embeddingsFolder, fileName + ".vect");
                    // Serialized without indentation as a one-line JSON array, the layout that
                    // LoadVectorsFromFile and ParseVector read back.
                    string jsonEmbedding = JsonConvert.SerializeObject(embedding);
                    File.WriteAllText(embeddingPath, jsonEmbedding);
                }

                Console.WriteLine("Done adding Google document/sheet to embeddings.");
                return true;
            }
            catch (Exception ex)
            {
                // Unlike AddDocumentToEmbeddings, error is not cleared first; this message
                // replaces whatever was there.
                error = "AddGoogleDocumentToEmbeddings->" + ex.Message;
                Console.WriteLine("Error adding Google document/sheet to embeddings: " + ex.Message);
                return false;
            }
        }
        /// <summary>
        /// Add a local document to your embeddings
        /// </summary>
        public static async Task<bool> AddDocumentToEmbeddings(string filePath)
        {
            try
            {
                // Cleared so that the message appended in the catch below describes only this
                // call.
                error = "";
                //load file to object
                string originalFilenameWithoutExtension = Path.GetFileNameWithoutExtension(filePath);
                // Chunk files go into the source file's own folder, named after the file without
                // its extension, so Docs\Plan.pdf gives Plan_1.txt and Plan_1.vect in Docs.
                string embeddingsFolder = Path.GetDirectoryName(filePath);


                var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

                // ReadDocument shows a message box for an unsupported extension and returns null,
                // which ends here with false.
                string documentText = ReadDocument(filePath);

                if (string.IsNullOrEmpty(documentText))
                {
                    Console.WriteLine("Document text could not be extracted.");
                    return false;
                }

                // The gpt-4 encoding only decides how many pieces to cut. The pieces are equal
                // character runs, so their token counts are not checked one by one.
                var encoding = Tiktoken.ModelToEncoder.For("gpt-4");
                int tokenCount = encoding.CountTokens(documentText);
                int TOKEN_LIMIT = 5000;

                // For example, 12,000 tokens in 48,000 characters give ceil(12000 / 5000) = 3
                // splits of ceil(48000 / 3) = 16,000 characters. When the length does not divide
                // evenly, Math.Min cuts the last split short.
                int splits = (int)Math.Ceiling((double)tokenCount / TOKEN_LIMIT);
                int splitLength = (int)Math.Ceiling((double)documentText.Length / splits);

                for (int i = 0; i < splits; i++)
                {
                    int start = i * splitLength;
                    int end = Math.Min(start + splitLength, documentText.Length);
                    var chunk = documentText.Substring(start, end - start);

                    var embeddingRequest = new OpenAI_API.Embedding.EmbeddingRequest(Model.AdaTextEmbedding, chunk);
                    float[] embedding = await api.Embeddings.CreateEmbeddingAsync(embeddingRequest);

                    // Indexes start at 1 because PerformVectorComparison probes _1, _2 and so on,
                    // stopping at the first missing number.
                    string fileName = $"{originalFilenameWithoutExtension}_{i + 1}";
                    File.WriteAllText(Path.Combine(embeddingsFolder, fileName + ".txt"), chunk);
                    string embeddingPath = Path.Combine(embeddingsFolder, fileName + ".vect");
                    string jsonEmbedding = JsonConvert.SerializeObject(embedding);
                    File.WriteAllText(embeddingPath, jsonEmbedding);
                }

                Console.WriteLine("Done adding document to embeddings.");
                return true;
            }
            catch (Exception ex)
            {
                // Appended to the value cleared at the start, so it holds just this exception's
                // message, with no method tag.
                error = error + ex.Message;
                Console.WriteLine("Error adding document to embeddings: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// An unsupported format is rejected with a message box, so this method must run where UI
        /// is allowed.
        /// </summary>
        public static string ReadDocument(string filePath)
        {
            try
            {
                // The extension is lower-cased, so .PDF and .pdf read alike; .txt and .text are
                // both read as plain text.
                string extension = Path.GetExtension(filePath).ToLower();
                string result = "";
                if (extension == ".pdf")
                {
                    result = PdfFileToText(filePath);
                }
                else if (extension == ".docx")
                {
                    result = ReadDocx(filePath);
                }
                else if (extension == ".doc")
                {
                    result = ReadDoc(filePath);
                }
                else if (extension == ".rtf")
                {
                    result = ReadRtf(filePath);
                }
                else if (extension == ".txt" || extension == ".text")
                {
                    result = File.ReadAllText(filePath);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Unsupported file format");
                    return null;
                }
                return result;
            }
            catch (Exception)
            {
                // Any reader failure, such as a locked or damaged file, becomes null: the same
                // result as an unsupported format, only without the message box.
                return null;
            }

        }

        /// <summary>
        /// Makes a new GSheetDocumentManagement for each call and returns whatever its
        /// GetAllSheetsTextFromUrl gives for url.
        /// </summary>
        public static string GoogleSheetToText(string url)
        {
            GSheetDocumentManagement sheetManagement = new GSheetDocumentManagement();
            return sheetManagement.GetAllSheetsTextFromUrl(url);
        }
        /// <summary>
        /// Read a Google Document to text
        /// </summary>
        public static string GoogleDocumentToText(string url)
        {
            // The Docs service is initialised before every read, so callers need no setup step of
            // their own.
            GDocumentManagement.initDocsService();
            return GDocumentManagement.GetGoogleDocTextFromUrl(url);
        }
        /// <summary>
        /// Pages are read in order and joined with no separator. On any error the text gathered so
        /// far is returned, so a damaged PDF gives partial or empty text instead of an exception.
        /// </summary>
        public static string PdfFileToText(string pdfFile)
        {
            var text = new StringBuilder();

            try
            {
                using (PdfReader reader = new PdfReader(pdfFile))
                using (PdfDocument pdfDoc = new PdfDocument(reader))
                {
                    // iText numbers pages from 1, hence the inclusive upper bound.
                    for (int page = 1; page <= pdfDoc.GetNumberOfPages(); page++)
                    {
                        PdfPage pdfPage = pdfDoc.GetPage(page);
                        // A new strategy per page keeps one page's text out of the next.
                        ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                        string pageText = PdfTextExtractor.GetTextFromPage(pdfPage, strategy);
                        text.Append(pageText);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error extracting text from PDF: " + ex.Message);
            }

            return text.ToString();
        }

        /// <summary>
        /// Returns the Text property of the loaded DocX document. Exceptions, such as for a missing
        /// or damaged file, go to the caller; ReadDocument catches them.
        /// </summary>
        public static string ReadDocx(string filePath)
        {
            using (var document = DocX.Load(filePath))
            {
                return document.Text;
            }
        }

        /// <summary>
        /// A Word 97-2003 .doc (an OLE2 compound file) is read through its piece table; a .doc
        /// holding the OOXML package format is read by XWPFDocument.
        /// </summary>
        public static string ReadDoc(string filePath)
        {
            string result = string.Empty;

            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // The first eight bytes choose the reader, and the stream is then rewound so that
                // each parser sees the file from its start.
                byte[] signature = new byte[8];
                fs.Read(signature, 0, 8);
                fs.Position = 0;
                // A match sends the file to the Word 97-2003 reader. A file shorter than eight
                // bytes leaves zeros in the buffer and goes to XWPFDocument.
                if (BitConverter.ToUInt64(signature, 0) == 0xE11AB1A1E011CFD0)
                    return ReadWord97Text(new NPOI.POIFS.FileSystem.POIFSFileSystem(fs));
                XWPFDocument xdoc = new XWPFDocument(fs);
                foreach (XWPFParagraph para in xdoc.Paragraphs)
                {
                    // Every paragraph, the last one included, is followed by a line break.
                    result += para.ParagraphText + Environment.NewLine;
                }
            }
            return result;
        }

        /// <summary>
        /// The FIB at the start of the WordDocument stream gives the place of the piece table
        /// (CLX) in the 0Table or 1Table stream; each piece is a run of text in WordDocument, in
        /// cp1252 when compressed and UTF-16 otherwise. Paragraph marks become line breaks.
        /// </summary>
        private static string ReadWord97Text(NPOI.POIFS.FileSystem.POIFSFileSystem ole)
        {
            // WordDocument holds the FIB and the text itself. Bit 0x0200 of the 16-bit field at
            // offset 0x0A chooses whether the table stream is 1Table or 0Table.
            byte[] word = NPOI.Util.IOUtils.ToByteArray(ole.CreateDocumentInputStream("WordDocument"));
            byte[] table = NPOI.Util.IOUtils.ToByteArray(ole.CreateDocumentInputStream((BitConverter.ToUInt16(word, 0x0A) & 0x0200) != 0 ? "1Table" : "0Table"));
            // The FIB field at 0x01A2 gives where the piece-table data starts in the table stream.
            int pos = BitConverter.ToInt32(word, 0x01A2);
            // Property entries (Prc) come first; the piece table (Pcdt) follows them.
            while (table[pos] == 0x01)
                pos += 3 + BitConverter.ToInt16(table, pos + 1);
            // The Pcdt is a marker byte and a 4-byte size. The size covers pieces + 1 character
            // positions of 4 bytes each plus pieces descriptors of 8 bytes each, so pieces = (size
            // - 4) / 12; a size of 28 gives 2 pieces.
            int pieces = (BitConverter.ToInt32(table, pos + 1) - 4) / 12;
            // Skips the marker and size so that pos points at the first character position.
            pos += 5;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < pieces; i++)
            {
                // Piece i's character count is the difference of two neighbouring character
                // positions, so positions 0 and 120 give 120 characters.
                int count = BitConverter.ToInt32(table, pos + 4 * (i + 1)) - BitConverter.ToInt32(table, pos + 4 * i);
                // Descriptors start after the pieces + 1 positions, and the file offset sits 2
                // bytes into each 8-byte descriptor.
                uint fc = BitConverter.ToUInt32(table, pos + 4 * (pieces + 1) + 8 * i + 2);
                int offset = (int)(fc & 0x3FFFFFFF);
                // Bit 0x40000000 marks an 8-bit piece: its real offset is half the stored value
                // and each character is one cp1252 byte. Otherwise the offset is used as it is and
                // each character takes two UTF-16 bytes.
                text.Append((fc & 0x40000000) != 0 ? Encoding.GetEncoding(1252).GetString(word, offset / 2, count) : Encoding.Unicode.GetString(word, offset, count * 2));
            }
            return text.ToString().Replace("\r", Environment.NewLine);
        }

        /// <summary>
        /// Reads the whole file with File.ReadAllText's default encoding detection and hands the
        /// text to ConvertRtfToText.
        /// </summary>
        public static string ReadRtf(string filePath)
        {
            string rtf = File.ReadAllText(filePath);
            return ConvertRtfToText(rtf);
        }

        public static string ConvertRtfToText(string rtf)
        {
            // Table groups (fonts, colours, styles) are dropped and \par becomes a line break; then
            // control words (with their number and one space), group braces and the source's own
            // line breaks are removed, and escapes are resolved.
            string text = Regex.Replace(rtf.Replace("\r", "").Replace("\n", ""), @"{\\(fonttbl|colortbl|stylesheet|\*)[^{}]*({[^{}]*}[^{}]*)*}", "");
            // \par(?![a-z]) leaves \pard alone, to be removed later as an ordinary control word.
            // The optional space after \par is consumed, so "Hello\par World" becomes Hello, a
            // line break, World.
            text = Regex.Replace(text, @"\\par(?![a-z]) ?", Environment.NewLine);
            text = Regex.Replace(text, @"\\u(-?\d+)\??", m => ((char)(short)int.Parse(m.Groups[1].Value)).ToString());
            // Escaped \\, \{ and \} keep their character through group 1. Other control words and
            // bare braces match with group 1 empty and vanish, so {\rtf1\ansi Hi} ends as Hi.
            return Regex.Replace(text, @"\\([\\{}])|\\[a-zA-Z]+-?\d* ?|[{}]", m => m.Groups[1].Value).Trim();
        }

        /// <summary>
        /// Split text into chunks, create embeddings and save them in the Documents folder
        /// </summary>

        public static async Task ProcessTextAndCreateFilesAsync(string text)
        {
            // Null or empty text returns before any folder is created or request is made.
            if (string.IsNullOrEmpty(text))
            {
                Console.WriteLine("Text is empty.");
                return;
            }

            // These chunks go under the user's Documents\AskYourDocs\Embeddings. That folder is
            // the layout PerformVectorComparison(string, double[]) scans for *.vect files.
            string myDocumentFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            string embeddingsFolderPath = Path.Combine(myDocumentFolderPath, "AskYourDocs", "Embeddings");
            if (!Directory.Exists(embeddingsFolderPath))
            {
                Directory.CreateDirectory(embeddingsFolderPath);
            }

            var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

            var chunks = SplitTextIntoChunks(text, 7000);

            for (int i = 0; i < chunks.Length; i++)
            {
                var embeddingRequest = new OpenAI_API.Embedding.EmbeddingRequest(Model.AdaTextEmbedding, chunks[i]);
                // There is no try here, so a failed embedding call throws out of the method and
                // leaves the files of earlier chunks in place.
                float[] embedding = await api.Embeddings.CreateEmbeddingAsync(embeddingRequest);

                // The timestamp is taken per chunk, to the second, so a later run of the same text
                // gets new names instead of overwriting. Chunks of one run can carry different
                // timestamps when a request crosses a second boundary.
                string timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
                string fileName = $"Chunk_{i + 1}_{timestamp}";
                File.WriteAllText(Path.Combine(embeddingsFolderPath, fileName + ".txt"), chunks[i]);
                string embeddingPath = Path.Combine(embeddingsFolderPath, fileName + ".vect");
                string jsonEmbedding = JsonConvert.SerializeObject(embedding);
                File.WriteAllText(embeddingPath, jsonEmbedding);

            }

            Console.WriteLine("Done");
        }

        /// <summary>
        /// Empty text gives an empty array, and the last chunk holds whatever is left, unpadded.
        /// </summary>
        public static string[] SplitTextIntoChunks(string text, int chunkSize)
        {
            // \r, \n and \t become spaces, so words and sheet cells stay apart.
            text = text.Replace("\r", " ").Replace("\n", " ").Replace("\t", " ");
            // Chunks are fixed runs of 7000 characters after line breaks and tabs are replaced;
            // e.g. 15,000 characters give chunks of 7000, 7000 and 1000.
            return Enumerable.Range(0, (int)Math.Ceiling((double)text.Length / chunkSize))
                .Select(i => text.Substring(i * chunkSize, Math.Min(chunkSize, text.Length - i * chunkSize)))
                .ToArray();
        }

        /// <summary>
        /// Embeds a question with the same Ada model as the stored chunks, so both vectors have the
        /// equal length CalculateCosineSimilarity requires. Floats are widened to double for the
        /// comparison code, and a failed call returns null with error set.
        /// </summary>
        public static async Task<double[]> ConvertQuestionToEmbedding(string vectorText)
        {
            var openAIKey = GetLicenseKey();
            var api = new OpenAI_API.OpenAIAPI(openAIKey) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };
            try
            {
                var embeddingRequest = new EmbeddingRequest(Model.AdaTextEmbedding, vectorText);
                float[] embeddingResult = await api.Embeddings.CreateEmbeddingAsync(embeddingRequest);
                return embeddingResult.Select(f => (double)f).ToArray();
            }
            catch (Exception e)
            {
                error = "ConvertQuestionToEmbedding-->" + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Finds the best chunk across the given rows. For each row it rebuilds the name prefix its
        /// chunk files were written under, then probes prefix_1.vect, prefix_2.vect and so on until
        /// one is missing. It keeps the chunk with the smallest 1 − cosine distance and returns
        /// that chunk's .txt path, or "" when no vector loaded.
        /// </summary>
        public static string PerformVectorComparison(List<DataRow> embeddingsList, double[] vectorToCompare)
        {
            double minDistance = double.MaxValue;
            string mostSimilarFile = "";
            string localDocFolder = Properties.Settings.Default.DocFolder;

            foreach (var row in embeddingsList)
            {
                var documentUri = row["DocumentURI"].ToString();
                var embeddingsFolder = Path.GetDirectoryName(row["DocumentURI"].ToString());
                // This test is looser than the one in the embedding pass: any address on the
                // Google Docs host qualifies, as well as Drive file links.
                if (documentUri.StartsWith("https://docs.google.com") || documentUri.StartsWith("https://drive.google.com/file"))
                {
                    // Google documents are embedded under UrlsEmbeddings using their DocGUID
                    embeddingsFolder = Path.Combine(localDocFolder, "UrlsEmbeddings", row["DocGUID"].ToString());
                }
                else
                {
                    documentUri = Path.GetFileNameWithoutExtension(documentUri);
                    // DocFolder, the URI's folder part and the bare file name are joined by plain
                    // concatenation, matching the dbXpath + documentURI path the pass gives
                    // AddDocumentToEmbeddings. A DocumentURI of \Notes\a.pdf gives the prefix
                    // DocFolder\Notes\a.
                    embeddingsFolder = localDocFolder + embeddingsFolder + "\\" + documentUri;
                }
                // Iterate through all potential chunk files for the document
                int chunkIndex = 1;
                while (true)
                {
                    var vectorChunkFilePath = $"{embeddingsFolder}_{chunkIndex}.vect";

                    // The first missing index ends the search for this row, so chunks count only
                    // when numbered from 1 without gaps.
                    if (!File.Exists(vectorChunkFilePath))
                    {
                        break; // No more chunks for this document, exit loop
                    }

                    var vectorToCompareChunk = LoadVectorsFromFile(vectorChunkFilePath);

                    // An unreadable or malformed .vect file loads as null and is skipped, but the
                    // index still advances.
                    if (vectorToCompareChunk != null)
                    {
                        var cosineSimilarity = CalculateCosineSimilarity(vectorToCompare, vectorToCompareChunk);
                        // Similarities of 0.92 and 0.85 give distances of 0.08 and 0.15, so the
                        // first wins. On equal distances the chunk met first is kept, because the
                        // test below is strict.
                        var distance = 1 - cosineSimilarity;

                        if (distance < minDistance)
                        {
                            minDistance = distance;
                            mostSimilarFile = Path.ChangeExtension(vectorChunkFilePath, ".txt");
                        }
                    }

                    chunkIndex++;
                }
            }

            return mostSimilarFile;
        }
        /// <summary>
        /// Same best-match search over every *.vect file directly in one folder, without
        /// subfolders, such as the folder ProcessTextAndCreateFilesAsync fills. The scan follows
        /// the order Directory.GetFiles returns, and a vector of another length throws from
        /// CalculateCosineSimilarity.
        /// </summary>
        public static string PerformVectorComparison(string vectorDirectory, double[] vectorToCompare)
        {
            var vectorFiles = Directory.GetFiles(vectorDirectory, "*.vect");
            double minDistance = double.MaxValue;
            string mostSimilarFile = "";

            foreach (var vectorFilePath in vectorFiles)
            {
                var fileVector = LoadVectorsFromFile(vectorFilePath);

                if (fileVector != null)
                {
                    var cosineSimilarity = CalculateCosineSimilarity(vectorToCompare, fileVector);
                    var distance = 1 - cosineSimilarity;

                    if (distance < minDistance)
                    {
                        minDistance = distance;
                        mostSimilarFile = Path.ChangeExtension(vectorFilePath, ".txt");
                    }
                }
            }
            return mostSimilarFile;
        }

        /// <summary>
        /// Reads only the first line, which holds the whole array because the writers serialize
        /// without indentation. Any I/O or parse failure gives null.
        /// </summary>
        private static double[] LoadVectorsFromFile(string filePath)
        {
            try
            {
                using (var reader = new StreamReader(filePath))
                {
                    string line = reader.ReadLine();
                    return ParseVector(line);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Example: (1, 0) and (1, 1) give a dot product of 1 and magnitudes 1 and √2, so the
        /// result is 1 / √2 ≈ 0.707. A zero vector returns 0, which callers turn into a distance of
        /// 1.
        /// </summary>
        internal static double CalculateCosineSimilarity(double[] vector1, double[] vector2)
        {
            if (vector1.Length != vector2.Length)
            {
                throw new ArgumentException("Vectors must have the same length.");
            }

            double dotProduct = vector1.Zip(vector2, (a, b) => a * b).Sum();
            double magnitudeVector1 = Math.Sqrt(vector1.Sum(x => x * x));
            double magnitudeVector2 = Math.Sqrt(vector2.Sum(x => x * x));

            if (magnitudeVector1 == 0 || magnitudeVector2 == 0)
            {
                return 0; // Avoid division by zero
            }

            return dotProduct / (magnitudeVector1 * magnitudeVector2);
        }

        private static double[] ParseVector(string vectorString)
        {
            try
            {
                // Only the outer brackets are trimmed, so "[0.5,-1.25]" splits into 0.5 and -1.25.
                vectorString = vectorString.Trim('[', ']');
                // The file holds one JSON array on a single line, as written by JsonConvert, so
                // the numbers are read in the invariant culture whatever the locale.
                return Array.ConvertAll(vectorString.Split(','), value => double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Looks up the chunk for a question over DataManager rows. It returns null when the
        /// question cannot be embedded (with error set), and "" when nothing matches or anything
        /// throws (logged). Otherwise it returns the full text of the closest chunk's .txt file.
        /// </summary>
        public static async Task<string> SearchEmbeddings(List<DataRow> embeddingsList, string questionStr)
        {
            try
            {

                var vectorToCompare = await ConvertQuestionToEmbedding(questionStr);
                if (vectorToCompare == null)
                    return null;
                var fileContent = "";
                var mostSimilarFile = PerformVectorComparison(embeddingsList, vectorToCompare);
                if (!string.IsNullOrEmpty(mostSimilarFile))
                {
                    fileContent = System.IO.File.ReadAllText(mostSimilarFile);
                }
                return fileContent;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogTranscribe("Searching for embeddings Failed->" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// Folder-based lookup for chunks written by ProcessTextAndCreateFilesAsync. Unlike the
        /// row-based overload it has no catch, so file errors and length mismatches reach the
        /// caller.
        /// </summary>
        public static async Task<string> SearchEmbeddings(string embeddingsFolderPath, string questionStr)
        {
            var vectorToCompare = await ConvertQuestionToEmbedding(questionStr);
            // As in the other overload: null for a failed question embedding, "" for no match.
            if (vectorToCompare == null)
                return null;
            string mostSimilarFile = PerformVectorComparison(embeddingsFolderPath, vectorToCompare);
            if (string.IsNullOrEmpty(mostSimilarFile))
                return "";
            return System.IO.File.ReadAllText(mostSimilarFile);
        }
        #endregion

        #region OpenAI Request
        /// <summary>
        /// Builds one user message from bracketed sections, [Question=...] and [Embeddings=...],
        /// plus [Chat History =...] when convHist is not null, and asks for a low-temperature
        /// answer. It returns the trimmed first choice, or null with error set on any failure,
        /// including an empty choice list.
        /// </summary>
        public static async Task<string> AskGPT(string question, string embeddings, string convHist)
        {
            string conv = "Answer the question given below based on the embeddings given. Answer only if you are sure !!";
            conv += "[Question=" + question + "]";
            conv += "[Embeddings=" + embeddings + "]";
            if (convHist != null)
                conv += "[Chat History =" + convHist + "]";
            try
            {
                // Set up the OpenAI client
                var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

                // GPT-4 with up to 2000 reply tokens by default; only the exact setting
                // "gpt-3.5-turbo" switches to ChatGPTTurbo with 500.
                var model = Model.GPT4;
                int maxToks = 2000;
                if (GetOpenAIModel().Equals("gpt-3.5-turbo"))
                {
                    model = Model.ChatGPTTurbo;
                    maxToks = 500;
                }
                var chatRequest = new ChatRequest()
                {
                    Model = model,
                    Temperature = 0.1,
                    MaxTokens = maxToks,
                    Messages = new ChatMessage[] {
                    new ChatMessage(ChatMessageRole.User,conv)
                }
                };

                // Call the chat completions endpoint
                var response = await api.Chat.CreateChatCompletionAsync(chatRequest);
                return response.Choices[0].Message.Content.Trim();
            }
            catch (Exception e)
            {
                error = "AskGPT-->" + e.Message;
                return null;
            }
        }
        /// <summary>
        /// Sends one transcript piece with the prompt chosen by mode and waits on the calling
        /// thread for up to 180 seconds. It returns the trimmed reply, or null with error set on
        /// timeout or any failure; ProcessLongTranscript checks for that through isError.
        /// </summary>
        public static string ConvertTranscriptToReadableTextBlocking(string transcript, TransciptMode mode)
        {
            try
            {
                var conv = "Convert below given transcript to a readable text with out elaborating it -->";
                if (mode == TransciptMode.Enhnaced)
                    conv = enhanced;
                else if (mode == TransciptMode.Regular)
                    conv = regular;
                else
                    conv = summary;
                // The transcript goes inside [Conversation=...], right after the prompt's -->
                // marker.
                conv = conv + "[Conversation=" + transcript + "]";

                // Set up the OpenAI client
                OpenAI_API.OpenAIAPI api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

                var chatRequest = new ChatRequest()
                {
                    Model = Model.GPT4,
                    Temperature = 1,
                    MaxTokens = 4000,
                    TopP = 1,
                    FrequencyPenalty = 0,
                    PresencePenalty = 0,
                    Messages = new ChatMessage[] {
                new ChatMessage(ChatMessageRole.User,conv)
            }
                };

                using (var cts = new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(30)))
                {
                    Task<OpenAI_API.Chat.ChatResult> task = api.Chat.CreateChatCompletionAsync(chatRequest);
                    // Wait for the task to complete or time out after 180 seconds, whichever comes first
                    if (Task.WhenAny(task, Task.Delay(TimeSpan.FromSeconds(180))).Result == task)
                    {
                        return task.Result.Choices[0].Message.Content.Trim();
                    }
                    else
                    {
                        // Handle the situation where the API call did not complete in time
                        throw new TimeoutException("API call timed out.");
                    }
                }
            }
            catch (Exception e)
            {
                error = "ConvertTranscriptToReadableTextBlocking-->" + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Asks for to-do items in one blocking call with no time limit and returns null with error
        /// set on failure. GenerateToDo calls it once per slice.
        /// </summary>
        private static string GenarateTodoBlocking(string transcript)
        {
            try
            {
                var conv = "Extract todo from the Transcript -->";
                conv = conv + "[Conversation=" + transcript + "]";

                // Set up the OpenAI client
                OpenAI_API.OpenAIAPI api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

                var chatRequest = new ChatRequest()
                {
                    Model = Model.GPT4,
                    Temperature = 1,
                    MaxTokens = 4000,
                    TopP = 1,
                    FrequencyPenalty = 0,
                    PresencePenalty = 0,
                    Messages = new ChatMessage[] {
                new ChatMessage(ChatMessageRole.User,conv)
            }
                };

                return api.Chat.CreateChatCompletionAsync(chatRequest).Result.Choices[0].Message.Content.Trim();
            }
            catch (Exception e)
            {
                error = "GenarateTodoBlocking-->" + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Bullet-point twin of GenarateTodoBlocking with its own prompt, called once per slice by
        /// GenerateBulletPoints.
        /// </summary>
        private static string GenarateBulletPoints(string transcript)
        {
            try
            {
                var conv = "Extract importnat bulletpoints  from the Transcript -->";
                conv = conv + "[Conversation=" + transcript + "]";

                // Set up the OpenAI client
                OpenAI_API.OpenAIAPI api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };

                var chatRequest = new ChatRequest()
                {
                    Model = Model.GPT4,
                    Temperature = 1,
                    MaxTokens = 4000,
                    TopP = 1,
                    FrequencyPenalty = 0,
                    PresencePenalty = 0,
                    Messages = new ChatMessage[] {
                new ChatMessage(ChatMessageRole.User,conv)
                }
                };

                return api.Chat.CreateChatCompletionAsync(chatRequest).Result.Choices[0].Message.Content.Trim();
            }
            catch (Exception e)
            {
                error = "GenarateBulletPoints-->" + e.Message;
                return null;
            }
        }

        /// <summary>
        /// Rewrites a long transcript piece by piece. The gpt-4 token count sets the number of
        /// pieces, and each piece is shrunk until it fits 4000 tokens. Each piece goes through
        /// ConvertTranscriptToReadableTextBlocking, and the replies are appended without a
        /// separator. The method returns null if any piece fails or anything throws.
        /// </summary>
        public static string ProcessLongTranscript(string transcript, TransciptMode mode)
        {
            // Cleared so that isError below reacts only to failures from this run.
            error = null;
            string output = "";
            try
            {
                var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };
                var encoding = Tiktoken.ModelToEncoder.For("gpt-4");
                int tokenCount = encoding.CountTokens(transcript);
                int TOKEN_LIMIT = 4000;

                // For example, 9,000 tokens in 20,000 characters give 3 splits of 6,667
                // characters. An empty transcript gives 0 splits, so the loop does not run and ""
                // is returned.
                int splits = (int)Math.Ceiling((double)tokenCount / TOKEN_LIMIT);
                int splitLength = (int)Math.Ceiling((double)transcript.Length / splits);
                int start = 0;
                int adjustedSplit = splitLength;
                // The loop also ends at the end of the text, which the extra iterations added for
                // shortened chunks may reach early.
                for (int i = 0; i < splits && start < transcript.Length; i++)
                {
                    int end = Math.Min(start + splitLength, transcript.Length);
                    var chunk = transcript.Substring(start, end - start);
                    int chunkTokenCnt = encoding.CountTokens(chunk);
                    // A piece can go over the limit because tokens are spread unevenly through the
                    // text. It is cut back 100 characters at a time, and the next piece starts
                    // after the shortened length.
                    if (chunkTokenCnt > TOKEN_LIMIT)
                    {
                        //Reduce the split till the chunk fits the token limit
                        while (chunkTokenCnt > TOKEN_LIMIT)
                        {
                            end -= 100;
                            // If cutting passes the start, the text gathered so far is returned
                            // instead of null.
                            if (end < start)
                            {
                                return output;
                            }
                            chunk = transcript.Substring(start, end - start);
                            chunkTokenCnt = encoding.CountTokens(chunk);
                            adjustedSplit = chunk.Length;
                        }
                        // Adds one iteration per shortened piece so that the characters cut off
                        // are still covered; a 6,667-character piece cut to 6,067 leaves 600 extra
                        // characters for later pieces.
                        splits++;//additional split is done
                    }
                    else
                        adjustedSplit = splitLength;
                    // Published as "split N of" followed by CommonDataArea.fileTranscribing, where
                    // N counts from 1.
                    CommonDataArea.fileTransProcessInProgress = "Processing transcript split " + (i + 1).ToString() + " of " + CommonDataArea.fileTranscribing;
                    var chunkres = ConvertTranscriptToReadableTextBlocking(chunk, mode);
                    if (isError())
                    {
                        return null;
                    }
                    output += chunkres;
                    // Advances by the length actually sent, so each piece starts exactly where the
                    // last one ended.
                    start += adjustedSplit;
                }

                return output;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing transcript: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Collects to-do items slice by slice, using the same token-based slice count as
        /// ProcessLongTranscript. Here the slices are fixed character runs that are not re-measured
        /// against the 4000-token limit. An empty or failed slice makes the whole result null, and
        /// the replies are joined without separators.
        /// </summary>
        public static string GenerateToDo(string transcript)
        {
            error = null;
            string output = "";
            try
            {
                var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };
                var encoding = Tiktoken.ModelToEncoder.For("gpt-4");
                int tokenCount = encoding.CountTokens(transcript);
                int TOKEN_LIMIT = 4000;

                int splits = (int)Math.Ceiling((double)tokenCount / TOKEN_LIMIT);
                int splitLength = (int)Math.Ceiling((double)transcript.Length / splits);
                for (int i = 0; i < splits; i++)
                {
                    int start = i * splitLength;
                    int end = Math.Min(start + splitLength, transcript.Length);
                    var chunk = transcript.Substring(start, end - start);
                    CommonDataArea.fileTransProcessInProgress = "Generate todo for  split " + (i + 1).ToString() + " of " + CommonDataArea.fileTranscribing;

                    string todo = GenarateTodoBlocking(chunk);
                    if (string.IsNullOrEmpty(todo))
                    {
                        return null;
                    }
                    else
                        output += todo;
                }

                return output;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing transcript: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Bullet-point counterpart of GenerateToDo, with the same slicing, failure and joining
        /// rules; GenarateBulletPoints handles each slice.
        /// </summary>
        public static string GenerateBulletPoints(string transcript)
        {
            error = null;
            string output = "";
            try
            {
                var api = new OpenAI_API.OpenAIAPI(GetLicenseKey()) { ApiUrlFormat = OpenAIUrl("{0}/{1}") };
                var encoding = Tiktoken.ModelToEncoder.For("gpt-4");
                int tokenCount = encoding.CountTokens(transcript);
                int TOKEN_LIMIT = 4000;

                int splits = (int)Math.Ceiling((double)tokenCount / TOKEN_LIMIT);
                int splitLength = (int)Math.Ceiling((double)transcript.Length / splits);
                for (int i = 0; i < splits; i++)
                {
                    int start = i * splitLength;
                    int end = Math.Min(start + splitLength, transcript.Length);
                    var chunk = transcript.Substring(start, end - start);
                    CommonDataArea.fileTransProcessInProgress = "Generate bullet points for  split " + (i + 1).ToString() + " of " + CommonDataArea.fileTranscribing;

                    string todo = GenarateBulletPoints(chunk);
                    if (string.IsNullOrEmpty(todo))
                    {
                        return null;
                    }
                    else
                        output += todo;
                }

                return output;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error processing transcript: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Blocking multipart upload of one audio file to v1/audio/transcriptions with "model" and
        /// "file" fields. It returns the response body as received, or null for a non-success
        /// status without setting error; network failures throw from .Result.
        /// </summary>
        private static string TranscribeAudioSplit(string audioFilePath, string model)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetLicenseKey());
                using (var content = new MultipartFormDataContent())
                {
                    content.Add(new StringContent(model), "model");
                    using (var fileStream = File.OpenRead(audioFilePath))
                    {
                        var audioContent = new StreamContent(fileStream);
                        audioContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                        {
                            Name = "file",
                            FileName = Path.GetFileName(audioFilePath)
                        };
                        content.Add(audioContent);

                        var response = client.PostAsync(OpenAIUrl("v1/audio/transcriptions"), content).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            return response.Content.ReadAsStringAsync().Result;
                        }
                        else
                        {
                            return null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The variant TranscribeAudioFile uses: the same upload with a 2-minute client timeout,
        /// logging, and error set on both failure paths, so that the caller's CheckForError can see
        /// why a chunk gave no text.
        /// </summary>
        private static string TranscribeAudioSplitwithTimeOut(string audioFilePath, string model)
        {
            try
            {
                LogWrite.WriteLogTranscribe("in TranscribeAudioSplitwithTimeOut");
                using (HttpClient client = new HttpClient())
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetLicenseKey());
                    using (var content = new MultipartFormDataContent())
                    {
                        content.Add(new StringContent(model), "model");
                        using (var fileStream = File.OpenRead(audioFilePath))
                        {
                            var audioContent = new StreamContent(fileStream);
                            audioContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                            {
                                Name = "file",
                                FileName = Path.GetFileName(audioFilePath)
                            };
                            content.Add(audioContent);
                            // Set before the first request, which HttpClient requires. A timeout
                            // surfaces as an exception from .Result and is caught below.
                            client.Timeout = TimeSpan.FromMinutes(2);
                            LogWrite.WriteLogTranscribe("sending to whisper");
                            var response = client.PostAsync(OpenAIUrl("v1/audio/transcriptions"), content).Result;// Wait for the upload and response
                            if (response.IsSuccessStatusCode)
                            {
                                return response.Content.ReadAsStringAsync().Result;
                            }
                            else
                            {
                                error = "TranscribeAudioSplitwithTimeOut-->" + response.StatusCode.ToString() + "-->" + response.ReasonPhrase;
                                LogWrite.WriteLogTranscribe("Failed to transcribe->" + response.StatusCode.ToString());
                                return null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                error = "TranscribeAudioSplitwithTimeOut-->" + ex.Message;
                LogWrite.WriteLogTranscribe("Transcribe real exception-->" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Awaited form of the same upload. A non-success status is written to the console and
        /// gives null, and exceptions reach the caller.
        /// </summary>
        private static async Task<string> TranscribeAudio(string audioFilePath, string model)
        {
            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", GetLicenseKey());
                using (var content = new MultipartFormDataContent())
                {
                    content.Add(new StringContent(model), "model");
                    using (var fileStream = File.OpenRead(audioFilePath))
                    {
                        var audioContent = new StreamContent(fileStream);
                        audioContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                        {
                            Name = "file",
                            FileName = Path.GetFileName(audioFilePath)
                        };
                        content.Add(audioContent);

                        var response = await client.PostAsync(OpenAIUrl("v1/audio/transcriptions"), content);

                        if (response.IsSuccessStatusCode)
                        {
                            return await response.Content.ReadAsStringAsync();
                        }
                        else
                        {
                            Console.WriteLine($"Error: {response.StatusCode} - {response.ReasonPhrase}");
                            return null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Cuts the decoded audio into blocks of at most 18,874,368 bytes (18 × 1024 × 1024) and
        /// writes each as a WAV file named by GetChunkFileName, keeping every file.
        /// TranscribeAudioFile runs the same loop with transcription added.
        /// </summary>
        private void SplitAudioFile(string inputFile)
        {
            const int maxFileSize = 18874368;  // 18 MB

            // Open the audio file
            using (var reader = new AudioFileReader(inputFile))
            {
                int chunkNumber = 0;
                while (reader.Position < reader.Length)
                {
                    // Calculate the size of the next chunk
                    int chunkSize = Math.Min(maxFileSize, (int)(reader.Length - reader.Position));
                    // Sized to what is left, so the last block is not padded.
                    byte[] buffer = new byte[chunkSize];

                    // Read the chunk into the buffer
                    int bytesRead = reader.Read(buffer, 0, chunkSize);

                    // Write the chunk to a new file
                    using (var writer = new WaveFileWriter(GetChunkFileName(inputFile, chunkNumber), reader.WaveFormat))

                    {
                        writer.Write(buffer, 0, bytesRead);
                    }

                    chunkNumber++;
                }
            }
        }

        /// <summary>
        /// Chunk files go to the user's temp folder as
        /// &lt;name&gt;_chunk&lt;n&gt;&lt;extension&gt;, so talk.mp3 with chunk 2 gives
        /// talk_chunk2.mp3. The same input maps to the same names, so chunks of an earlier run are
        /// overwritten.
        /// </summary>
        private static string GetChunkFileName(string inputFile, int chunkNumber)
        {
            string directory = Path.GetTempPath();
            string extension = Path.GetExtension(inputFile);
            string fileName = Path.GetFileNameWithoutExtension(inputFile);
            string chunkFileName = $"{fileName}_chunk{chunkNumber}{extension}";

            return Path.Combine(directory, chunkFileName);
        }

        /// <summary>
        /// Transcribes a whole audio file. It reads the file decoded through NAudio in 18 MB
        /// blocks, writes each block to a temp WAV file, sends it for transcription and joins the
        /// texts with a space after each. The joined text is saved next to the input with a .txt
        /// extension and returned, and any exception gives null.
        /// </summary>
        public static string TranscribeAudioFile(string inputFile)
        {
            try
            {
                //write inputfile to file log
                LogWrite.WriteLogTranscribe("In TranscribeAudioFile->" + inputFile);
                //split into 18MB chunks as 25MB is the max limit for Whisper to accept the file.
                const int maxFileSize = 18874368;  // 18 MB
                int chunkNumber = 0;
                string totalString = null;
                int audioChunks = 0;
                using (var reader = new AudioFileReader(inputFile))
                {
                    // The decoded length, not the file size, sets the count: 40 MiB of decoded
                    // audio (41,943,040 bytes) gives ceil(2.22) = 3 chunks.
                    audioChunks = (int)Math.Ceiling((double)reader.Length / maxFileSize);
                    LogWrite.WriteLogTranscribe("Total audio chunks -->" + audioChunks.ToString());
                    while (reader.Position < reader.Length)
                    {
                        // Calculate the size of the next chunk
                        int chunkSize = Math.Min(maxFileSize, (int)(reader.Length - reader.Position));
                        byte[] buffer = new byte[chunkSize];
                        LogWrite.WriteLogTranscribe("Read audio chunk");
                        // Read the chunk into the buffer
                        int bytesRead = reader.Read(buffer, 0, chunkSize);
                        // Write the chunk to a new file
                        string chunkFileName = GetChunkFileName(inputFile, chunkNumber);
                        LogWrite.WriteLogTranscribe("Chunk file name ->" + chunkFileName);
                        using (var writer = new WaveFileWriter(chunkFileName, reader.WaveFormat))

                        {
                            writer.Write(buffer, 0, bytesRead);
                        }
                        
                        // Chunk numbers in this status start at 0, so the first of 3 reads "0 of
                        // 3".
                        CommonDataArea.fileTransProcessInProgress = "Transcribing Chunk->" + chunkNumber.ToString()+" of "+ audioChunks.ToString() +" is "+ CommonDataArea.fileTranscribing;
                        LogWrite.WriteLogTranscribe(CommonDataArea.fileTransProcessInProgress);
                        // Transcribe each chunk
                        var chunkText = TranscribeAudioSplitwithTimeOut(chunkFileName, audioModel);
                        // An empty reply ends the run only when an error is pending. The text
                        // gathered so far, which is null if this is the first chunk, is then
                        // returned without writing the .txt file. With no pending error the loop
                        // goes on.
                        if (string.IsNullOrEmpty(chunkText))
                        {
                            if (CheckForError())
                                return totalString;
                        }
                        totalString = totalString + chunkText + " ";
                        // Each chunk file is removed once its text has been appended.
                        File.Delete(chunkFileName);
                        chunkNumber++;
                    }
                }

                // Path.ChangeExtension with "txt" replaces the audio extension, so talk.mp3
                // becomes talk.txt, overwriting any existing file of that name.
                File.WriteAllText(Path.ChangeExtension(inputFile, "txt"), totalString);
                CommonDataArea.fileTransProcessInProgress = "Transcription completed ->" + CommonDataArea.fileTranscribing;
                return totalString;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogTranscribe("Exception->" + e.Message);
            }
            return null;
        }
        #endregion
    }
}
