/*
 * Keeps local documents, tasks, projects and secrets in step with Google Drive and a Google Sheets
 * workbook reached through GSheetDocumentManagement, and gathers recently changed Drive files.
 * Drive helpers find or create a FolderName/SubFolderName folder pair, look files up by name or
 * id, and stream uploads and downloads. Upload methods read pending DataManager rows, push files
 * to Drive and rows to sheet tabs, then clear each row's update flag or raise its retry count.
 * Sync methods pull change records newer than a saved timestamp into local rows.
 * Properties.Settings.Default holds the shared folder root, timestamps and switches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using DevDiaryControls;
using DevDiaryControls.Common;
using Google;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Upload;
using Google.Apis.Download;
using Google.Apis.Requests;


namespace DevDiaryControls.GoogleApps
{
    /// <summary>
    /// All members are static and each method fetches its Drive service or builds its
    /// GSheetDocumentManagement on entry instead of holding one in a field, so the only state
    /// carried from one call to the next lives in Properties.Settings.Default and CommonDataArea.
    /// </summary>
    public class GDocumentsSync
    {
        /// <summary>
        /// Name of the top-level Drive folder; CreateOrGetDocumentsFolder finds it by name anywhere
        /// the service can see, or creates it at the Drive root.
        /// </summary>
        private static readonly string FolderName = "DigitalBrainEX";
        /// <summary>
        /// Name of the folder nested inside FolderName; every upload targets it, and
        /// GetGDriveFilesByTimeStamp skips files that sit in it or below it.
        /// </summary>
        private static readonly string SubFolderName = "Documents";

        // Fetch the Google Drive service
        private static DriveService GetDriveService()
        {
            // Asked for again on every call; GetGDriveFilesByTimeStamp instead uses
            // GoogAppAuth.GetRecentFileService, so its folder lookup and listing run through that
            // other service.
            return Common.GoogAppAuth.GetDriveService();
        }

        // Escape a value for use inside a quoted Drive query literal
        private static string EscapeQueryValue(string value)
        {
            // Backslashes are doubled before quotes are escaped; the reverse order would double
            // the backslash just inserted in front of each quote. For example it's a.txt becomes
            // it\'s a.txt. The null-conditional makes a null input return null instead of
            // throwing.
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        // Check if a folder exists in Google Drive
        private static string GetFolderId(DriveService service, string folderName)
        {
            // Lists folders with this name anywhere the service can see, not only at the root, and
            // takes the first one Drive returns when several share the name; a null or empty Files
            // collection both mean not found and give null.
            var request = service.Files.List();
            request.Q = $"mimeType='application/vnd.google-apps.folder' and trashed=false and name='{folderName}'";
            var result = request.Execute();

            // Return the folder ID if found
            var files = result.Files;
            return (files != null && files.Any()) ? files.First().Id : null;
        }
        /// <summary>
        /// Same lookup narrowed by the in parents clause, so a folder of the same name under some
        /// other parent is ignored.
        /// </summary>
        private static string GetFolderId(DriveService service, string folderName, string parentFolderId)
        {
            var request = service.Files.List();
            request.Q = $"mimeType='application/vnd.google-apps.folder' and trashed=false and name='{folderName}' and '{parentFolderId}' in parents";
            var result = request.Execute();
            // Return the folder ID if found
            var files = result.Files;
            return (files != null && files.Any()) ? files.First().Id : null;
        }

        // Create folder in Google Drive if it doesn't already exist
        public static string CreateOrGetDocumentsFolder(DriveService service)
        {
            // Step 1: Check if "DigitalBrainEX" folder exists
            string digitalBrainExFolderId = GetFolderId(service, FolderName);
            // The parent is resolved first because both the child lookup and its creation need the
            // parent's id. Each call costs at least two list requests and up to two creates, and
            // every method here that targets the documents folder calls this again rather than
            // caching the id.
            if (digitalBrainExFolderId == null)
            {
                // Create "DigitalBrainEX" folder if it doesn't exist
                digitalBrainExFolderId = CreateFolder(service, FolderName, null); // Root-level folder
            }
            // Step 2: Check if "Documents" folder exists inside "DigitalBrainEX"
            string documentsFolderId = GetFolderId(service, SubFolderName, digitalBrainExFolderId);
            // A found child is returned as is; a second folder is created only when the list query
            // came back empty.
            if (documentsFolderId != null)
            {
                return documentsFolderId; // "Documents" folder already exists
            }
            // Create "Documents" folder inside "DigitalBrainEX" if it doesn't exist
            return CreateFolder(service, SubFolderName, digitalBrainExFolderId);
        }

        // Create a folder in Google Drive, optionally under a parent folder
        private static string CreateFolder(DriveService service, string folderName, string parentFolderId)
        {
            // Drive represents a folder as a file whose MIME type is the folder type, so creating
            // one is a metadata-only Create with no content stream.
            var fileMetadata = new Google.Apis.Drive.v3.Data.File
            {
                Name = folderName,
                MimeType = "application/vnd.google-apps.folder"
            };
            // With no parent the Parents list stays unset and Drive puts the folder at the root of
            // the service's drive; CreateOrGetDocumentsFolder relies on this for FolderName.
            if (!string.IsNullOrEmpty(parentFolderId))
            {
                fileMetadata.Parents = new[] { parentFolderId };
            }

            var request = service.Files.Create(fileMetadata);
            // Restricting the response to the id field is enough because result.Id is the only
            // value returned to the caller.
            request.Fields = "id";
            var result = request.Execute();

            return result.Id;
        }

        /// <summary>
        /// Case-sensitive substring test on the whole string, so a path containing http anywhere,
        /// even inside a file name, counts as a link; since https contains http, the first test
        /// already decides every https case. A null argument throws NullReferenceException, which
        /// the catch logs and turns into false.
        /// </summary>
        public static bool FileNameContainsLink(string fileName)
        {
            try
            {
                // Check for common substrings that suggest the item is a link
                return fileName.Contains("http") || fileName.Contains("https") || fileName.Contains("drive.google.com");
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("FileNameContainsLink->" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Existence check by Drive id: a Get that returns without throwing means true, and every
        /// exception means false, so a network or permission error gives the same answer as a
        /// missing file. Only errors other than 404 are written to the log.
        /// </summary>
        public static bool IsFileExistsInGdriveByID(string fileId)
        {
            try
            {
                // Fetch the Google Drive service
                var driveService = GetDriveService();
                var request = driveService.Files.Get(fileId);
                request.Fields = "id"; // Fetch only the ID field to minimize data usage
                // The response is discarded; whether Execute throws is the only signal the method
                // uses.
                request.Execute();
                // If we get a response without an exception, the file exists in My Drive
                return true;
            }
            catch (GoogleApiException gEx)
            {
                // Check for 404 Not Found specifically
                if (gEx.HttpStatusCode == HttpStatusCode.NotFound)
                {
                    return false; // File does not exist in My Drive or has been deleted
                }
                // Log unexpected Google API error
                LogWrite.WriteLogGCE("FileExistsInGdrive->" + gEx.Message);
                return false; // Other errors (likely for non-existent files)
            }
            catch (Exception e)
            {
                // Log any other unexpected exceptions
                LogWrite.WriteLogGCE("FileExistsInGdrive->" + e.Message);
                return false; // Other errors (likely for non-existent files)
            }
        }

        /// <summary>
        /// Matches on file name only, inside the documents folder, so local files with the same
        /// name in different subfolders map to one Drive entry: C:\Docs\A\r.pdf and C:\Docs\B\r.pdf
        /// both look for r.pdf. Calling it can create the Drive folders as a side effect.
        /// </summary>
        public static bool IsFileExistsInGdrive(string filePath)
        {
            try
            {
                // Get the file name from the full file path
                string fileName = Path.GetFileName(filePath);

                // Get the Google Drive service
                var driveService = GetDriveService();
                // Get the "Documents" folder ID
                string documentsFolderId = CreateOrGetDocumentsFolder(driveService);
                // CreateOrGetDocumentsFolder creates missing folders, so null here comes only from
                // a create that returned no id; an API error throws instead and lands in the catch
                // below.
                if (documentsFolderId == null)
                {
                    return false; // "Documents" folder doesn't exist
                }
                // Check if the file exists in the "Documents" folder
                var request = driveService.Files.List();
                // The file name is escaped because names can contain quotes; the folder id goes
                // into the query unescaped.
                request.Q = $"trashed = false and name = '{EscapeQueryValue(fileName)}' and '{documentsFolderId}' in parents";
                request.Fields = "files(id)";
                var result = request.Execute();

                // Return true if any file with the same name exists in the "Documents" folder
                return result.Files != null && result.Files.Count > 0;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("FileExists->" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the id of the first non-trashed file with exactly this name in the documents
        /// folder, or null when there is none or any call fails; with duplicate names the winner
        /// depends on Drive's list order. DownloadUpdates uses it to map a sheet record's
        /// DocumentName to a Drive file.
        /// </summary>
        public static string GetFileIdByName(string fileName)
        {
            try
            {
                // Authenticate and create the service instance for Google Drive
                var driveService = GetDriveService();
                // Get the folder ID for "Documents"
                string documentsFolderId = CreateOrGetDocumentsFolder(driveService);
                if (documentsFolderId == null)
                {
                    return null;
                }
                // Search for the file within the "Documents" folder
                var request = driveService.Files.List();
                request.Q = $"trashed = false and name = '{EscapeQueryValue(fileName)}' and '{documentsFolderId}' in parents";
                request.Fields = "files(id)";

                var result = request.Execute();
                if (result.Files != null && result.Files.Count > 0)
                {
                    return result.Files[0].Id; // Return the first matching file's ID
                }
                return null; // File not found
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("GetFileIdByName->" + e.Message);
                return null;
            }
        }

        // File Sync Enabled or DIsabled
        public static bool IsFileSyncEnabled()
        {
            return Properties.Settings.Default.EnableGDFileSync;
        }

        public static bool isCalendarSyncEnabled()
        {
            return Properties.Settings.Default.EnableGDCalendarEvent;
        }

        // Download file from Google Drive
        public static bool DownloadFile(string fileId, string localPath)
        {
            try
            {
                var driveService = GetDriveService();
                // The metadata fetch runs before any local file is touched, so an unknown id
                // throws here and the catch returns false without creating or truncating the file
                // at localPath.
                var request = driveService.Files.Get(fileId);
                var file = request.Execute();

                IDownloadProgress progress;
                // FileMode.Create truncates an existing file. The using statement closes the
                // stream before the status check, which lets File.Delete remove the partial file
                // when the download did not complete.
                using (var stream = new FileStream(localPath, FileMode.Create))
                    progress = driveService.Files.Get(fileId).DownloadWithStatus(stream);
                // A failed download leaves no file behind, so a later run tries it again.
                if (progress.Status != DownloadStatus.Completed)
                {
                    File.Delete(localPath);
                    // Exception can be null on a non-completed status, hence the null-conditional;
                    // in that case the log line simply ends after the arrow.
                    LogWrite.WriteLogGCE("DownloadFile -> " + progress.Exception?.Message);
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                // Any exception returns false; DownloadUpdates and SyncDocuments treat false as
                // not downloaded and go on with their next record.
                LogWrite.WriteLogGCE("DownloadFile -> " + e.Message);
                return false;
            }
        }

        // Upload file to Google Drive
        public static bool UploadFile(string filePath, string fileName)
        {
            try
            {
                // Fetch the Google Drive service
                var driveService = GetDriveService();
                // The target folder is resolved on every upload, and the Drive file is named
                // fileName whatever the local file at filePath is called.
                string parentFolderId = CreateOrGetDocumentsFolder(driveService);
                if (parentFolderId == null)
                {
                    return false;
                }
                // Upload file to the "Documents" folder
                var fileMetadata = new Google.Apis.Drive.v3.Data.File
                {
                    Name = fileName,
                    Parents = new List<string> { parentFolderId }
                };
                // FileMode.Open throws when filePath does not exist, and the outer catch turns
                // that into false; the stream stays open for the whole upload.
                using (var fsSource = new FileStream(filePath, FileMode.Open))
                {
                    var request = driveService.Files.Create(fileMetadata, fsSource, String.Empty);
                    request.Fields = "id";
                    // Upload runs synchronously and returns the final progress; only the Failed
                    // status counts as failure, so any other final status returns true.
                    var progress = request.Upload();
                    // Check the upload status
                    if (progress.Status == UploadStatus.Failed)
                    {
                        // Reads Exception.Message on the Failed status; if Exception were null the
                        // resulting NullReferenceException would be caught below and the method
                        // would still return false.
                        LogWrite.WriteLogGCE("UploadPendingDocuments-> Upload failed" + progress.Exception.Message.ToString());
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("UploadPendingDocuments->" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Same upload as UploadFile, but it returns the id of the new Drive file, or null on any
        /// failure; UploadPendingDocuments stores that id as the document's GUID.
        /// </summary>
        public static string UploadFileForID(string filePath, string fileName)
        {
            try
            {
                // Fetch the Google Drive service
                var driveService = GetDriveService();
                string parentFolderId = CreateOrGetDocumentsFolder(driveService);
                if (parentFolderId == null)
                {
                    return null;
                }
                // Upload file to the "Documents" folder
                var fileMetadata = new Google.Apis.Drive.v3.Data.File
                {
                    Name = fileName,
                    Parents = new List<string> { parentFolderId }
                };
                using (var fsSource = new FileStream(filePath, FileMode.Open))
                {
                    var request = driveService.Files.Create(fileMetadata, fsSource, String.Empty);
                    request.Fields = "id";

                    var progress = request.Upload();
                    // Check the upload status
                    if (progress.Status == UploadStatus.Failed)
                    {
                        LogWrite.WriteLogGCE("UploadPendingDocuments-> Upload failed" + progress.Exception.Message.ToString());
                        return null;
                    }
                    // ResponseBody is filled from the server's reply when the upload completes;
                    // because Fields asks for id, the id is the property available here.
                    return request.ResponseBody.Id;
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("UploadPendingDocuments->" + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Splits a stored URI into its last segment and the middle segments, dropping the first.
        /// For /data/Proj/000003/min.docx, trimming gives data/Proj/000003/min.docx, the parts are
        /// data, Proj, 000003 and min.docx, so fileName is min.docx and folderName is Proj\000003,
        /// always joined with backslashes. Empty segments survive: x//y/z gives folderName \y. Two
        /// segments give an empty folderName, one segment gives nulls, and a null URI throws.
        /// </summary>
        public static void GetFileNameAndFolderName(string documentURI, out string fileName, out string folderName)
        {
            // Remove leading and trailing slashes to handle cases like "/data/..."
            documentURI = documentURI.Trim('/');

            // Split by both '/' and '\' to handle mixed separators
            var parts = documentURI.Split(new[] { '/', '\\' });

            // Ensure we have at least two parts
            if (parts.Length < 2)
            {
                fileName = null;
                folderName = null;
                return;
            }
            // Get the file name from the last part
            fileName = parts[parts.Length - 1];

            // Build the folder name from the second part to the second-last part
            folderName = string.Join("\\", parts, 1, parts.Length - 2);
        }
        // Check that a path built from the document folder stays inside it
        private static bool IsUnderDocFolder(string path)
        {
            try
            {
                // Returns true only when path resolves to a location inside DocFolder; the sync
                // methods check both the file path and the folder path with it before creating or
                // writing anything.
                string baseFolder = Properties.Settings.Default.DocFolder;
                if (string.IsNullOrEmpty(baseFolder))
                {
                    // With no DocFolder there is no base to compare against, so only raw segments
                    // are examined: a segment made only of dots, with optional surrounding spaces,
                    // and containing .., such as .. or ..., makes the result false; everything
                    // else passes.
                    return !path.Split('/', '\\').Any(part => part.Trim().Trim('.').Length == 0 && part.Contains(".."));
                }
                // A trailing separator is added so a sibling sharing the prefix does not match:
                // with DocFolder C:\Docs, C:\Docs2\a.txt fails because it does not start with
                // C:\Docs\. DocFolder itself also fails, while DocFolder followed by a separator
                // passes.
                string basePath = Path.GetFullPath(baseFolder).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                // GetFullPath resolves .. segments, so C:\Docs\..\Windows\x becomes C:\Windows\x
                // and is rejected; a relative input is resolved against the process's current
                // directory.
                string target = Path.GetFullPath(path);
                // The case-insensitive comparison fits Windows paths, where C:\DOCS and C:\docs
                // name the same folder.
                return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Invalid path characters or any other GetFullPath error count as outside, so the
                // caller skips the record.
                return false;
            }
        }

        /// <summary>
        /// Creates DocFolder\folderPath together with any missing intermediate folders, and does
        /// nothing when it already exists. folderPath is not checked here; the sync methods run
        /// IsUnderDocFolder on the same combined path before calling this.
        /// </summary>
        public static void CreateIfNotExistsFolder(string folderPath)
        {
            string fullPath = Properties.Settings.Default.DocFolder + "\\" + folderPath;
            if (!Directory.Exists(fullPath))
            {
                // If the folder does not exist, create it
                Directory.CreateDirectory(fullPath);
            }
        }


        /// <summary>
        /// Document pull that reads its starting point from the sheet with
        /// GetLastDocumentUpdateTime and writes progress back with UpdateLastDocumentUpdateTime,
        /// unlike SyncDocuments, which keeps its cursor in settings. Returns false only when an
        /// exception escapes; a missing sheet id still returns true.
        /// </summary>
        public static bool DownloadUpdates()
        {
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                // The Drive service is initialised before the Sheets service, in the same order
                // every method here that builds a GSheetDocumentManagement uses, and both before
                // any sheet call.
                sheet.InitDriveService();
                sheet.initSheetsService();

                long lastUpdateTimeMills = sheet.GetLastDocumentUpdateTime();
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                var dataManager = new DataManager();

                if (sheetID != null)
                {
                    // Get documents updated after the specified lastUpdateTime
                    GSheetDocumentManagement.DocumentCTRecord[] updatedRows = sheet.GetDocumentCTRecords(sheetID, lastUpdateTimeMills);

                    if (updatedRows != null)
                    {
                        // There is no per-record try, so any exception ends the whole run through
                        // the outer catch and the remaining records wait for the next call.
                        foreach (var ctRecord in updatedRows)
                        {
                            // Update the table with downloaded documents from sheets
                            var docData = sheet.GetDocumentByDocGUID(sheetID, ctRecord.DocGUID);
                            // The local row is upserted before any path check, so a record whose
                            // path is rejected below is still stored in the database.
                            dataManager.UpsertDocument(ctRecord.DocGUID, docData.Value);

                            //Create the folder in file systems but not file
                            GetFileNameAndFolderName(docData.Value.DocumentURI, out string fileName, out string folderPath);
                            // DocFolder and DocumentURI are joined with no separator, so this
                            // relies on the URI starting with one, as the values built by
                            // GetLastFolderContainingFolderName do.
                            string localPath = Properties.Settings.Default.DocFolder + docData.Value.DocumentURI;
                            // Both the file path and the folder path are checked because they come
                            // from different parts of the URI: the folder path drops the URI's
                            // first segment.
                            if (!IsUnderDocFolder(localPath) || !IsUnderDocFolder(Properties.Settings.Default.DocFolder + "\\" + folderPath))
                            {
                                LogWrite.WriteLogGCE("DownloadUpdates -> path outside document folder: " + docData.Value.DocumentURI);
                                continue;
                            }
                            CreateIfNotExistsFolder(folderPath);//Checks and creates the folder

                            // An existing local file counts as done and moves the sheet's
                            // timestamp without any Drive call.
                            if (!File.Exists(localPath))
                            {
                                // Download each file from Google Drive
                                string fileId = GetFileIdByName(docData.Value.DocumentName);
                                // The Drive file is found by DocumentName in the documents folder,
                                // not by the record's GUID. The sheet timestamp is written only
                                // after a successful download, so when the lookup or download
                                // fails this record's time is not stored.
                                if (fileId != null && DownloadFile(fileId, localPath))
                                {
                                    // Update the last sync time in the sheet after downloading each file
                                    sheet.UpdateLastDocumentUpdateTime(ctRecord.UpdateTimeMillis);
                                }
                            }
                            else
                            {
                                // Update the last sync time in the sheet after downloading each file
                                sheet.UpdateLastDocumentUpdateTime(ctRecord.UpdateTimeMillis);
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("DownloadUpdates -> " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// UploadPendingDocuments accepts Documents, Minutes and Notes; the other values make it
        /// return -1, and tasks and secrets go through UploadPendingTasks and UploadPendingSecrets.
        /// </summary>
        public enum UploadOptions
        {
            Documents,
            Minutes,
            Notes,
            Tasks,
            Secrets
        }
        /// <summary>
        /// Pushes pending documents, minutes or notes to Drive and the sheet's documents tab.
        /// Returns the number of rows handled, or -1 for no sheet or an unsupported option, -2 when
        /// the Drive folder cannot be resolved, -3 at the batch limit and -4 on an unexpected
        /// exception. Notes and links go to the sheet only; real files are uploaded first and their
        /// Drive id becomes the GUID.
        /// </summary>
        public static int UploadPendingDocuments(UploadOptions option)
        {
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                if (sheetID == null)
                {
                    LogWrite.WriteLogGCE("UploadPendingDocuments->Failed to open sheets");
                    return -1;
                }

                //------------------------------------
                //Check if the doclument folder exits
                //------------------------------------
                string parentFolderId = CreateOrGetDocumentsFolder(GetDriveService());
                // The folder is resolved, and created if missing, before any row is handled; null
                // here means a create came back without an id.
                if (parentFolderId == null)
                {
                    LogWrite.WriteLogGCE("UploadPendingDocuments->Failed to open folder");
                    return -2;
                }

                //-----Iterate through the dataset 
                var dataManager = new DataManager();
                DataSet dataSet = null;
                int uploadCounter = 0;
                // Each option loads a data set whose rows sit in a table named Documents, so the
                // loop below reads the same columns for all three; an empty table returns 0.
                if (option == UploadOptions.Minutes)
                {
                    dataSet = dataManager.GetMeetingMinutesToUpload();
                    if (dataSet.Tables["Documents"].Rows.Count == 0)
                    {
                        LogWrite.WriteLogGCE("UploadPendingMinutes->No minutes to upload");
                        return uploadCounter;
                    }
                }
                else if (option == UploadOptions.Documents)
                {
                    dataSet = dataManager.GetDocumentsToUpload();
                    if (dataSet.Tables["Documents"].Rows.Count == 0)
                    {
                        LogWrite.WriteLogGCE("UploadPendingDocuments->No documents to upload");
                        return uploadCounter;
                    }
                }
                else if (option == UploadOptions.Notes)
                {
                    dataSet = dataManager.GetNotesToUpload();
                    if (dataSet.Tables["Documents"].Rows.Count == 0)
                    {
                        LogWrite.WriteLogGCE("UploadPendingNotes->No notes to upload");
                        return uploadCounter;
                    }
                }
                else
                {
                    return -1;
                }

                //-----Iterate through the dataset 
                foreach (DataRow row in dataSet.Tables["Documents"].Rows)
                {
                    // Each row has its own try: an exception is logged, the row is neither counted
                    // nor flagged, and the loop moves to the next row.
                    try
                    {
                        // Checked before each row, so once 21 rows have been counted the next row
                        // returns -3 and leaves the rest for a later run; rows whose upload fails
                        // or that throw are not counted.
                        if (uploadCounter > 20)
                        {
                            LogWrite.WriteLogGCE("UploadPendingDocuments->exceed batch count 10");
                            return -3;
                        }
                        // Extract data from the row to create a DocumentData object
                        string documentURI = row["DocumentURI"].ToString();
                        string documentName = row["DocumentName"].ToString();
                        int documentID = Convert.ToInt32(row["DocumentID"]);
                        string gUid = row["DocGUID"].ToString();

                        // When useLocalFile is true the Drive steps below are skipped and the row
                        // goes straight to the sheet insert.
                        bool useLocalFile = true;

                        //----------------------------------------------------
                        //Check if document URI is the link to be skipped
                        //----------------------------------------------------
                        if (option == UploadOptions.Notes)
                        {
                            useLocalFile = true;
                            // Notes are never uploaded as files; like links they receive a GUID
                            // from UpdateDocGUID in place of the value read from the row.
                            gUid = dataManager.UpdateDocGUID(documentID.ToString());
                        }
                        else if (FileNameContainsLink(documentURI))
                        {
                            useLocalFile = true;
                            gUid = dataManager.UpdateDocGUID(documentID.ToString());
                        }
                        else
                        {
                            useLocalFile = false;
                        }
                        if (!useLocalFile)
                        {
                            //------------------------------------------------
                            // Check if the file exists in My GDrive
                            //------------------------------------------------
                            documentURI = Properties.Settings.Default.DocFolder + documentURI;//Wholepath
                            // From here documentURI holds DocFolder joined to the stored URI with
                            // no separator added, and that full path is what gets checked and
                            // uploaded.
                            LogWrite.WriteLogGCE("UploadPendingDocuments->" + documentURI);
                            // A stored GUID that still names a Drive file means the upload already
                            // happened; only the sheet row may be missing, so it is inserted when
                            // the sheet lacks the GUID, and the local flag is cleared.
                            if (gUid != null && IsFileExistsInGdriveByID(gUid))
                            {
                                uploadCounter++;
                                if (!sheet.IsDocGUIDPresentInSheet(sheetID, gUid))
                                {
                                    GSheetDocumentManagement.DocumentData documentData = CreateDocumentDataFromDataRow(row, gUid);
                                    bool inserted = sheet.InsertRowIntoDocumentsTab(sheetID, documentData);
                                    if (!inserted)
                                    {
                                        // A failed sheet insert raises the retry count and stops
                                        // the whole batch, leaving the remaining rows for the next
                                        // run.
                                        dataManager.IncrementDocumentUploadRetry(documentID);
                                        break;
                                    }
                                    else
                                    {
                                        dataManager.SetDocumentUpdateFlag(documentID, 0);
                                    }
                                }
                                // This call also clears the flag when the sheet already held the
                                // GUID and no insert was needed.
                                dataManager.SetDocumentUpdateFlag(documentID, 0);
                                continue;//Already uploaded skip
                            }
                            else
                            {
                                // Without a live GUID, a file with the same name in the documents
                                // folder is taken as already uploaded; gUid keeps the value read
                                // from the row rather than that file's id.
                                if (IsFileExistsInGdrive(documentURI))
                                {
                                    uploadCounter++;
                                    if (!sheet.IsDocGUIDPresentInSheet(sheetID, gUid))
                                    {
                                        GSheetDocumentManagement.DocumentData documentData = CreateDocumentDataFromDataRow(row, gUid);
                                        bool inserted = sheet.InsertRowIntoDocumentsTab(sheetID, documentData);
                                        if (!inserted)
                                        {
                                            dataManager.IncrementDocumentUploadRetry(documentID);
                                            break;
                                        }
                                        else
                                        {
                                            dataManager.SetDocumentUpdateFlag(documentID, 0);
                                        }
                                    }
                                    continue;
                                }
                                //------------------------------------------------
                                // Uploading to my g drive
                                //------------------------------------------------
                                var newGDriveFileID = UploadFileForID(documentURI, documentName);
                                // An upload failure raises the retry count and skips only this
                                // row, whereas a sheet insert failure stops the batch.
                                if (newGDriveFileID == null)
                                {
                                    dataManager.IncrementDocumentUploadRetry(documentID);
                                    continue; //Unable to upload
                                }
                                else
                                {
                                    // The new Drive file id becomes the document's GUID, written
                                    // to the sheet and passed to the flag update below.
                                    gUid = newGDriveFileID;
                                }
                            }
                        }
                        // Reached by notes, links and fresh uploads; each is counted once here,
                        // before the sheet insert.
                        uploadCounter++;
                        GSheetDocumentManagement.DocumentData docData = CreateDocumentDataFromDataRow(row, gUid);

                        // Insert or update the row
                        bool rowInserted = sheet.InsertRowIntoDocumentsTab(sheetID, docData);
                        // On success the three-argument SetDocumentUpdateFlag receives gUid, the
                        // GUID this run obtained for notes, links and new uploads; the calls in
                        // the branches above pass no GUID.
                        if (!rowInserted)
                        {
                            // If upload fails, it will be retried
                            dataManager.IncrementDocumentUploadRetry(documentID);
                            break;
                        }
                        // Update the upload time in the database after successful insert/update
                        dataManager.SetDocumentUpdateFlag(documentID, 0, gUid);
                        continue;
                    }
                    catch (Exception e)
                    {
                        LogWrite.WriteLogGCE("UploadPendingDocuments->Exception:" + e.Message);
                    }
                }
                return uploadCounter;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("UploadPendingDocuments->Exception:" + e.Message);
                return -4;
            }
        }
        /// <summary>
        /// Splits on backslashes only and tests whether the second-to-last segment parses as an
        /// Int32. Proj\000003 tests Proj and gives false; Proj\000003\ has an empty last part, so
        /// it tests 000003 and gives true; a single segment such as 000003 is parsed whole and
        /// gives true. An empty string gives false. TryParse accepts surrounding spaces, a sign and
        /// leading zeros.
        /// </summary>
        public static bool LastFolderContainsNumber(string folderPath)
        {
            string[] stringArray = folderPath.Split('\\');
            if (stringArray.Length >= 2)
            {
                string lastFolder = stringArray[stringArray.Length - 2];
                if (Int32.TryParse(lastFolder, out int result))
                {
                    return true;
                }
            }
            else
            {
                if (Int32.TryParse(folderPath.Trim(), out int result))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Keeps the last two segments of a path, each prefixed with a backslash:
        /// C:\Docs\syncdocuments\a.pdf becomes \syncdocuments\a.pdf, and a path with no separator
        /// gives an empty string. SyncDocuments stores the result as DocumentURI, so DocFolder plus
        /// the value gives a path under DocFolder; for files placed in syncdocuments it is the
        /// exact download path.
        /// </summary>
        public static string GetLastFolderContainingFolderName(string path)
        {
            // Split the path by the directory separator (handle both Windows and Unix paths)
            string[] pathParts = path.Split(new[] { '\\', '/' });
            string folderPath = "";
            // Check if there are at least two parts (to ensure there is a second last folder)
            if (pathParts.Length >= 2)
            {
                // The loop always runs exactly twice, starting at the second-to-last index.
                for (int i = pathParts.Length - 2; i < pathParts.Length; i++)
                {
                    folderPath += "\\";
                    folderPath += pathParts[i];
                }
            }
            // Return the second last folder
            return folderPath;
        }

        /// <summary>
        /// Pulls document change records newer than LastDocumentDownloadedTime and applies them
        /// locally, returning how many records led to an insert or update. Errors are logged and
        /// the count reached so far is returned, so the result is never negative.
        /// </summary>
        public static int SyncDocuments()
        {
            int downloadCounter = 0;
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();

                // The cursor lives in settings here, not in the sheet as in DownloadUpdates.
                long lastUpdateTimeMills = Properties.Settings.Default.LastDocumentDownloadedTime;
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                var dataManager = new DataManager();

                if (sheetID != null)
                {
                    // Get documents updated after the specified lastUpdateTime
                    GSheetDocumentManagement.DocumentCTRecord[] updatedRows = sheet.GetDocumentCTRecords(sheetID, lastUpdateTimeMills);

                    if (updatedRows != null)
                    {
                        foreach (var ctRecord in updatedRows)
                        {
                            // Update the table with downloaded documents from sheets
                            try
                            {
                                LogWrite.WriteLogGDDL("Checking  ->" + ctRecord.DocGUID);
                                bool isExist = dataManager.IsDocumentGUIDPresent(ctRecord.DocGUID);
                                // The cursor is saved before the record is handled, so the next
                                // run starts after this record whatever happens below, including
                                // an exception or a rejected path.
                                Properties.Settings.Default.LastDocumentDownloadedTime = ctRecord.UpdateTimeMillis;
                                Properties.Settings.Default.Save();
                                if (isExist)
                                {
                                    LogWrite.WriteLogGDDL("Already exists..");
                                    // Existing rows change only for change types containing
                                    // Update; other types just move the cursor and are not
                                    // counted.
                                    if (ctRecord.ChangeType.Contains("Update"))
                                    {
                                        var docData = sheet.GetDocumentByDocGUID(sheetID, ctRecord.DocGUID);
                                        LogWrite.WriteLogGDDL("File Name  ->" + docData.Value.DocumentURI);
                                        LogWrite.WriteLogGDDL("Updating..");
                                        dataManager.UpdateDocument(docData.Value, 0);
                                        downloadCounter++;
                                    }
                                }
                                else
                                {
                                    var docData = sheet.GetDocumentByDocGUID(sheetID, ctRecord.DocGUID).Value;
                                    LogWrite.WriteLogGDDL("File Name  ->" + docData.DocumentURI);
                                    //----------------------Plain notes operations----------------------
                                    if (docData.Category.Contains("PlainNotes"))
                                    {
                                        // Plain notes have no file behind them, so the record is
                                        // inserted as it came from the sheet.
                                        LogWrite.WriteLogGDDL("PlainNotes -->Inserting");
                                        dataManager.InsertDocument(docData, 0);
                                        downloadCounter++;
                                    }
                                    //----------------------Documents and minutes operations----------------------
                                    else if (!DataManager.isURL(docData.DocumentURI))
                                    {
                                        // Anything DataManager.isURL does not accept as a URL is
                                        // treated as a file to bring down from Drive.
                                        LogWrite.WriteLogGDDL("Documner or Minutes-->downloading");
                                        //Creates local copy in file systems
                                        //Prepare folder and file path
                                        GetFileNameAndFolderName(docData.DocumentURI, out string fileName, out string folderPath);
                                        //Create File/Folder path
                                        string localFilePath = "";
                                        // A numbered folder keeps the URI's own layout under
                                        // DocFolder; every other file goes flat into
                                        // DocFolder\syncdocuments, so a second document whose file
                                        // name is already there is not downloaded again.
                                        if (LastFolderContainsNumber(folderPath)) // For minutes Folder contains Folder/00000X
                                        {
                                            localFilePath = Properties.Settings.Default.DocFolder + docData.DocumentURI;
                                            if (!IsUnderDocFolder(localFilePath) || !IsUnderDocFolder(Properties.Settings.Default.DocFolder + "\\" + folderPath))
                                            {
                                                LogWrite.WriteLogGDDL("Path outside document folder ->" + docData.DocumentURI);
                                                // continue skips the insert, and with the cursor
                                                // already saved the record is not read again.
                                                continue;
                                            }
                                            CreateIfNotExistsFolder(folderPath);//Checks and creates the folder
                                        }
                                        else // For documents folder wont contain.
                                        {
                                            // The syncdocuments folder is created on first use; it
                                            // sits directly under DocFolder, so only the file path
                                            // needs checking below.
                                            string dirPath = Properties.Settings.Default.DocFolder + "\\" + "syncdocuments";
                                            if (!Directory.Exists(dirPath))
                                            {
                                                Directory.CreateDirectory(dirPath);
                                            }
                                            localFilePath = dirPath + "\\" + fileName;
                                            if (!IsUnderDocFolder(localFilePath))
                                            {
                                                LogWrite.WriteLogGDDL("Path outside document folder ->" + docData.DocumentURI);
                                                continue;
                                            }
                                        }
                                        // An existing local file is kept and not downloaded again;
                                        // the record is still inserted.
                                        if (!File.Exists(localFilePath))
                                        {
                                            // The record's DocGUID is used directly as the Drive
                                            // file id, matching what UploadPendingDocuments stores
                                            // for files it uploaded.
                                            string fileId = docData.DocGUID;
                                            if (fileId != null && DownloadFile(fileId, localFilePath))
                                            {
                                                LogWrite.WriteLogGDDL("File succesfully donwloaded..");
                                            }
                                        }
                                        // The stored URI is rewritten to the last two segments of
                                        // the local path, and the row is inserted whether or not
                                        // the download succeeded.
                                        docData.DocumentURI = GetLastFolderContainingFolderName(localFilePath);
                                        dataManager.InsertDocument(docData, 0);
                                        downloadCounter++;
                                    }
                                    //----------------------Urls operations----------------------
                                    else
                                    {
                                        LogWrite.WriteLogGDDL("Url-->succesfully added in DB..");
                                        dataManager.InsertDocument(docData, 0);
                                        downloadCounter++;
                                        //Not download
                                    }
                                }
                                // Checked after each record, so the run stops after the 31st
                                // counted record; the cursor already points at it, so the next run
                                // resumes with the following one.
                                if (downloadCounter > 30)
                                {
                                    // slow down as many requests can cause bottleneck on file sync
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                LogWrite.WriteLogGDDL("SyncDocuments innerloop -> " + e.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGDDL("SyncDocuments outer loop -> " + e.Message);
            }
            return downloadCounter;
        }
        /// <summary>
        /// Same cursor pattern as SyncDocuments for projects, using LastProjectUpdatedTime: a known
        /// project is refreshed only for Update change types, an unknown one is inserted, and the
        /// loop stops after 21 counted records.
        /// </summary>
        public static int SyncProjects()
        {
            int downloadCounter = 0;
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();

                long lastUpdateTimeMills = Properties.Settings.Default.LastProjectUpdatedTime;
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                var dataManager = new DataManager();

                if (sheetID != null)
                {
                    // Get Projects updated after the specified lastUpdateTime
                    GSheetDocumentManagement.ProjectCTRecord[] updatedRows = sheet.GetProjectCTRecords(sheetID, lastUpdateTimeMills);

                    if (updatedRows != null)
                    {
                        foreach (var ctRecord in updatedRows)
                        {
                            // Update the table with downloaded Project from sheets
                            try
                            {
                                LogWrite.WriteLogGDDL("Checking project ->" + ctRecord.ProjGUID);
                                bool isExist = dataManager.IsProjectGUIDPresent(ctRecord.ProjGUID);
                                Properties.Settings.Default.LastProjectUpdatedTime = ctRecord.UpdateTimeMillis;
                                Properties.Settings.Default.Save();
                                if (isExist)
                                {
                                    LogWrite.WriteLogGDDL("Project already exists..");
                                    if (ctRecord.ChangeType.Contains("Update"))
                                    {
                                        LogWrite.WriteLogGDDL("Updating project..");
                                        var prjData = sheet.GetProjectByProjectGUID(sheetID, ctRecord.ProjGUID);
                                        LogWrite.WriteLogGDDL("Project Name  ->" + prjData.Value.ProjectName);
                                        dataManager.UpdateProject(prjData.Value, 0);
                                        downloadCounter++;
                                    }
                                }
                                else
                                {
                                    LogWrite.WriteLogGDDL("Inserting project..");
                                    var prjData = sheet.GetProjectByProjectGUID(sheetID, ctRecord.ProjGUID);
                                    LogWrite.WriteLogGDDL("Project Name  ->" + prjData.Value.ProjectName);
                                    dataManager.InsertProject(prjData.Value, 0);
                                    downloadCounter++;
                                }
                                if (downloadCounter > 20)
                                {
                                    // slow down as many requests can cause bottleneck on file sync
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                LogWrite.WriteLogGDDL("SyncProjects innerloop -> " + e.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGDDL("SyncProjects outer loop -> " + e.Message);
            }
            return downloadCounter;
        }
        /// <summary>
        /// Task version of the pull loop, using LastTaskUpdatedTime. An existing task is fetched
        /// from the sheet and counted even when the change type is not Update, so every record for
        /// a known task counts toward the limit of 21.
        /// </summary>
        public static int SyncTasks()
        {
            int downloadCounter = 0;
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();

                long lastUpdateTimeMills = Properties.Settings.Default.LastTaskUpdatedTime;
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                var dataManager = new DataManager();

                if (sheetID != null)
                {
                    // Get Tasks updated after the specified lastUpdateTime
                    GSheetDocumentManagement.TaskCTRecord[] updatedRows = sheet.GetTaskCTRecords(sheetID, lastUpdateTimeMills);

                    if (updatedRows != null)
                    {
                        foreach (var ctRecord in updatedRows)
                        {
                            // Update the table with downloaded Task from sheets
                            try
                            {
                                LogWrite.WriteLogGDDL("Checking task ->" + ctRecord.TaskGUID);
                                bool isExist = dataManager.IsTaskGUIDPresent(ctRecord.TaskGUID);
                                Properties.Settings.Default.LastTaskUpdatedTime = ctRecord.UpdateTimeMillis;
                                Properties.Settings.Default.Save();
                                if (isExist)
                                {
                                    LogWrite.WriteLogGDDL("Task already exists..");
                                    // The sheet row is read before the change type is checked, so
                                    // each record for a known task costs a sheet lookup.
                                    var taskData = sheet.GetTaskByTaskGUID(sheetID, ctRecord.TaskGUID);
                                    LogWrite.WriteLogGDDL("Task Name  ->" + taskData.Value.TaskName);

                                    if (ctRecord.ChangeType.Contains("Update"))
                                    {
                                        LogWrite.WriteLogGDDL("Updating task..");
                                        dataManager.UpdateTask(taskData.Value, 0);
                                    }
                                    downloadCounter++;
                                }
                                else
                                {
                                    LogWrite.WriteLogGDDL("Inserting task..");
                                    var taskData = sheet.GetTaskByTaskGUID(sheetID, ctRecord.TaskGUID);
                                    LogWrite.WriteLogGDDL("Task Name  ->" + taskData.Value.TaskName);
                                    dataManager.InsertTask(taskData.Value, 0);
                                    downloadCounter++;
                                }
                                if (downloadCounter > 20)
                                {
                                    // slow down as many requests can cause bottleneck on file sync
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                LogWrite.WriteLogGDDL("SyncTasks inner loop -> " + e.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGDDL("SyncTasks outer loop -> " + e.Message);
            }
            return downloadCounter;
        }
        /// <summary>
        /// Secret version of the pull loop, using LastSecretUpdatedTime; like the project loop it
        /// counts only updates and inserts and stops after 21 of them.
        /// </summary>
        public static int SyncSecrets()
        {
            int downloadCounter = 0;
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();

                long lastUpdateTimeMills = Properties.Settings.Default.LastSecretUpdatedTime;
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                var dataManager = new DataManager();

                if (sheetID != null)
                {
                    // Get Secrets updated after the specified lastUpdateTime
                    GSheetDocumentManagement.SecretCTRecord[] updatedRows = sheet.GetSecretCTRecords(sheetID, lastUpdateTimeMills);

                    if (updatedRows != null)
                    {
                        foreach (var ctRecord in updatedRows)
                        {
                            // Update the table with downloaded Secret from sheets
                            try
                            {
                                LogWrite.WriteLogGDDL("Checking secret ->" + ctRecord.SecretGUID);
                                bool isExist = dataManager.IsSecretGUIDPresent(ctRecord.SecretGUID);
                                Properties.Settings.Default.LastSecretUpdatedTime = ctRecord.UpdateTimeMillis;
                                Properties.Settings.Default.Save();
                                if (isExist)
                                {
                                    LogWrite.WriteLogGDDL("Secret already exists..");
                                    if (ctRecord.ChangeType.Contains("Update"))
                                    {
                                        LogWrite.WriteLogGDDL("Updating secret..");
                                        var secData = sheet.GetSecretBySecGUID(sheetID, ctRecord.SecretGUID);
                                        LogWrite.WriteLogGDDL("Secret Name  ->" + secData.Value.SecretName);
                                        dataManager.UpdateSecret(secData.Value, 0);
                                        downloadCounter++;
                                    }
                                }
                                else
                                {
                                    LogWrite.WriteLogGDDL("Inserting secret..");
                                    var secData = sheet.GetSecretBySecGUID(sheetID, ctRecord.SecretGUID);
                                    LogWrite.WriteLogGDDL("Secret Name  ->" + secData.Value.SecretName);
                                    dataManager.InsertSecret(secData.Value, 0);
                                    downloadCounter++;
                                }
                                if (downloadCounter > 20)
                                {
                                    // slow down as many requests can cause bottleneck on file sync
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                LogWrite.WriteLogGDDL("SyncSecrets inner loop -> " + e.Message);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGDDL("SyncSecrets outer loop -> " + e.Message);
            }
            return downloadCounter;
        }
        /// <summary>
        /// Pushes pending task rows to the sheet's tasks tab: a GUID already in the sheet is
        /// updated by task id, any other row gets a fresh GUID and is inserted. Returns rows
        /// handled, or -1 without a sheet, -3 at the batch limit and -4 on an unexpected exception.
        /// </summary>
        public static int UploadPendingTasks()
        {
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                if (sheetID == null)
                {
                    LogWrite.WriteLogGCE("UploadPendingTasks->Failed to open sheets");
                    return -1;
                }
                //-----Iterate through the dataset 
                var dataManager = new DataManager();
                DataSet dataSet = null;
                int uploadCounter = 0;
                dataSet = dataManager.GetTasksToUpload();
                if (dataSet.Tables["Tasks"].Rows.Count == 0)
                {
                    LogWrite.WriteLogGCE("UploadPendingTasks->No tasks to upload");
                    return uploadCounter;
                }
                //-----Iterate through the dataset 
                foreach (DataRow row in dataSet.Tables["Tasks"].Rows)
                {
                    try
                    {
                        // Every handled row counts whether or not its sheet call succeeded, so
                        // after 11 rows the 12th returns -3.
                        if (uploadCounter > 10)
                        {
                            LogWrite.WriteLogGCE("UploadPendingTasks->exceeded batch count 10");
                            return (-3);
                        }
                        // Extract data from the row to create a GSheetDocumentManagement.TaskData object
                        var taskID = Convert.ToInt32(row["TaskID"]);
                        string gUid = row["TaskGUID"].ToString();
                        //----------------------------------------------------
                        // Check if the record exists in the Google Sheets
                        //----------------------------------------------------
                        if (!string.IsNullOrEmpty(gUid) && sheet.IsTaskGUIDPresentInSheet(sheetID, gUid))
                        {
                            if (CreateTaskDataFromDataRow(row, gUid, out GSheetDocumentManagement.TaskData taskData))
                            {
                                // When the sheet update fails the update flag stays set, so the
                                // row is offered again on the next run; the retry count rises only
                                // when the row cannot be converted.
                                if (sheet.UpdateRowByTaskID(sheetID, taskID, taskData))
                                {
                                    dataManager.SetTaskUpdateFlag(taskID, 0, gUid);
                                }
                            }
                            else
                            {
                                dataManager.IncrementTaskUploadRetry(taskID);
                            }
                            uploadCounter++;
                            continue;
                        }
                        // Reached when the GUID is empty or unknown to the sheet; UpdateTaskGUID
                        // then supplies the GUID sent to the sheet and to SetTaskUpdateFlag,
                        // replacing whatever the row held.
                        gUid = dataManager.UpdateTaskGUID(taskID.ToString());
                        if (CreateTaskDataFromDataRow(row, gUid, out GSheetDocumentManagement.TaskData newTaskData))
                        {
                            bool inserted = sheet.InsertRowIntoTasksTab(sheetID, newTaskData);
                            if (inserted)
                            {
                                dataManager.SetTaskUpdateFlag(taskID, 0, gUid);
                            }
                        }
                        else
                        {
                            dataManager.IncrementTaskUploadRetry(taskID);
                        }
                        uploadCounter++;
                    }
                    catch (Exception e)
                    {
                        LogWrite.WriteLogGCE("UploadPendingTasks->Exception inner loop: " + e.Message);
                    }
                }
                return uploadCounter;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("UploadPendingTasks->Exception: " + e.Message);
                return -4;
            }
        }
        /// <summary>
        /// Secret counterpart of UploadPendingTasks with the same return codes and limit of 11 rows
        /// per run; the difference is that an existing sheet row is matched and updated by GUID
        /// rather than by numeric id.
        /// </summary>
        public static int UploadPendingSecrets()
        {
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                if (sheetID == null)
                {
                    LogWrite.WriteLogGCE("UploadPendingSecrets->Failed to open sheets");
                    return -1;
                }
                //-----Iterate through the dataset 
                var dataManager = new DataManager();
                DataSet dataSet = null;
                int uploadCounter = 0;
                dataSet = dataManager.GetSecretsToUpload();
                if (dataSet.Tables["Secrets"].Rows.Count == 0)
                {
                    LogWrite.WriteLogGCE("UploadPendingSecrets->No secrets to upload");
                    return uploadCounter;
                }
                //-----Iterate through the dataset 
                foreach (DataRow row in dataSet.Tables["Secrets"].Rows)
                {
                    try
                    {
                        if (uploadCounter > 10)
                        {
                            LogWrite.WriteLogGCE("UploadPendingSecrets->exceeded batch count 10");
                            return -3;
                        }
                        // Extract data from the row to create a GSheetDocumentManagement.SecretData object
                        int secretID = Convert.ToInt32(row["SecretID"]);
                        string gUid = row["SecGUID"].ToString();
                        //----------------------------------------------------
                        // Check if the record exists in the Google Sheets
                        //----------------------------------------------------
                        if (!string.IsNullOrEmpty(gUid) && sheet.IsSecretIDPresentInSheet(sheetID, gUid))
                        {
                            if (CreateSecretDataFromDataRow(row, gUid, out GSheetDocumentManagement.SecretData secretData))
                            {

                                // Both the presence check above and this update key on gUid, not
                                // on secretID.
                                if (sheet.UpdateRowBySecretGUID(sheetID, gUid, secretData))
                                {
                                    dataManager.SetSecretUpdateFlag(secretID, 0, gUid);
                                }
                            }
                            else
                            {
                                dataManager.IncrementSecretUploadRetry(secretID);
                            }
                            uploadCounter++;
                            continue;
                        }
                        // UpdateSecretGUID takes the numeric id, whereas UpdateTaskGUID takes its
                        // string form.
                        gUid = dataManager.UpdateSecretGUID(secretID);
                        if (CreateSecretDataFromDataRow(row, gUid, out GSheetDocumentManagement.SecretData newSecretData))
                        {
                            bool inserted = sheet.InsertRowIntoSecretsTab(sheetID, newSecretData);
                            if (inserted)
                            {
                                dataManager.SetSecretUpdateFlag(secretID, 0, gUid);
                            }
                        }
                        else
                        {
                            dataManager.IncrementSecretUploadRetry(secretID);
                        }
                        uploadCounter++;
                    }
                    catch (Exception e)
                    {
                        LogWrite.WriteLogGCE("UploadPendingSecrets->Exception: " + e.Message);
                    }
                }
                return uploadCounter;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("UploadPendingSecrets->Exception: " + e.Message);
                return -4;
            }
        }

        /// <summary>
        /// Project counterpart of UploadPendingTasks with the same return codes and limit of 11
        /// rows per run; existing sheet rows are updated by the numeric id read from the PojectID
        /// column.
        /// </summary>
        public static int UploadPendingProjects()
        {
            try
            {
                GSheetDocumentManagement sheet = new GSheetDocumentManagement();
                sheet.InitDriveService();
                sheet.initSheetsService();
                string sheetID = sheet.GetDigitalBrainEXDBSheetID();
                if (sheetID == null)
                {
                    LogWrite.WriteLogGCE("UploadPendingProjects->Failed to open sheets");
                    return -1;
                }
                //-----Iterate through the dataset 
                var dataManager = new DataManager();
                DataSet dataSet = null;
                int uploadCounter = 0;
                dataSet = dataManager.GetProjectsToUpload();
                if (dataSet.Tables["Projects"].Rows.Count == 0)
                {
                    LogWrite.WriteLogGCE("UploadPendingProjects->No Projects to upload");
                    return uploadCounter;
                }
                //-----Iterate through the dataset 
                foreach (DataRow row in dataSet.Tables["Projects"].Rows)
                {
                    try
                    {
                        if (uploadCounter > 10)
                        {
                            LogWrite.WriteLogGCE("UploadPendingProjects->exceeded batch count 10");
                            return -3;
                        }
                        // Extract data from the row to create a GSheetDocumentManagement.ProjectData object
                        int ProjectID = Convert.ToInt32(row["PojectID"]);
                        string gUid = row["ProjGUID"].ToString();
                        //----------------------------------------------------
                        // Check if the record exists in the Google Sheets
                        //----------------------------------------------------
                        if (!string.IsNullOrEmpty(gUid) && sheet.IsProjectGUIDPresentInSheet(sheetID, gUid))
                        {
                            if (CreateProjectDataFromDataRow(row, gUid, out GSheetDocumentManagement.ProjectData ProjectData))
                            {
                                if (sheet.UpdateRowByProjectID(sheetID, ProjectID, ProjectData))
                                {
                                    dataManager.SetProjectUpdateFlag(ProjectID, 0, gUid);
                                }
                            }
                            else
                            {
                                dataManager.IncrementProjectUploadRetry(ProjectID);
                            }
                            uploadCounter++;
                            continue;
                        }

                        // A row reaching this point has an empty GUID or one the sheet does not
                        // know; either way UpdateProjectGUID supplies the GUID used for the insert
                        // and the flag.
                        gUid = dataManager.UpdateProjectGUID(ProjectID);

                        if (CreateProjectDataFromDataRow(row, gUid, out GSheetDocumentManagement.ProjectData newProjectData))
                        {
                            bool inserted = sheet.InsertRowIntoProjectsTab(sheetID, newProjectData);
                            if (inserted)
                            {
                                dataManager.SetProjectUpdateFlag(ProjectID, 0, gUid);
                            }
                        }
                        else
                        {
                            dataManager.IncrementProjectUploadRetry(ProjectID);
                        }
                        uploadCounter++;
                    }
                    catch (Exception e)
                    {
                        LogWrite.WriteLogGCE("UploadPendingProjects->Exception inner loop: " + e.Message);
                    }
                }
                return uploadCounter;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("UploadPendingProjects->Exception: " + e.Message);
                return -4;
            }
        }

        /// <summary>
        /// Converts a project row, mapping each DBNull to 0 or an empty string. A missing column or
        /// a value Convert cannot parse throws, which is logged and turns into false with
        /// projectData set to its default; callers then raise the retry count.
        /// </summary>
        public static bool CreateProjectDataFromDataRow(DataRow projectRow, string projectGUID, out GSheetDocumentManagement.ProjectData projectData)
        {
            LogWrite.WriteLogGCE("Creating projectData object from DataRow...");

            try
            {
                // Extract data from the row to create a ProjectData object
                int ProjectID = projectRow["PojectID"] == DBNull.Value ? 0 : Convert.ToInt32(projectRow["PojectID"]);
                string ProjectName = projectRow["ProjectName"] == DBNull.Value ? "" : projectRow["ProjectName"].ToString();
                string Desc = projectRow["Desc"] == DBNull.Value ? "" : projectRow["Desc"].ToString();
                string Notes = projectRow["Notes"] == DBNull.Value ? "" : projectRow["Notes"].ToString();
                int CreationDateInt = projectRow["CreationDateInt"] == DBNull.Value ? 0 : Convert.ToInt32(projectRow["CreationDateInt"]);
                long CreationDate = projectRow["CreationDate"] == DBNull.Value ? 0 : Convert.ToInt64(projectRow["CreationDate"]);
                string StartDate = projectRow["StartDate"] == DBNull.Value ? "" : projectRow["StartDate"].ToString();
                int StartDateInt = projectRow["StartDateInt"] == DBNull.Value ? 0 : Convert.ToInt32(projectRow["StartDateInt"]);
                string Status = projectRow["Status"] == DBNull.Value ? "" : projectRow["Status"].ToString();
                int DirtyFlag = projectRow["DirtyFlag"] == DBNull.Value ? 0 : Convert.ToInt32(projectRow["DirtyFlag"]);
                // UploadedTime is the current UTC time in Unix milliseconds written as text,
                // stamped at conversion rather than read from the row.
                string UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();

                // Create and return the ProjectData object
                projectData = new GSheetDocumentManagement.ProjectData
                {
                    PojectID = ProjectID,
                    ProjectName = ProjectName,
                    Desc = Desc,
                    Notes = Notes,
                    CreationDateInt = CreationDateInt,
                    CreationDate = CreationDate,
                    StartDate = StartDate,
                    StartDateInt = StartDateInt,
                    Status = Status,
                    ProjGUID = projectGUID,
                    DirtyFlag = DirtyFlag,
                    UploadedTime = UploadedTime
                };
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("exception filling projectData ->" + ex.Message);
                projectData = default(GSheetDocumentManagement.ProjectData);
                return false;
            }
        }

        /// <summary>
        /// Secret counterpart of the project conversion, with the same DBNull defaults, upload time
        /// stamping and failure handling; it logs the full exception text rather than only the
        /// message.
        /// </summary>
        public static bool CreateSecretDataFromDataRow(DataRow secretRow, string secGUID, out GSheetDocumentManagement.SecretData secretData)
        {
            LogWrite.WriteLogGCE("Creating SecretData object from DataRow...");

            try
            {
                // Extract data from the row to create a SecretData object
                int SecretID = secretRow["SecretID"] == DBNull.Value ? 0 : Convert.ToInt32(secretRow["SecretID"]);
                string SecretName = secretRow["SecretName"] == DBNull.Value ? "" : secretRow["SecretName"].ToString();
                string ApplicationURL = secretRow["ApplicationURL"] == DBNull.Value ? "" : secretRow["ApplicationURL"].ToString();
                string Identity = secretRow["Identity"] == DBNull.Value ? "" : secretRow["Identity"].ToString();
                string Password = secretRow["Password"] == DBNull.Value ? "" : secretRow["Password"].ToString();
                string Desc = secretRow["Desc"] == DBNull.Value ? "" : secretRow["Desc"].ToString();
                string Status = secretRow["Status"] == DBNull.Value ? "" : secretRow["Status"].ToString();
                string UpdatedON = secretRow["UpdatedON"] == DBNull.Value ? "" : secretRow["UpdatedON"].ToString();
                string ProjectID = secretRow["ProjectID"] == DBNull.Value ? "" : secretRow["ProjectID"].ToString();
                string ProjectName = secretRow["ProjectName"] == DBNull.Value ? "" : secretRow["ProjectName"].ToString();
                string FPPass = secretRow["FPPass"] == DBNull.Value ? "" : secretRow["FPPass"].ToString();
                string FPIden = secretRow["FPIden"] == DBNull.Value ? "" : secretRow["FPIden"].ToString();
                string FPKey = secretRow["FPKey"] == DBNull.Value ? "" : secretRow["FPKey"].ToString();
                int DirtyFlag = secretRow["DirtyFlag"] == DBNull.Value ? 0 : Convert.ToInt32(secretRow["DirtyFlag"]);
                string UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();

                // Create and return the SecretData object
                secretData = new GSheetDocumentManagement.SecretData
                {
                    SecretID = SecretID,
                    SecretName = SecretName,
                    ApplicationURL = ApplicationURL,
                    Identity = Identity,
                    Password = Password,
                    Desc = Desc,
                    Status = Status,
                    UpdatedON = UpdatedON,
                    ProjectID = ProjectID,
                    ProjectName = ProjectName,
                    FPPass = FPPass,
                    FPIden = FPIden,
                    FPKey = FPKey,
                    SecGUID = secGUID,
                    DirtyFlag = DirtyFlag,
                    UploadedTime = UploadedTime
                };
                LogWrite.WriteLogGCE("SecretData object created successfully.");
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error Filling secret data->" + ex.ToString());
                secretData = default(GSheetDocumentManagement.SecretData);
                return false;
            }
        }
        /// <summary>
        /// Unlike the other converters this one has no DBNull handling and no try: ToString turns
        /// DBNull into an empty string, but Convert.ToInt32 and Convert.ToInt64 throw on DBNull,
        /// and that exception reaches the per-row catch in UploadPendingDocuments. ProjectID comes
        /// from the PojectID column.
        /// </summary>
        public static GSheetDocumentManagement.DocumentData CreateDocumentDataFromDataRow(DataRow documentRow, string docGUID)
        {
            return new GSheetDocumentManagement.DocumentData
            {
                DocumentID = Convert.ToInt32(documentRow["DocumentID"]),
                ProjectID = Convert.ToInt32(documentRow["PojectID"]),
                ProjectName = documentRow["ProjectName"].ToString(),
                DocumentName = documentRow["DocumentName"].ToString(),
                DocumentURI = documentRow["DocumentURI"].ToString(),
                Desc = documentRow["Desc"].ToString(),
                Notes = documentRow["Notes"].ToString(),
                Version = documentRow["Version"].ToString(),
                Category = documentRow["Category"].ToString(),
                AddedOn = documentRow["AddedOn"].ToString(),
                AddedOnInt = Convert.ToInt64(documentRow["AddedOnInt"]),
                Type = Convert.ToInt32(documentRow["Type"]),
                Language = documentRow["Language"].ToString(),
                DocGUID = docGUID,
                DirtyFlag = Convert.ToInt32(documentRow["DirtyFlag"]),
                UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString()
            };
        }

        /// <summary>
        /// Task counterpart of the project conversion, with the same DBNull defaults, upload time
        /// stamping and failure handling.
        /// </summary>
        public static bool CreateTaskDataFromDataRow(DataRow taskRow, string taskGUID, out GSheetDocumentManagement.TaskData taskData)
        {
            LogWrite.WriteLogGCE("Creating TaskData object from DataRow...");

            try
            {
                // Extract data from the row to create a TaskData object
                int TaskID = taskRow["TaskID"] == DBNull.Value ? 0 : Convert.ToInt32(taskRow["TaskID"]);
                string TaskName = taskRow["TaskName"] == DBNull.Value ? "" : taskRow["TaskName"].ToString();
                string TaskDesc = taskRow["TaskDesc"] == DBNull.Value ? "" : taskRow["TaskDesc"].ToString();
                string Type = taskRow["Type"] == DBNull.Value ? "" : taskRow["Type"].ToString();
                string DueOn = taskRow["DueOn"] == DBNull.Value ? "" : taskRow["DueOn"].ToString();
                string ProjectID = taskRow["ProjectID"] == DBNull.Value ? "" : taskRow["ProjectID"].ToString();
                string ProjectName = taskRow["ProjectName"] == DBNull.Value ? "" : taskRow["ProjectName"].ToString();
                string Status = taskRow["Status"] == DBNull.Value ? "" : taskRow["Status"].ToString();
                string RemType = taskRow["RemType"] == DBNull.Value ? "" : taskRow["RemType"].ToString();
                string ReminderTimeHHMM = taskRow["ReminderTimeHHMM"] == DBNull.Value ? "" : taskRow["ReminderTimeHHMM"].ToString();
                string ReminderWMDay = taskRow["ReminderWMDay"] == DBNull.Value ? "" : taskRow["ReminderWMDay"].ToString();
                int RepeatInterval = taskRow["RepeatInterval"] == DBNull.Value ? 0 : Convert.ToInt32(taskRow["RepeatInterval"]);
                string RepeatMonth = taskRow["RepeatMonth"] == DBNull.Value ? "" : taskRow["RepeatMonth"].ToString();
                string AlertedOn = taskRow["AlertedOn"] == DBNull.Value ? "" : taskRow["AlertedOn"].ToString();
                string ToDaysTask = taskRow["ToDaysTask"] == DBNull.Value ? "" : taskRow["ToDaysTask"].ToString();
                string UserClosed = taskRow["UserClosed"] == DBNull.Value ? "" : taskRow["UserClosed"].ToString();
                string EarlyRem = taskRow["EarlyRem"] == DBNull.Value ? "" : taskRow["EarlyRem"].ToString();
                int Snooze = taskRow["Snooze"] == DBNull.Value ? 0 : Convert.ToInt32(taskRow["Snooze"]);
                string SnoozedON = taskRow["SnoozedON"] == DBNull.Value ? "" : taskRow["SnoozedON"].ToString();
                int Priority = taskRow["Priority"] == DBNull.Value ? 0 : Convert.ToInt32(taskRow["Priority"]);
                long TriggeredTimeStamp = taskRow["TriggeredTimeStamp"] == DBNull.Value ? 0 : Convert.ToInt64(taskRow["TriggeredTimeStamp"]);
                // TodayOrder is always sent as 0; it is not read from the row.
                int TodayOrder = 0;
                string TodayDue = taskRow["TodayDue"] == DBNull.Value ? "" : taskRow["TodayDue"].ToString();
                int DirtyFlag = taskRow["DirtyFlag"] == DBNull.Value ? 0 : Convert.ToInt32(taskRow["DirtyFlag"]);
                string UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();

                // Create and return the TaskData object
                taskData = new GSheetDocumentManagement.TaskData
                {
                    TaskID = TaskID,
                    TaskName = TaskName,
                    TaskDesc = TaskDesc,
                    Type = Type,
                    DueOn = DueOn,
                    ProjectID = ProjectID,
                    ProjectName = ProjectName,
                    Status = Status,
                    RemType = RemType,
                    ReminderTimeHHMM = ReminderTimeHHMM,
                    ReminderWMDay = ReminderWMDay,
                    RepeatInterval = RepeatInterval,
                    RepeatMonth = RepeatMonth,
                    AlertedOn = AlertedOn,
                    ToDaysTask = ToDaysTask,
                    UserClosed = UserClosed,
                    EarlyRem = EarlyRem,
                    Snooze = Snooze,
                    SnoozedON = SnoozedON,
                    Priority = Priority,
                    TriggeredTimeStamp = TriggeredTimeStamp,
                    TodayOrder = TodayOrder,
                    TodayDue = TodayDue,
                    TaskGUID = taskGUID,
                    DirtyFlag = DirtyFlag,
                    UploadedTime = UploadedTime
                };
                LogWrite.WriteLogGCE("TaskData object created successfully.");
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error Filling task data->" + ex.ToString());
                taskData = default(GSheetDocumentManagement.TaskData);
                return false;
            }
        }
        /// <summary>
        /// Records each listed Drive file not yet known by id as a temporary file, reports
        /// progress, stores the collection time, and when anything was added hands off to the
        /// temp-file worker and blocks until it signals completion.
        /// </summary>
        public static void CollectGDriveFiles(DateTime startCollectTime, Action<int, string> progressCallback)
        {
            try
            {
                var fileList = GetGDriveFilesByTimeStamp(startCollectTime, progressCallback);
                // A null list means the listing failed and was logged; returning before the
                // timestamp update leaves LastGdriveFile unchanged, so the next run covers the
                // same window.
                if (fileList == null)
                    return;
                // An empty list also returns before LastGdriveFile is written, so the next window
                // starts from the same point.
                if (fileList.Count == 0) {
                    LogWrite.WriteLogGDP("CollectGDriveFiles-> No files to collect");
                    return;
                }
                // Step 2: Iterate through each file and retrieve related properties
                int allFiles = fileList.Count;
                int count = 0;
                int alreadyExist = 0;
                int added = 0;
                String message = "";
                foreach (var file in fileList)
                {
                    try
                    {
                        string fileName = file.Name;
                        string directDownloadLink = file.WebContentLink;
                        var dataManager = new DataManager();
                        //Check for existance by file id
                        if (!dataManager.DoesFileExist(file.Id))
                        {
                            // The Drive file id is the duplicate key, so a file renamed in Drive
                            // is not added twice; the link from GetGDriveFilesByTimeStamp is
                            // passed to AddTempFile together with that id.
                            dataManager.AddTempFile(0, "General", fileName, "", directDownloadLink,
                                    "", "", "", "TempFiles", DataManager.DocumentTypes.TempFiles, file.Id);
                            LogWrite.WriteLogGDP(count.ToString() + "Gdrive Collected ->" + fileName + "--" + directDownloadLink);
                            added++;
                        }
                        else
                        {
                            LogWrite.WriteLogGDP(count.ToString() + "Gdrive Collected ->" + fileName + "Already exists");
                            alreadyExist++;
                        }
                        count++;
                        // Progress is the share of files done, truncated to a whole number: 1 of 3
                        // gives 33, 3 of 3 gives 100.
                        int progress = (int)((float)count / allFiles * 100);
                        if (progressCallback != null)
                        {
                            message = String.Format("Processing File List: {0}/{1} Added={2} Already Exists={3}", count, allFiles, added, alreadyExist);
                            progressCallback(progress, message);
                            // The pause runs only when a callback is given and adds half a second
                            // per file, so 100 files take at least 50 seconds.
                            Thread.Sleep(500);//For Gui to Update
                        }
                    }
                    catch (Exception ex)
                    {
                        LogWrite.WriteLogGDP("Error in CollectGDriveFiles inner loop ->" + ex.Message);
                    }
                }
                if (progressCallback != null)
                {
                    message = String.Format("Completed:Total files processed={0}.Added={1} Already Exists={2}", allFiles, added, alreadyExist);
                    progressCallback(100, message);
                }
                // Written after the loop even when some files failed inside it; the value is a UTC
                // file time, the form the parameterless overload reads back.
                Properties.Settings.Default.LastGdriveFile = DateTime.UtcNow.ToFileTimeUtc();
                Properties.Settings.Default.Save();
                if (added > 0)
                {
                    // The callback is parked in CommonDataArea for the worker. The completion
                    // event is reset before the trigger is set, so an earlier completion signal
                    // cannot release the wait early; WaitOne has no timeout, so this thread blocks
                    // until the worker sets TempFileProcessingComplted.
                    CommonDataArea.progressCallback = progressCallback;
                    CommonDataArea.TempFileProcessingComplted.Reset();
                    CommonDataArea.TempFileProcessingTrigger.Set();
                    CommonDataArea.TempFileProcessingComplted.WaitOne();
                    // Cleared afterwards so later worker runs find no callback from this finished
                    // caller.
                    CommonDataArea.progressCallback = null;
                }
            }
            catch (Exception e) {  
                LogWrite.WriteLogGDP("Error in CollectGDriveFiles ->" + e.Message);
                // On failure the callback, when given, receives progress 0 together with the error
                // text.
                string errorMessage = $"Error collecting GDrive files: {e.Message}";
                if (progressCallback!=null)
                    progressCallback(0, errorMessage);
                LogWrite.WriteLogGDP(errorMessage);
            }
        }
        /// <summary>
        /// Scheduled entry point: does nothing when EnableGDRecentFiles is off, otherwise starts
        /// from LastGdriveFile and runs without progress reporting.
        /// </summary>
        public static void CollectGDriveFiles()
        {
            try
            {
                // 1. Check if Recent GDriveFiles updates are enabled
                if (!Properties.Settings.Default.EnableGDRecentFiles)
                {
                    return;
                }
                // 2. Load from DB the last iteration time, i.e., last collected file (default to 15 days back)
                long lastCollectedTicks = Properties.Settings.Default.LastGdriveFile;
                // Zero means no collection has been stored yet, so the first run looks back 15
                // days instead of to the start of file time.
                if (lastCollectedTicks == 0)
                {
                    DateTime time = DateTime.UtcNow; //For the fist time it fetches only last 15 days
                    time = time.AddDays(-15);
                    lastCollectedTicks = time.ToFileTimeUtc();
                }
                // The stored value is a Windows file time in UTC, the same form CollectGDriveFiles
                // writes with ToFileTimeUtc.
                DateTime lastCollected = DateTime.FromFileTimeUtc(lastCollectedTicks);
                LogWrite.WriteLogGDP("Start iteraion- Last Collected-->" + lastCollected.ToLongDateString());
                // 3. Retrieve files based on the timestamp and related properties
                CollectGDriveFiles(lastCollected, null);
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGDP("Error in CollectGDriveFiles ->" + e.Message);
            }
        }
        /// <summary>
        /// Lists documents of the listed MIME types modified within a look-back window, keeps files
        /// the user owns or that were shared with no parents set, and skips anything inside the
        /// documents folder. Returns null on any error, including a failed IsDescendant lookup.
        /// </summary>
        public static List<Google.Apis.Drive.v3.Data.File> GetGDriveFilesByTimeStamp(DateTime lastCollected, Action<int, string> progressCallback)
        {
            try
            {
                // Step 1: Retrieve recently modified files
                var driveService = GoogAppAuth.GetRecentFileService();
                // The documents folder is resolved, and created if missing, through the same
                // recent-file service used for the listing, so the skip test below compares
                // against that service's folder id.
                var folderId = CreateOrGetDocumentsFolder(driveService);

                var fileList = new List<Google.Apis.Drive.v3.Data.File>();
                DateTime currentTime = DateTime.UtcNow;
                TimeSpan diff = currentTime - lastCollected;
                // The look-back window is counted in days from now, rounded up, and capped at 120.
                // For example, 3 days and 5 hours since the last collection gives 4 days, so the
                // start is now minus 4 days. A gap of 200 days is cut to 120.
                int totalDays = (diff.TotalDays < 120) ? (int)Math.Ceiling(diff.TotalDays) : 120;
                // Calculate the start and end times
                string startTime = (diff.Days == 0)
                    ? currentTime.AddDays(-1).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'") // 24 hours back
                    : currentTime.AddDays(-totalDays).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'"); // start of `totalDays` ago
                // diff.Days is zero for any gap under a full day, including zero, where the
                // ceiling would give no window at all, so such gaps look back 24 hours. The end is
                // a day ahead of now so nothing modified up to now is cut off, and the literal Z
                // fits because currentTime is UTC.
                string endTime = currentTime.AddDays(+1).ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");   // 1 day ahead
                // Define the document types
                var documentTypes = new List<string>
                {
                    "application/vnd.google-apps.document",
                    "application/vnd.google-apps.spreadsheet",
                    "application/vnd.google-apps.presentation",
                    "application/pdf", // Non-Google Docs PDFs
                    "text/plain", // Plain text files
                    "application/vnd.openxmlformats-officedocument.wordprocessingml.document", // Word Processing Documents
                    "application/msword", // Old Word Processing Documents
                    "application/rtf" // User Manuals in RTF format
                };
                // Builds one parenthesised clause, for two types (mimeType='application/pdf' or
                // mimeType='text/plain'), so the or terms bind together before the surrounding and
                // terms.
                string mimeTypeClause = "(" + string.Join(" or ", documentTypes.Select(mimeType => $"mimeType='{mimeType}'")) + ")";
                var timeFilterClause = $"trashed = false and {mimeTypeClause} and modifiedTime >= '{startTime}' and modifiedTime < '{endTime}'";


                // Use the API to retrieve the list of documents
                var request = driveService.Files.List();
                request.Q = timeFilterClause;
                // All fields are requested because the filter reads Owners, SharedWithMeTime,
                // Parents and WebContentLink, and the loop needs NextPageToken.
                request.Fields = "*";
                int pages = 1;
                int countAll = 0;
                do
                {
                    // One request per page; PageToken is set from the previous reply, and the loop
                    // ends when Drive returns no token.
                    var result = request.Execute();
                    var files = result.Files;
                    var filesInPage = files.Count;
                    int filesCount = 0;
                    if (files != null && files.Count > 0)
                    {
                        foreach (var file in files)
                        {
                            // Kept when the first listed owner is the current user, or when the
                            // file has a SharedWithMeTime and Parents is null; a null Owners list
                            // makes the first test false instead of throwing.
                            if ((file.Owners?[0]?.Me == true) || (file.SharedWithMeTime != null && file.Parents==null))
                            {
                                // Files in the documents folder or below it are skipped; each
                                // parent that is not the folder itself triggers IsDescendant,
                                // which costs one request per folder level.
                                if (file.Parents != null && file.Parents.Any(parent => parent == folderId || IsDescendant(driveService, parent, folderId)))
                                {
                                    continue;//Already downloaded
                                }
                                // Create a link to view the document directly if WebContentLink is not available
                                if (string.IsNullOrEmpty(file.WebContentLink))
                                {
                                    // Files without a download link, such as native Google
                                    // documents, get a view URL built from their id, so every
                                    // collected entry carries a link.
                                    file.WebContentLink = "https://drive.google.com/file/d/" + file.Id + "/view?usp=sharing";
                                }
                                fileList.Add(file); // Add document info to the list
                            }
                            filesCount++;
                            countAll++;
                            // Progress is the processed share of the current page only, so it
                            // restarts from zero on each new page.
                            int progress = (int)((float)filesCount / filesInPage * 100);
                            if (progressCallback != null)
                                progressCallback(progress, String.Format("Step 1: Collecting File List Total Files selected to collect: {0} Processing Page {1} -> {2}/{3}", countAll, pages, filesCount, filesInPage));
                        }
                    }
                    request.PageToken = result.NextPageToken; // Check for multiple pages
                    pages++;
                } while (!String.IsNullOrEmpty(request.PageToken));
                return fileList;
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("GetGDriveFilesByTimeStamp -> " + e.Message);
                return null;
            }
        }
        /// <summary>
        /// Fetches one file's full metadata and applies the same ownership rule as the listing
        /// filter; folders return false, as does any error.
        /// </summary>
        public static bool IsMyOwnFileOrSharedWithMe(string fileId)
        {
            try
            {
                var driveService = GetDriveService();
                var request = driveService.Files.Get(fileId);
                request.Fields = "*";
                // Get metadata of the file
                var file = request.Execute();
                // Folders are rejected before the ownership test, after logging the first owner's
                // display name and the folder's name.
                if (file.MimeType == "application/vnd.google-apps.folder")
                {
                    LogWrite.WriteLogGDP("File Owner->" + file.Owners[0].DisplayName + "File Name-->" + file.Name);
                    return false;
                }
                if ((file.Owners[0]?.Me == true) || (file.SharedWithMeTime != null && file.Parents==null))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                LogWrite.WriteLogGCE("IsMyOwnFileOrSharedWithMe -> " + e.Message);
                return false;
            }
        }
        /// <summary>
        /// Walks up the parent chain with one Files.Get per level. The loop returns on its first
        /// element, so only the first listed parent is followed; the walk ends true on reaching
        /// ancestorFolderId and false at a file with no parents. Exceptions are not caught here and
        /// reach the caller's catch.
        /// </summary>
        private static bool IsDescendant(DriveService service, string folderId, string ancestorFolderId)
        {
            var request = service.Files.Get(folderId);
            request.Fields = "parents"; // Include the `Parents` field explicitly

            var file = request.Execute();
            var parents = file.Parents;

            if (parents != null && parents.Count > 0)
            {
                foreach (var parent in parents)
                {
                    if (parent == ancestorFolderId)
                    {
                        return true;
                    }
                    else
                    {
                        return IsDescendant(service, parent, ancestorFolderId);
                    }
                }
            }
            return false;
        }
    }
}
