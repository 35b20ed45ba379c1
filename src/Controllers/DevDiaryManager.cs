using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using DevDiaryControls.Common;
using DevDiaryControls.Properties;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Data;
using Newtonsoft.Json;
using OpenAI_API.Models;
using System.Collections.Concurrent;

namespace DevDiaryControls.Controllers
{
    /// <summary>
    /// Every method is static and makes its own DataManager, so no database object outlives a call;
    /// the only shared state is lastError and the semaphore.
    /// </summary>
    public class DevDiaryManager
    {
        /// <summary>
        /// ProcessSingleFile sets this to the reason for its latest false result; it is static and
        /// unguarded, so it holds whatever the last writer stored.
        /// </summary>
        public static string lastError;

        /// <summary>
        /// Copies or encrypts a local file into DocFolder\&lt;projID&gt;\ and adds a Documents
        /// record holding the relative path; with url true, docPath itself is stored. Returns false
        /// only when the user declines to overwrite. After a caught exception the message is shown
        /// and true is still returned.
        /// </summary>
        public static bool AddDocument(int projID, string projName, string docName, string docFileName, string docPath, string Desc, string version, string tags, string docCatogory, bool url, bool enc=false, string password="")
        {
            try
            {
                DataManager manager = new DataManager();

                string destpath = "";
                string destFileName = "";
                
                // For a URL no file work is done; the else branch stores docPath as the record's
                // path.
                if (!url)
                {
                    // If either the source path or the file name is empty, nothing is copied and
                    // destFileName stays empty, yet the record below is still added with that
                    // empty path.
                    if (docPath.Length > 0 && docFileName.Length > 0)
                    {
                        destpath = Settings.Default.DocFolder;
                        // The per-project subfolder is created on demand so the copy or encryption
                        // has a directory to write into.
                        string fName = Settings.Default.DocFolder + "\\" + projID.ToString();
                        if (!Directory.Exists(fName))
                        {
                            Directory.CreateDirectory(fName);
                        }
                        // Worked example: DocFolder C:\Docs, projID 7 and docFileName a.pdf give
                        // destFileName \7\a.pdf, which is stored, and destpath C:\Docs\7\a.pdf,
                        // which is written. The leading backslash lets DeleteDocument rebuild the
                        // full path by plain concatenation with DocFolder.
                        destFileName = "\\" + projID.ToString() + "\\" + docFileName;
                        destpath = destpath + destFileName;
                        if (!System.IO.File.Exists(destpath))
                        {
                            if (!enc)
                            {
                                System.IO.File.Copy(docPath, destpath);
                            }
                            else
                            {
                                // The password is padded to at least 8 characters before
                                // encryption; AddEncDocument passes its password through without
                                // this step.
                                password = PasswordAdjust(password);
                                EncryptDecryptFile.EncryptFile(docPath, destpath, password);
                            }
                        }
                        else
                        {
                            // Yes overwrites with the same copy or encryption as the new-file
                            // branch; No returns false before any record is written.
                            var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    if (!enc)
                                    {
                                        System.IO.File.Copy(docPath, destpath, true);
                                    }
                                    else
                                    {
                                        password = PasswordAdjust(password);
                                        EncryptDecryptFile.EncryptFile(docPath, destpath, password);
                                    }
                                    break;
                                case DialogResult.No:
                                    return false;
                            }
                        }
                    }
                }
                else
                {
                    destFileName = docPath;
                }
                // Records the relative path, or the URL, under DocumentTypes.Documents with the
                // caller's version.
                manager.AddDocument(
                    projID,
                    projName,
                   docName,
                    destFileName,
                    Desc,
                    version,
                    "",
                    docCatogory,
                    DataManager.DocumentTypes.Documents
                    );
            }
            catch (Exception exp)
            {
                // Execution falls through to return true after this message, so the return value
                // does not separate a failed copy from success.
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Pads short passwords with '*' up to a length of 8 and leaves longer ones unchanged.
        /// Example: "abc" has length 3, so 8 - 3 = 5 asterisks are appended, giving "abc*****". A
        /// null input throws at input.Length.
        /// </summary>
        public static String PasswordAdjust(String input)
        {
            if (input.Length >= 8)
            {
                return input;  // Return the original string if its length is 8 or greater
            }
            else
            {
                return input + new string('*', 8 - input.Length); // Append asterisks up to 8 characters
            }
        }

        /// <summary>
        /// Uses the same copy flow as AddDocument but always encrypts, using the password exactly
        /// as given, and stores the literal "Enc" in the version slot in place of a caller value.
        /// </summary>
        public static bool AddEncDocument(int projID, string projName, string docName, string docFileName, string docPath, string password, string Desc, string version, string tags, string docCatogory, bool url)
        {
            try
            {
                DataManager manager = new DataManager();

                string destpath = "";
                string destFileName = "";
                if (!url)
                {
                    if (docPath.Length > 0 && docFileName.Length > 0)
                    {
                        destpath = Settings.Default.DocFolder;
                        string fName = Settings.Default.DocFolder + "\\" + projID.ToString();
                        if (!Directory.Exists(fName))
                        {
                            Directory.CreateDirectory(fName);
                        }
                        destFileName = "\\" + projID.ToString() + "\\" + docFileName;
                        destpath = destpath + destFileName;
                        if (!System.IO.File.Exists(destpath))
                        {
                            EncryptDecryptFile.EncryptFile(docPath, destpath, password);
                        }
                        else
                        {
                            var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    EncryptDecryptFile.EncryptFile(docPath, destpath, password);

                                    break;
                                case DialogResult.No:
                                    return false;
                            }
                        }
                    }
                }
                else
                {
                    destFileName = docPath;
                }
                manager.AddDocument(
                    projID,
                    projName,
                   docName,
                    destFileName,
                    Desc,
                    "Enc",
                    "",
                    docCatogory,
                    DataManager.DocumentTypes.Documents
                    );
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying/encrypting file");
            }
            return true;
        }

        /// <summary>
        /// Files an audio recording as meeting minutes. The .wav goes into DocFolder\Minutes, and a
        /// new RTF holding the minutes name as a subheading goes into DocFolder\&lt;projID&gt;. The
        /// record stores the RTF's relative path with type MinutesWithAudio. Both files share one
        /// base name, so DeleteDocument can find the audio from the RTF path.
        /// </summary>
        public static bool AddAudioMinutes(int projID, string projName, string docName, string audioFileName, string docPath, string Desc, string docCatogory)
        {
            try
            {
                DataManager manager = new DataManager();

                string destpath = "";
                string destFileName = "";
                string destFileNameRTF = "";

                if (docPath.Length > 0 && audioFileName.Length > 0)
                {
                    destpath = Settings.Default.DocFolder;
                    // All recordings share this single Minutes folder instead of a per-project
                    // one.
                    string fName = Settings.Default.DocFolder + "\\Minutes";
                    if (!Directory.Exists(fName))
                    {
                        Directory.CreateDirectory(fName);
                    }

                    string rtfFileName = Settings.Default.DocFolder + "\\" + projID.ToString()+"\\";

                    // The base name is docName, then year, month and day without zero padding,
                    // then DateTime.Now.Ticks. For example, month 3 and day 5 give
                    // Standup-<year>-3-5-<ticks>. The ticks keep names from repeated calls on the
                    // same day apart.
                    string wawfilename = docName + "-" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Ticks.ToString();
                    destFileName = "\\Minutes\\" + wawfilename + ".wav";
                    destpath = destpath + destFileName;

                    // destFileNameRTF is the relative path saved in the database; rtfFileName is
                    // the absolute path the template is written to.
                    destFileNameRTF = "\\" + projID.ToString() + "\\" + wawfilename+".rtf";
                    rtfFileName = rtfFileName + wawfilename+".rtf";

                    // create template rtf
                    DevDiaryManager.CreateRTFMinuteTemplate(rtfFileName, docName);

                    // The RTF is written before this overwrite check, so answering No below leaves
                    // the new .rtf on disk while no record is added.
                    if (!System.IO.File.Exists(destpath))
                    {
                        System.IO.File.Copy(docPath, destpath);
                    }
                    else
                    {
                        var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                        switch (result)
                        {
                            case DialogResult.Yes:
                                System.IO.File.Copy(docPath, destpath, true);
                                break;
                            case DialogResult.No:
                                return false;
                        }
                    }
                }

                // If docPath or audioFileName is empty, no files are created and destFileNameRTF
                // is still empty when this record is added.
                manager.AddDocument(
                    projID,
                    projName,
                   docName,
                    destFileNameRTF,
                    Desc,
                    "",
                    "",
                    docCatogory,
                    DataManager.DocumentTypes.MinutesWithAudio
                    );
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Writes a new RTF file at filenName that contains only minuteName as a subheading.
        /// </summary>
        private static void CreateRTFMinuteTemplate(string filenName, string minuteName)
        {
            RTFFileHandler rTFFileHandler = new RTFFileHandler();
            rTFFileHandler.InsertSubheading(minuteName);
            rTFFileHandler.SaveRTFFile(filenName);
        }

        /// <summary>
        /// Copies a source code file into the project folder the same way AddDocument does, then
        /// records it through AddCodeSnippet as DocumentTypes.CodeFile with lang as its language; a
        /// URL is recorded as given.
        /// </summary>
        public static bool AddCodeDocument(int projID, string projName, string docName, string docFileName, string docPath, string Desc, string lang, bool url)
        {
            try
            {
                DataManager manager = new DataManager();

                string destpath = "";
                string destFileName = "";
                if (!url)
                {
                    if (docPath.Length > 0 && docFileName.Length > 0)
                    {
                        destpath = Settings.Default.DocFolder;
                        string fName = Settings.Default.DocFolder + "\\" + projID.ToString();
                        if (!Directory.Exists(fName))
                        {
                            Directory.CreateDirectory(fName);
                        }
                        destFileName = "\\" + projID.ToString() + "\\" + docFileName;
                        destpath = destpath + destFileName;
                        if (!System.IO.File.Exists(destpath))
                        {
                            System.IO.File.Copy(docPath, destpath);
                        }
                        else
                        {
                            var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    System.IO.File.Copy(docPath, destpath, true);
                                    break;
                                case DialogResult.No:
                                    return false;
                            }
                        }
                    }
                }
                else
                {
                    destFileName = docPath;
                }
                // Desc takes the slot that AddCodeSnipet fills with the code text, while the code
                // itself stays on disk at destFileName.
                manager.AddCodeSnippet(
                            projID,
                            projName,
                            docName,
                            destFileName,
                            Desc,
                            lang,
                            DataManager.DocumentTypes.CodeFile);
            }

            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Adds a Notes record with no file path and returns its id from getLastDocumentId. There
        /// are three outcomes: the id on success, null when DataManager.AddDocument returns false,
        /// and an empty string after a caught exception.
        /// </summary>
        public static string AddNotes(int projID, string projName, string noteName, string Desc, string docCatogory)
        {
            try
            {
                DataManager manager = new DataManager();
                if (!manager.AddDocument(projID,
                    projName,
                    noteName,
                    "",
                    Desc,
                    "",
                    "",
                    docCatogory,
                    DataManager.DocumentTypes.Notes
                    ))

                    return null;
                return manager.getLastDocumentId();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return "";
        }

        /// <summary>
        /// Stores snippet text directly in the database: the path is null, the code goes in the
        /// description slot, and the type is CodeSnippet. Returns the new id, or an empty string
        /// after an exception.
        /// </summary>
        public static string AddCodeSnipet(int projID, string projName, string codeName, string code, string lang)
        {
            try
            {
                DataManager manager = new DataManager();

                manager.AddCodeSnippet(
                    projID,
                    projName,
                   codeName,
                    null,
                    code,
                   lang,
                    DataManager.DocumentTypes.CodeSnippet);

                return manager.getLastDocumentId();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return "";
        }

        /// <summary>
        /// Updates a stored snippet, then returns getLastDocumentId from the same manager. On an
        /// exception the message is shown and null is returned, unlike the empty string from
        /// AddCodeSnipet.
        /// </summary>
        public static string UpdateCodeSnippet(string documentID, string projID, string projName, string codeName, string code, string lang)
        {
            try
            {
                DataManager manager = new DataManager();

                manager.UpdateCodeSnippet(documentID, projID, projName, codeName, code,
                   lang);

                return manager.getLastDocumentId();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return null;
        }

        /// <summary>
        /// Works like AddDocument, except the copy is written under destFileName while the
        /// empty-name check uses docFileName. The record goes through DataManager.AddTempFile as
        /// DocumentTypes.TempFiles. Example: docFileName report.pdf and destFileName report-1.pdf
        /// for projID 7 store \7\report-1.pdf.
        /// </summary>
        public static bool AddTempFile(int projID, string projName, string docName, string docFileName, string docPath,
            string destFileName, string Desc, string version, string tags, string docCatogory, bool url)
        {
            try
            {
                DataManager manager = new DataManager();

                string destpath = "";
                string filePath = "";
                if (!url)
                {
                    if (docPath.Length > 0 && docFileName.Length > 0)
                    {
                        destpath = Settings.Default.DocFolder;
                        string fName = Settings.Default.DocFolder + "\\" + projID.ToString();
                        if (!Directory.Exists(fName))
                        {
                            Directory.CreateDirectory(fName);
                        }
                        filePath = "\\" + projID.ToString() + "\\" + destFileName;
                         destpath = destpath + filePath;
                        if (!System.IO.File.Exists(destpath))
                        {
                            System.IO.File.Copy(docPath, destpath);
                        }
                        else
                        {
                            var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    System.IO.File.Copy(docPath, destpath, true);
                                    break;
                                case DialogResult.No:
                                    return false;
                            }
                        }
                    }
                }
                else
                {
                    filePath = docPath;
                }
                // The original file name and the relative stored path are passed separately. For
                // URLs, filePath is the address.
                manager.AddTempFile(projID, projName, docName,
                    docFileName, filePath, Desc, "", "", docCatogory,
                    DataManager.DocumentTypes.TempFiles
                    );
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Copies a minutes file into DocFolder\&lt;projID&gt;\ and adds a record of the
        /// caller-chosen docType, with the attendees text in the description slot; a URL is stored
        /// as given.
        /// </summary>
        public static bool AddMinutes(int projID, string projName, string minutesName, string minutesFileName,
            string docPath, string attendees, string version, string tags, string docCatogory, bool url, DataManager.DocumentTypes docType)
        {
            try
            {
                DataManager manager = new DataManager();

                string destpath = "";
                string filePath = "";
                if (!url)
                {
                    // An empty docPath or minutesFileName skips the copy and leaves filePath empty
                    // for the record.
                    if (docPath.Length > 0 && minutesFileName.Length > 0)
                    {
                        destpath = Settings.Default.DocFolder;
                        string fName = Settings.Default.DocFolder + "\\" + projID.ToString();
                        if (!Directory.Exists(fName))
                        {
                            Directory.CreateDirectory(fName);
                        }
                        filePath = "\\" + projID.ToString() + "\\" + minutesFileName;
                        destpath = destpath + filePath;
                        if (!System.IO.File.Exists(destpath))
                        {
                            System.IO.File.Copy(docPath, destpath);
                        }
                        else
                        {
                            var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                            switch (result)
                            {
                                case DialogResult.Yes:
                                    System.IO.File.Copy(docPath, destpath, true);
                                    break;
                                case DialogResult.No:
                                    return false;
                            }
                        }
                    }
                }
                else
                {
                    filePath = docPath;
                }
                manager.AddDocument(projID, projName, minutesName,
                    filePath, attendees, "", "", docCatogory,
                    docType
                    );
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Routes an edit by document type. Code files and snippets go to UpdateCodeSnippet, where
        /// Desc fills the code slot and docCatogory fills the language slot. AutoCollectedFiles
        /// records have their category forced to "TempFiles", and every other type keeps the
        /// caller's category with a null file path. Any exception yields false with no message,
        /// unlike the Add methods.
        /// </summary>
        public static bool UpdateDocument(string docID, string projID, string projName, string docName, string Desc, string docCatogory, DataManager.DocumentTypes documentType)
        {
            try
            {
                DataManager manager = new DataManager();
                if (documentType == DataManager.DocumentTypes.CodeFile
                    || documentType == DataManager.DocumentTypes.CodeSnippet)
                {
                    manager.UpdateCodeSnippet(docID, projID, projName, docName, Desc,
                        docCatogory);
                }
                else if (documentType == DataManager.DocumentTypes.AutoCollectedFiles)
                {
                    manager.UpdateDocument(docID, projID, projName, docName, null, Desc, "TempFiles",
                       (int)documentType);
                }
                else
                {
                    manager.UpdateDocument(docID, projID, projName, docName, null, Desc, docCatogory,
                       (int)documentType);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Moves a file into a project: documentPath is copied under its own name into
        /// DocFolder\&lt;projID&gt;\, and the record is then updated with the relative path
        /// \&lt;projID&gt;\&lt;name&gt;. Example: D:\in\plan.pdf with projID "7" gives \7\plan.pdf.
        /// Answering No at the prompt returns false before the record is touched, and exceptions
        /// also return false.
        /// </summary>
        public static bool UpdateTempFile(string docID, string projID, string projName, string documentPath, string docName, string Desc, string docCatogory, DataManager.DocumentTypes documentType)
        {
            try
            {
                // Only the name part of documentPath is kept, so the source folder never appears
                // in the stored path.
                string fileName = System.IO.Path.GetFileName(documentPath);
                string destpath = "";
                string filePath = "";
                destpath = Settings.Default.DocFolder;
                string fName = Settings.Default.DocFolder + "\\" + projID;
                if (!Directory.Exists(fName))
                {
                    Directory.CreateDirectory(fName);
                }
                filePath = "\\" + projID + "\\" + fileName;
                destpath = destpath + filePath;
                if (!System.IO.File.Exists(destpath))
                {
                    System.IO.File.Copy(documentPath, destpath);
                }
                else
                {
                    var result = MessageBox.Show("Overwrite ??", "File Exists", MessageBoxButtons.YesNo);
                    switch (result)
                    {
                        case DialogResult.Yes:
                            System.IO.File.Copy(documentPath, destpath, true);
                            break;
                        case DialogResult.No:
                            return false;
                    }
                }
                DataManager manager = new DataManager();
                manager.UpdateTempFile(docID, projID, projName, docName, filePath, Desc,
                   docCatogory,
                   (int)documentType);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the stored text of note docID; returns false on any exception, without a
        /// message.
        /// </summary>
        public static bool UpdateNote(string docID, string Desc)
        {
            try
            {
                DataManager manager = new DataManager();
                manager.UpdateNote(docID, Desc);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds a URL record; exceptions are shown in a message box and true is still returned.
        /// </summary>
        public static bool AddUrl(int projID, string projName, string urlName, string url, string notes, string docCatogory)
        {
            try
            {
                DataManager manager = new DataManager();

                manager.AddUrl(projID, projName, urlName, url, notes, docCatogory);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Updates a URL record; returns false on any exception, without a message.
        /// </summary>
        public static bool UpdateUrl(string urlID, string projID, string projName, string urlName, string url, string notes, string docCatogory)
        {
            try
            {
                DataManager manager = new DataManager();
                manager.UpdateUrl(urlID, projID, projName, urlName, url, notes, docCatogory);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public static bool GetDocumentDetails(int documentID)
        {
            try
            {
                DataManager manager = new DataManager();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Deletes the database record first, then the file on disk. A URL returns false after its
        /// record is gone, because there is no local file. A path without ":\" counts as relative
        /// and is prefixed with DocFolder, so \7\x.rtf becomes C:\Docs\7\x.rtf when DocFolder is
        /// C:\Docs.
        /// </summary>
        public static bool DeleteDocument(string documentID, string documentPath)
        {
            try
            {
                DataManager manager = new DataManager();
                manager.DeleteDocument(documentID);

                // Both backslash and forward-slash forms of http and https are checked; either way
                // the method stops here without touching disk.
                if (documentPath.Contains(@"https:\\") || documentPath.Contains(@"http:\\")) return false;
                if (documentPath.Contains(@"https://") || documentPath.Contains(@"http://")) return false;

                // Stored relative paths start with a backslash, so plain concatenation with
                // DocFolder gives a full path.
                if (!(documentPath.Contains(":\\")))
                {
                    documentPath = Settings.Default.DocFolder + documentPath;
                }
                if (documentPath != null)
                {

                    // Minutes with audio store an RTF path. The matching .wav, kept in the Minutes
                    // folder, is deleted alongside it. File.Delete does nothing when the file is absent.
                    string audioPath = documentPath.EndsWith(".rtf") ? Settings.Default.DocFolder + "\\Minutes\\" + documentPath.Substring(documentPath.LastIndexOf('\\') + 1).Replace(".rtf", ".wav") : documentPath;
                    // Worked example: C:\Docs\7\Standup-x.rtf gives audioPath
                    // C:\Docs\Minutes\Standup-x.wav, the name AddAudioMinutes gave the recording.
                    // For any other extension, audioPath equals documentPath and the second call
                    // repeats the first.
                    System.IO.File.Delete(documentPath);
                    System.IO.File.Delete(audioPath);
                }

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Deletes a secret record by id; exceptions are shown and true is returned after them as
        /// well.
        /// </summary>
        public static bool DeleteSecret(string secretID)
        {
            try
            {
                DataManager manager = new DataManager();
                manager.DeleteSecret(secretID);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// There is no try/catch here, so exceptions from DataManager.AddCategory reach the caller;
        /// its boolean result is returned unchanged.
        /// </summary>
        public static bool AddCatogory(string category)
        {
            DataManager manager = new DataManager();
            return manager.AddCategory(category);
        }

        /// <summary>
        /// Deletes a URL record; like DeleteSecret, it shows exceptions and returns true after an
        /// error as well.
        /// </summary>
        public static bool DeleteUrl(string urlID)
        {
            try
            {
                DataManager manager = new DataManager();
                manager.DeleteUrl(urlID);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
            return true;
        }

        /// <summary>
        /// Runs correctDocPath before DbUpdate on the same manager; if correctDocPath throws,
        /// DbUpdate does not run and the message is shown.
        /// </summary>
        public static void DbUpdate()
        {
            try
            {
                DataManager manager = new DataManager();
                manager.correctDocPath();
                manager.DbUpdate();
            }

            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error copying file");
            }
        }

        /// <summary>
        /// Prunes the dated database copies that TakeDBBackup writes. A failure to list the folder,
        /// such as a missing DocFolder, is written to the log and ends the method.
        /// </summary>
        public static void RemoveOldDBBackups()
        {
            try
            {
                // TakeDBBackup writes the backups to the document folder.
                string sourcePath = Settings.Default.DocFolder;
                var files = Directory.GetFiles(sourcePath, "DevDiary*.*");
                foreach (var file in files)
                {
                    // Example: a backup created 6 days ago has TotalDays of about 6, which is
                    // greater than 5, so it is deleted; one created 4 days ago stays.
                    var fi = new FileInfo(file);
                    // Any file in the backup folder matching DevDiary* that is more than 5 days
                    // old, by creation time, is deleted. A single file that fails to delete is
                    // ignored, so the rest are still removed.
                    if ((DateTime.Now - fi.CreationTime).TotalDays > 5)
                    {
                        try
                        {
                            fi.Delete();
                        }
                        catch (Exception)
                        { }
                    }
                }
            }
            catch (Exception)
            {
                LogWrite.WriteLog("Database backup exception");
            }

        }

        /// <summary>
        /// Copies the live DevDiary.db3 from the app folder under LocalApplicationData into
        /// DocFolder as DevDiary-dd-MM-yyyy.db3. Returns true on success and false on any
        /// exception, which is not logged.
        /// </summary>
        public static bool TakeDBBackup()
        {
            try
            {
                string appFolder = "DigitalBrainEx";
                string sourcePath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\" +
                                appFolder + @"\" + "DevDiary.db3";
                // The name carries only the day, so a second backup on the same day replaces the
                // first because Copy runs with overwrite true. The DevDiary prefix is what
                // RemoveOldDBBackups matches when pruning.
                string backupPath = Settings.Default.DocFolder + @"\" + "DevDiary-" + DateTime.Now.ToString("dd-MM-yyyy") + ".db3";
                LogWrite.WriteLog("Db backup from->" + sourcePath + " To ->" + backupPath);
                System.IO.File.Copy(sourcePath, backupPath, true);
                return true;
            }

            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Starts the processing loop on a thread-pool thread and returns at once without awaiting
        /// it. The loop never ends, so each call adds another loop, and these loops share the
        /// static semaphore, which keeps their passes from running side by side.
        /// </summary>
        public static async void StartTempFileProcessingThread()
        {
            Task.Run(async () => await TempFileProcessingThread());
        }

        /// <summary>
        /// Static, so every loop started through StartTempFileProcessingThread shares it; its
        /// initial count is 1.
        /// </summary>
        static SemaphoreSlim semaphore = new SemaphoreSlim(1); // Allow only one thread at a time

        /// <summary>
        /// Runs an endless background loop. The first pass starts after a fixed 10 s delay, and
        /// later passes start when TempFileProcessingTrigger is signalled or 2 hours pass,
        /// whichever comes first. Each pass checks the AI key, loads the temp file rows, runs
        /// ProcessSingleFile on each and reports the counts through progressCallback. It then sets
        /// TempFileProcessingComplted, plus AllDocEmbeddingTrigger after a full pass.
        /// </summary>
        public static async Task TempFileProcessingThread()
        {
            bool firstRun = true;
            while (true)
            {
                try
                {
                    if (!firstRun)
                    {
                        // WaitOne with a timeout returns in both cases and its result is ignored,
                        // so a pass runs on schedule even when no one signals.
                        CommonDataArea.TempFileProcessingTrigger.WaitOne(TimeSpan.FromHours(2));
                    }
                    else
                    {
                        // Thread.Sleep blocks the underlying thread-pool thread for the 10 s
                        // startup delay.
                        System.Threading.Thread.Sleep(10 * 1000);
                    }
                    firstRun = false;
                    // Try to acquire the semaphore without waiting
                    if (!await semaphore.WaitAsync(0)) // Non-blocking attempt
                    {
                        continue; // Skip this round if another instance is running
                    }
                    // Everything after the semaphore is taken is inside the try, so the finally
                    // releases it on every path, a failed key check or progress report included.
                    try
                    {
                        bool apiKeyValid = await DBXCloudAccess.EnsureValidAPIKey(); // Ensure API Key validation

                        // With no valid key the pass ends without reading any rows, and the loop
                        // goes back to waiting for the trigger or timeout.
                        if (!apiKeyValid)
                        {
                            LogWrite.WriteLog("TempFileProcessingThread->No valid AI key");
                            CommonDataArea.TempFileProcessingComplted.Set();
                            continue;
                        }
                        // progressCallback may be null, in which case the ?. call skips reporting;
                        // the first argument is 0 in every call here.
                        CommonDataArea.progressCallback?.Invoke(0, "Step 3: Start processing files to attach to projects");

                        Console.WriteLine("Starting Temp File Processing...");

                        DataManager dataManager = new DataManager();
                        // Rows come from the "Documents" table of the returned DataSet, and each
                        // must carry DocumentID, DocumentURI and DocumentName for
                        // ProcessSingleFile.
                        DataSet tempFiles = dataManager.getTempList(null, null);

                        if (tempFiles.Tables["Documents"].Rows.Count == 0)
                        {
                            Console.WriteLine("No temporary files to process.");
                            CommonDataArea.progressCallback?.Invoke(0, "Step 3: No files to process");
                            CommonDataArea.TempFileProcessingComplted.Set();
                            continue;
                        }

                        int totalfiles = tempFiles.Tables["Documents"].Rows.Count;
                        int successfulFiles = 0;
                        int skippedFiles = 0;

                        // Files are handled one after another, awaiting each AI call. Any false
                        // result, whether from an earlier failure mark or a new error, counts as
                        // skipped. Example: 5 rows with 3 true results report 3 processed and 2
                        // skipped.
                        foreach (DataRow row in tempFiles.Tables["Documents"].Rows)
                        {
                            if (await DevDiaryManager.ProcessSingleFile(row, false))
                            {
                                successfulFiles++;
                            }
                            else
                            {
                                skippedFiles++;
                            }
                        }

                        string results = $"Step 3: Processing completed. {successfulFiles} files successfully processed, {skippedFiles} files skipped.";
                        CommonDataArea.progressCallback?.Invoke(0, results);
                        // A pass that ends early (no valid key, no rows) signals completion too.
                        CommonDataArea.TempFileProcessingComplted.Set();
                        // AllDocEmbeddingTrigger is set only here, after a pass that went through
                        // the rows, so early exits never set it.
                        CommonDataArea.AllDocEmbeddingTrigger.Set();
                    }
                    finally
                    {
                        semaphore.Release(); // Ensure semaphore is released
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions, including those passed on from the inner try after its finally
                    // runs, end only the current pass with a console message; the loop then
                    // returns to waiting.
                    Console.WriteLine($"Error in TempFileProcessingThread: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// Matches one temp file to a project through GoogleGeminiHelper and files it there.
        /// Returns true only once a match has been written with DataManager.UpdateTempFile. Every
        /// false result except the early skip of a failed file sets lastError. With manualStart
        /// true, the check for an earlier failure mark is skipped, so such files are tried again.
        /// </summary>
        public static async Task<bool> ProcessSingleFile(DataRow row, bool manualStart)
        {
            // Extensions are compared after ToLower, so .PDF passes; local files of other types
            // are never sent to the AI call.
            HashSet<string> validExtensions = new HashSet<string> { ".pdf", ".rtf", ".csv", ".png", ".jpeg", ".jpg", ".webp", ".heic", ".heif" };
            string documentID = row["DocumentID"].ToString();
            string documentPath = row["DocumentURI"].ToString();
            string documentName = row["DocumentName"].ToString();
            string fileToOpen = documentPath;

            DataManager dataManager = new DataManager();
            if (!manualStart)
            {
                if (dataManager.IsTempfileMarkedFailed(documentID))
                {
                    Console.WriteLine($"Skipping {documentName} due to previous error.");
                    return false;
                }
            }

            try
            {
                bool localFile = true;
                // Call AI to process the file
                JObject aiResponse;
                if (documentPath.StartsWith("https://"))
                {
                    Console.WriteLine($"Processing Google Drive URL: {documentPath}");
                    localFile = false;
                    aiResponse = await GoogleGeminiHelper.MatchGoogleDriveUrlToProjAsync(documentPath);
                }
                else
                {
                    // Check if the path is relative and convert to full path
                    if (!Path.IsPathRooted(fileToOpen) || !fileToOpen.Contains(":"))
                    {
                        // Convert it to a full path by combining with the DocFolder setting
                        fileToOpen = System.IO.Path.Combine(Properties.Settings.Default.DocFolder, fileToOpen.TrimStart('\\', '/'));
                        // TrimStart matters because Path.Combine returns its second argument
                        // unchanged when that argument is rooted, and a leading backslash counts
                        // as rooted. Example: \7\a.pdf trims to 7\a.pdf, which combines with
                        // C:\Docs into C:\Docs\7\a.pdf.
                        Console.WriteLine($"Converted relative path to full path: {fileToOpen}");
                    }
                    // Check that the file exists
                    if (string.IsNullOrEmpty(fileToOpen) || !File.Exists(fileToOpen))
                    {
                        Console.WriteLine($"File not found: {fileToOpen}");
                        // This check and the size and type checks below store a fail status for
                        // the row through InsertOrUpdateTempFileConversionFailStatus before
                        // returning false.
                        dataManager.InsertOrUpdateTempFileConversionFailStatus(documentID, $"File not found");
                        lastError = $"File not found: {fileToOpen}";
                        return false;
                    }
                    FileInfo localInfo = new FileInfo(fileToOpen);
                    // 10485760 bytes is 10 × 1024 × 1024, the 10 MB named in the message; larger
                    // files are rejected before any AI call.
                    if (localInfo.Length > 10485760)
                    {
                        Console.WriteLine($"File size exceeds 10 MB: {fileToOpen}");
                        dataManager.InsertOrUpdateTempFileConversionFailStatus(documentID, $"File size exceeds 10 MB");
                        lastError = $"File size exceeds 10 MB: {fileToOpen}";
                        return false;
                    }

                    string extension = localInfo.Extension.ToLower();
                    if (!validExtensions.Contains(extension))
                    {
                        Console.WriteLine($"Unsupported file type: {fileToOpen}");
                        dataManager.InsertOrUpdateTempFileConversionFailStatus(documentID, $"Unsupported file type");
                        lastError = $"Unsupported file type: {fileToOpen}";
                        return false;
                    }
                    Console.WriteLine($"Processing File: {documentName} (ID: {documentID})");
                    aiResponse = await GoogleGeminiHelper.MatchLocalFileToProjectAsync(fileToOpen);
                }

                // An error key in the helper's response is stored as the row's fail status and
                // also copied into lastError.
                if (aiResponse.ContainsKey("error"))
                {
                    Console.WriteLine($"Error processing {documentName}: {aiResponse["error"]}");
                    LogWrite.WriteLogAutofileAdd($"Error processing {documentName}: {aiResponse["error"]}");
                    dataManager.InsertOrUpdateTempFileConversionFailStatus(documentID, aiResponse["error"].ToString());
                    lastError = aiResponse["error"].ToString();
                    return false;
                }

                // The text is read from candidates[0].content.parts[0].text; missing candidates or
                // missing text return false without storing a fail status for the row.
                JToken candidates = aiResponse["candidates"];
                if (candidates == null || !candidates.HasValues)
                {
                    Console.WriteLine($"No candidates found for {documentName}. Skipping.");
                    lastError = "API error !! No candidates found for " + documentName + ". Skipping.";
                    return false;
                }

                var content = candidates[0]?["content"]?["parts"]?[0]?["text"]?.ToString();

                if (string.IsNullOrEmpty(content))
                {
                    Console.WriteLine($"No content found in the first candidate for {documentName}. Skipping.");
                    lastError = "No content found in the first candidate for " + documentName + ". Skipping.";
                    return false;
                }

                string jsonContent;
                // The reply text is expected to wrap its JSON in a code fence. Splitting on both
                // fence markers puts the fenced body at index 1: prose, a json fence, the body and
                // a closing fence split into prose, body and an empty tail. With no fence, Split
                // returns one element, [1] throws, and the catch returns false.
                try
                {
                    // Parse and format the JSON part of the response
                    jsonContent = content.Split(new[] { "```json", "```" }, StringSplitOptions.None)[1].Trim();
                }
                catch (Exception e)
                {
                    Console.WriteLine($"Error extracting JSON content from {documentName}: {e.Message}");
                    lastError = $"Error extracting JSON content from {documentName}: {e.Message}.";
                    return false;
                }

                JToken matches;
                try
                {
                    matches = JToken.Parse(jsonContent);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"Error parsing JSON content for {documentName}: {e.Message}");
                    lastError = $"Error parsing JSON content for {documentName}: {e.Message}.";
                    return false;
                }

                // Handle case where response is a single object (not an array)
                IEnumerable<JToken> matchList;
                // ProjectID, ProjectName, DocumentDesc and Category are read from each element; a
                // single object is handled as a one-element list.
                if (matches.Type == JTokenType.Array)
                {
                    matchList = matches.Children();
                }
                else
                {
                    matchList = new List<JToken> { matches }; // Wrap the single object in a list
                }

                // Process each match
                foreach (var match in matchList)
                {
                    // Extract project details and document description
                    string projectID = match["ProjectID"]?.ToString();
                    string projectName = match["ProjectName"]?.ToString();
                    string documentDesc = match["DocumentDesc"]?.ToString();
                    string approxCategory = match["Category"]?.ToString();

                    // A match without ProjectID or ProjectName is skipped; DocumentDesc and
                    // Category may be null and are passed on unchanged.
                    if (string.IsNullOrEmpty(projectID) || string.IsNullOrEmpty(projectName))
                    {
                        Console.WriteLine($"Incomplete match result for {documentName}. Skipping.");
                        continue;
                    }

                    // Create project folder if it doesn't exist
                    string projectFolderPath = Path.Combine(Settings.Default.DocFolder, projectID);
                    if (!Directory.Exists(projectFolderPath))
                    {
                        Directory.CreateDirectory(projectFolderPath);
                    }

                    // Copy file to project folder
                    string movedFilePath = documentPath;
                    string movedFileName = documentName;

                    // A local file is copied into DocFolder\<projectID>\, replacing any file of
                    // the same name, and the temp file itself is left in place. URL entries skip
                    // the copy and keep documentPath and documentName.
                    if (localFile)
                    {
                        // Copy the file to the target project folder
                        string destinationFilePath = Path.Combine(projectFolderPath, Path.GetFileName(documentPath));
                        System.IO.File.Copy(fileToOpen, destinationFilePath, true);

                        // The stored path follows the relative \<projectID>\<name> form used by
                        // the Add methods. Example: projectID 12 and temp path \Temp\scan.png give
                        // \12\scan.png.
                        movedFilePath = "\\" + projectID + "\\" + Path.GetFileName(documentPath);
                        movedFileName = Path.GetFileName(destinationFilePath);
                        // A copy that left no file stores a fail status and moves on to the next
                        // match without returning.
                        if (!File.Exists(destinationFilePath))
                        {
                            dataManager.InsertOrUpdateTempFileConversionFailStatus(documentID, $"File not found");
                            continue;
                        }
                    }

                    // Update the database with project details and the file path
                    if (dataManager.UpdateTempFile(documentID, projectID, projectName, movedFileName, movedFilePath, documentDesc, approxCategory, 0))
                    {
                        // The first match whose update succeeds ends the method with true, so
                        // later matches in the list are not applied; the final 0 is the document
                        // type value passed to UpdateTempFile.
                        LogWrite.WriteLogAutofileAdd("Document " + documentName + " updated successfully and moved to project " + projectName + " FileName: " + documentName);
                        return true;
                    }
                    else
                    {
                        LogWrite.WriteLogAutofileAdd("Failed to update document " + documentName + " in the database.");
                        lastError = "Failed to update document " + documentName + " in the database.";
                        // A failed update moves on to the next match, and any file already copied
                        // for it stays in the project folder.
                        continue;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions, such as a failed copy or a failed helper call, are only written to
                // the console; no fail status is stored for the row.
                Console.WriteLine($"Error processing file {documentName}: {ex.Message}");
            }
            // Reached when no match was stored or an exception was caught; this text replaces any
            // lastError set inside the loop.
            lastError = "unidentified error";
            return false;
        }


    }
}
