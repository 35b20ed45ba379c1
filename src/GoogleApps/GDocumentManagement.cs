/*
 * Fetches content from Google Drive and Google Docs, given a document link.
 * DownloadFromGoogleDrive reads a file's metadata and, for accepted MIME types, writes its bytes
 * into a "tempEmb" folder under the configured document folder, returning the local path or null.
 * GetGoogleDocTextFromUrl reads a document through the Docs API, joins its paragraph text and
 * records the title in a shared static field. Both methods pass their argument through
 * ExtractDocumentIdFromUrl, so callers supply a full link rather than a bare id.
 */
using DevDiaryControls.Common;
using DevDiaryControls.Properties;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Docs.v1;
using Google.Apis.Download;
using Google.Apis.Drive.v3;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Requests;
using Google.Apis.Sheets.v4;
using System;
using System.IO;
using System.Linq;
using System.Security.Policy;

namespace DevDiaryControls.GoogleApps
{
    internal class GDocumentManagement
    {
        /// <summary>
        /// Holds the service from the latest initDocsService call; GetGoogleDocTextFromUrl keeps
        /// its own local of the same name instead.
        /// </summary>
        static DocsService docService;
        /// <summary>
        /// Title of the last document read by GetGoogleDocTextFromUrl; a call that fails before the
        /// document is fetched leaves the previous title in place.
        /// </summary>
        public static string lastProcessedFileName;
        /// <summary>
        /// Any failure while building the service is logged and turned into a null return, so
        /// callers must handle null.
        /// </summary>
        public static DocsService initDocsService()
        {
            try
            {
                docService = GoogAppAuth.GetDocsService(GoogAppAuth.CredToUse.Recent);
                return docService;
            }
            catch (Exception ex) { LogWrite.WriteLogGCE("initSheetsService->" + ex.Message); return null; }
        }
        public static string DownloadFromGoogleDrive(string fileId)
        {
            var service = GoogAppAuth.GetDriveServiceRecentFiles();
            // Despite its name, fileId must be a full link with a "/d/<id>" path; a string that is
            // not an absolute URI makes new Uri throw, and this method catches nothing.
            var docId=ExtractDocumentIdFromUrl(fileId);
            var request = service.Files.Get(docId);
            // This first request returns metadata only; its MimeType and Name drive the checks
            // below.
            var file = request.Execute();

            // Substring tests on the MIME type, so any type containing "doc" (including "docx"
            // types) passes, and a text file is text/plain. A type without these substrings
            // returns null without downloading.
            if (file.MimeType.Contains("pdf")||file.MimeType.Contains("rtf") || file.MimeType.Contains("doc")|| file.MimeType.Contains("docx") || file.MimeType.Contains("text/plain"))
            {
                // Specify your download path and create the directory if it doesn't exist
                var tempDownloadPath = Path.Combine(Settings.Default.DocFolder, "tempEmb");
                if (!Directory.Exists(tempDownloadPath))
                {
                    Directory.CreateDirectory(tempDownloadPath);
                }

                // GetFileName drops any directory part of the Drive name. The check below also
                // rejects a name such as "..", which resolves to the parent of tempEmb and so
                // fails the directory comparison.
                var fileName = Path.GetFileName(file.Name);
                var filePath = Path.Combine(tempDownloadPath, fileName);
                var baseFullPath = Path.GetFullPath(tempDownloadPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (string.IsNullOrEmpty(fileName) ||
                    !string.Equals(Path.GetDirectoryName(Path.GetFullPath(filePath)), baseFullPath, StringComparison.OrdinalIgnoreCase))
                {
                    Console.WriteLine("Invalid file name.");
                    return null;
                }

                // FileMode.Create replaces any earlier download with the same name.
                using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    // A second Get on the same id is used for the media download, which streams
                    // into fileStream and reports progress to the console.
                    var downloadRequest = service.Files.Get(file.Id);
                    downloadRequest.MediaDownloader.ProgressChanged +=
                        progress =>
                        {
                            switch (progress.Status)
                            {
                                case DownloadStatus.Downloading:
                                    Console.WriteLine($"Downloaded {progress.BytesDownloaded} bytes");
                                    break;
                                case DownloadStatus.Completed:
                                    Console.WriteLine("Download complete.");
                                    break;
                                case DownloadStatus.Failed:
                                    Console.WriteLine($"Download failed: {progress.Exception}");
                                    break;
                            }
                        };
                    // A failed download returns no path.
                    if (downloadRequest.DownloadWithStatus(fileStream).Status != DownloadStatus.Completed)
                        return null;
                }

                return filePath; // This is your local file path
            }
            else
            {
                Console.WriteLine("Unsupported file type.");
                return null;
            }
        }

        public static string GetGoogleDocTextFromUrl(string googleDocUrl)
        {
            try
            {
                // Initialize the service

                var docService = GDocumentManagement.initDocsService();
                var docId =ExtractDocumentIdFromUrl(googleDocUrl);


                var request = docService.Documents.Get(docId);
                var doc = request.Execute();
                lastProcessedFileName = doc.Title;
                string documentText = string.Empty;
                // Only text runs inside paragraphs are collected, in body order; tables and other
                // structural elements add nothing.
                foreach (var element in doc.Body.Content)
                {

                    if (element.Paragraph != null)
                    {
                        foreach (var paraElement in element.Paragraph.Elements)
                        {
                            if (paraElement.TextRun != null)
                            {
                                documentText += paraElement.TextRun.Content;
                            }
                        }
                    }
                }
                return documentText;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error retrieving Google Doc content: " + e.Message);
                return null;
            }
        }
        private static string ExtractDocumentIdFromUrl(string googleDocUrl)
        {
            var uri = new Uri(googleDocUrl);
            var segments = uri.Segments;
            // Takes the path segment after "d/", so a link with or without an action segment
            // after the id (".../d/<id>/edit" or ".../d/<id>") yields the id.
            return segments[Array.IndexOf(segments, "d/") + 1].TrimEnd('/');
        }

    }
}
