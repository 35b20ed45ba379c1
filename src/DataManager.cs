using DevDiaryControls.Common;
using static DevDiaryControls.GoogleApps.GSheetDocumentManagement;
using DevDiaryControls.Properties;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace DevDiaryControls
{
    /// <summary>
    /// One instance holds the database path, plus the counters and UI controls of the missing-file
    /// scan. Creating several instances is cheap because no connection is kept open between calls,
    /// but each instance has its own scan counters, so a scan's progress is only visible through
    /// the instance that started it.
    /// </summary>
    public class DataManager
    {
        /**Types of documents -- Document Categories
       * 0 - Document will be indexed for processing
       * 1 - Other documents, just to keep track, but will not be processed
       */
        public enum DocumentTypes
        {
            /// <summary>
            /// Values are stored as integers in documents.Type, through Convert.ToInt32 or an int
            /// cast. Several queries test the raw numbers: for example, Type IN (0, 8, 9) means
            /// Documents, Minutes and MinutesWithAudio. Renumbering a member silently changes which
            /// rows those queries return.
            /// </summary>
            Documents = 0,
            URL = 1,
            Notes = 2,
            TempFiles = 3,
            /// <summary>
            /// CodeSnippet (4) and CodeFile (5) are the two values getCodeList selects, and
            /// UpdateCodeSnippet always writes 4 back into Type.
            /// </summary>
            CodeSnippet = 4,
            CodeFile = 5,
            Audio = 6,
            Video = 7,
            /// <summary>
            /// getMinutesList accepts types 0, 8, 9, 10 and 11, which are Documents plus the four
            /// Minutes members from here down. The embedding queries accept only 0, 8 and 9, so
            /// minutes with video never reach them.
            /// </summary>
            Minutes = 8,
            MinutesWithAudio = 9,
            MinutesWithVideo = 10,
            MinutesWithAudioNVideo = 11,
            AutoCollectedFiles = 12,
            AutoCollectedFilesGdrive = 13
        }

        /// <summary>
        /// Stored as an integer in documents.AudioStatus, a column added with default 0 (None).
        /// getFilesToTranscribe picks rows with 1 or 2, that is ToTranscribe or Transcribing, so a
        /// row is offered for transcription only in those two states.
        /// </summary>
        public enum AudioStatus
        {
            None=0,
            ToTranscribe=1,
            Transcribing=2,
            Failed=3,
            Transcribed=4

        }

        public enum TaskList
        {
            Task,
            Reminder,
            All
        }

        /// <summary>
        /// Stored by member name in tasks.RemType through Enum.GetName. The task queries compare
        /// that text with the literal 'No', so the member name No must stay spelled exactly this
        /// way for reminders to be told apart from plain tasks.
        /// </summary>
        public enum ReminderType
        {
            No,
            Once,
            Daily,
            Weekly,
            Monthly,
            Yearly
        }

        /// <summary>
        /// Stored by member name in tasks.Type, so TaskType.Reminder is written as the text
        /// 'Reminder' and TaskType.Task as 'Task'. The numeric values of the members are never
        /// stored.
        /// </summary>
        public enum TaskType
        {
            Reminder,
            Task
        }

        /// <summary>
        /// Chooses the WHERE clause in getTasksList, where each member maps to one fixed condition
        /// and, for two of them, its own ordering.
        /// </summary>
        public enum FilterBy
        {
            Todays,
            PreviousDays,
            All,
            Closed,
            Reminders,
            RemindersDue
        }

        // 0L - documents not added for llm source
        // 10L - Document sucessfully created and added in embeddings table
        // 5L - Retry for generating embedding
        // 1L - Document just added for llm
        // -1L - Failed to generate embbedings
        public const int LLMStatus_NotAdded = 0;
        /// <summary>
        /// These values live in documents.AddToLLM, a column added with default 0.
        /// getDocumentsEligibleForEmbedding skips 10 and -1, GetEmbeddingsList returns only 10, and
        /// getDocumentsToEmbed tests the literal 1 instead of this constant.
        /// </summary>
        public const int LLMStatus_EmbeddingCreated = 10;
        /// <summary>
        /// A row set to 5 is not excluded by getDocumentsEligibleForEmbedding, so it is picked up
        /// again on the next pass over eligible documents.
        /// </summary>
        public const int LLMStatus_EmbeddingRetry = 5;
        /// <summary>
        /// A row set to -1 is left out together with EmbeddingCreated. It therefore stays out of
        /// every embedding query shown here until something writes a different value.
        /// </summary>
        public const int LLMStatus_EmbeddingsFailed = -1;
        public const int LLMStatus_AddToEmbeddings = 1;

        /// <summary>
        /// Replaced in the constructor by the full path under local application data. The short
        /// name here only holds until the constructor body runs.
        /// </summary>
        private string dbPath = "TestDB.db3";
        /// <summary>
        /// Worker thread of the missing-file scan. StartCheckAndCopyFiles assigns a new thread to
        /// it each time it runs.
        /// </summary>
        private Thread copyThread;
        /// <summary>
        /// Row count of documents taken before the scan starts. UpdateProgressDialog divides by it,
        /// and a value of 0 leaves the bar unchanged.
        /// </summary>
        private int totalFiles;
        /// <summary>
        /// Rows handled so far by the scan, including skipped URL and notes rows. It is written on
        /// the worker thread and read on the UI thread inside the Invoke callbacks, which run while
        /// the worker waits.
        /// </summary>
        private int processedFiles;
        /// <summary>
        /// Progress bar and label passed to StartCheckAndCopyFiles. Only UpdateProgressDialog
        /// touches them, and it runs on the UI thread through Invoke.
        /// </summary>
        private ProgressBar progressBar;
        private Label label;
        /// <summary>
        /// Count of documents whose file was not at its expected path. Unlike processedFiles it is
        /// not reset when a new scan starts, so a second scan on the same instance adds to the
        /// earlier total shown in the label.
        /// </summary>
        private int missingFiles;
        private string lastMissingFileName;
        /// <summary>
        /// Count of missing files copied back from the search folder. Like missingFiles, it carries
        /// over between scans on the same instance.
        /// </summary>
        private int recoveredFiles;

        /// <summary>
        /// Builds the database path the same way as the static CreateTables. Both must stay in
        /// step, or the instance methods will open a different file from the one that was set up.
        /// </summary>
        public DataManager()
        {
            string AppName = "DigitalBrainEx"; // App name, for Creating Database folder in AppDataFolder - make empty if not required
            string dbpath = "";
            // With an app name longer than two characters, the file goes in its own subfolder;
            // otherwise it sits directly in the local application data folder.
            if(AppName!=null && AppName.Length>2)
           
            {
                dbpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + AppName;
                // The folder must exist before the file path is used, because SQLite and File.Copy
                // do not create missing parent directories.
                if (!Directory.Exists(dbpath))
                {
                    Directory.CreateDirectory(dbpath);
                }

                // The resulting path has the form <LocalApplicationData>\<app name>\DevDiary.db3.
                dbpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) +"\\" + AppName + "\\DevDiary.db3";
            }
            else
            {
                dbpath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + "DevDiary.db3";
            }
            // Every instance method reads this field to build its connection string, so it is the
            // one place that picks the file.
            this.dbPath = dbpath;
        }

        private bool Connect()
        {
            LogWrite.WriteLog("Connect Db path->"+dbPath);
                SQLiteConnection.CreateFile(dbPath);
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = TestDB.db3");
                m_dbConnection.Open();
            return true;
        }

        /// <summary>
        /// Copies the database file into destinationFolder under its own file name, overwriting any
        /// file of that name there. On any failure, such as a missing folder or a file in use, it
        /// logs the message and returns false.
        /// </summary>
        public bool CopyDb(string destinationFolder)
        {
            try
            {
                // Full source file path
                string sourceFile = dbPath;
                
                // Construct the destination file path
                string destinationFile = Path.Combine(destinationFolder, Path.GetFileName(dbPath));

                // Copy the file
                File.Copy(sourceFile, destinationFile, true); // Overwrite if exists
                // Logged only after File.Copy returns, so this line means the copy really
                // completed.
                LogWrite.WriteLog($"Successfully copied {dbPath} to {destinationFile}");
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("Error copying database: " + ex.Message);
                return false;
            }
        }

        private void UpdateSchema()
        {
        }


        /**
       * Creates Database file 'DevDiary.db3' in ., if its not available
       * set connection variable  -- m_dbConnection 
       */
        public static void CreateTables()
        {
            // Static so it can run before any DataManager exists. It repeats the constructor's
            // path logic below instead of reading dbPath, so a change to the folder or file name
            // has to be made in both places.
            try
            {
                SQLiteConnection m_dbConnection;
                string dbPath;
                string AppName = "DigitalBrainEx"; // App name, for Creating Database folder in AppDataFolder - make empty if not required


                //This is for getting app folder in end users machine
                if (AppName != null && AppName.Length > 2)
                {
                    // The app folder is created first, for the same reason as in the constructor:
                    // the copy and the connection below need it to exist.
                    dbPath = Environment.GetFolderPath(
                      Environment.SpecialFolder.LocalApplicationData) + "\\" + AppName;
                    if (!Directory.Exists(dbPath))
                    {
                        Directory.CreateDirectory(dbPath);
                    }

                    dbPath = Environment.GetFolderPath(
                      Environment.SpecialFolder.LocalApplicationData) + "\\" + AppName + "\\DevDiary.db3";
                }
                else
                {
                    dbPath = Environment.GetFolderPath(
                      Environment.SpecialFolder.LocalApplicationData) + "\\" + "DevDiary.db3";
                }

                LogWrite.WriteLog("Create Table DB Path->" + dbPath);
               
                // Creation of  table files and tables if it does not exist
                
                if (!File.Exists(dbPath))
                {
                    // First run: instead of building tables, a prebuilt DevDiary.db3 shipped in
                    // the application folder is copied in. The CREATE statements of the else
                    // branch therefore do not run on that start.
                    LogWrite.WriteLog("Createing DB ->" + dbPath);
                    // Data is coming from the tablestructure 
                    string sourcedb = Application.StartupPath + "//DevDiary.db3";
                    // The dialog blocks this thread until the user dismisses it, so the copy below
                    // waits for that click.
                    MessageBox.Show("Copy file " + sourcedb + " to " + dbPath);
                    // Copying without overwrite works here because the file was just found absent.
                    // If the shipped file is missing, the exception jumps to the catch, and the
                    // two table checks after the branch are skipped for this run.
                    File.Copy(sourcedb, dbPath);
                }
                else
                {
                    // Later runs: every statement uses IF NOT EXISTS, so repeating them does no
                    // harm. An existing table keeps its columns, though, so new columns have to be
                    // added with ALTER TABLE, as CheckAndAddDocumentFields does for documents.
                    LogWrite.WriteLog("Createing Tables->" + dbPath);
                    m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                    m_dbConnection.Open();

                    //Projects
                    new SQLiteCommand(
                      "create table IF NOT EXISTS projects (PojectID INTEGER PRIMARY KEY ,"
                      + "ProjectName TEXT, Desc TEXT, Notes TEXT,CreationDateInt INTEGER,CreationDate INTEGER, StartDate TEXT,StartDateInt INT, "
                      + "Status TEXT)", m_dbConnection).ExecuteNonQuery();

                    //Documents Table
                    new SQLiteCommand(
                      "create table IF NOT EXISTS documents (DocumentID INTEGER PRIMARY KEY ,"
                      + "PojectID INTEGER ,ProjectName TEXT, DocumentName TEXT"
                      + ",  DocumentURI TEXT ,Desc TEXT, Notes TEXT,Version TEXT,Category TEXT,AddedOn TEXT,AddedOnInt INTEGER, ModifiedDate INTEGER)", m_dbConnection).ExecuteNonQuery();

                    //Urls Tables
                    new SQLiteCommand(
                     "create table IF NOT EXISTS urls (UrlID INTEGER PRIMARY KEY ,"
                     + "PojectID INTEGER ,ProjectName TEXT, Url TEXT"
                     + " ,UrlName TEXT, Notes TEXT,Category TEXT,AddedOn TEXT,AddedOnInt INTEGER)", m_dbConnection).ExecuteNonQuery();
                
                    // Version table
                     new SQLiteCommand(
                      "create table IF NOT EXISTS schemaVer (SchemaID INTEGER PRIMARY KEY ,"
                      + "Version INTEGER)", m_dbConnection).ExecuteNonQuery();

                    // Catogory table
                     new SQLiteCommand(
                      "create table IF NOT EXISTS documentsCatogory (CatgoryID INTEGER PRIMARY KEY ,CatogoryName TEXT)", m_dbConnection).ExecuteNonQuery();

                    // Closed before the helper checks below, which open their own connections to
                    // the same file.
                    m_dbConnection.Close();
                }
                // Runs after both branches, so a freshly copied database also gains the Embeddings
                // and TrackTempFileToDocConv tables if the shipped file lacks them.
                CheckAndCreateEmbeddingsTable(dbPath);
                CheckAndCreateTrackTempFileToDocConvTable(dbPath);
                
            }
            catch (Exception ex)
            {
                // Any failure is logged with the full exception and shown as a generic dialog. The
                // method returns nothing, so callers cannot tell that setup stopped part way.
                LogWrite.WriteLog("Createing Tables exception->" + ex);
                MessageBox.Show("SQL error");
            }
        }


        /**
  * Checks the DB file for Embeddings table
  * If not available -> Create one
  * also checks and creates Date column
  */
        public static void CheckAndCreateEmbeddingsTable(string dbpath)
        {
            // Creates the Embeddings table when it is absent, or adds a Date column to an older
            // one. The two steps are exclusive, since a table created here already has Date.
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + dbpath))
                {
                    connection.Open();

                    // Check if the Embeddings table exists
                    using (var command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name='Embeddings';", connection))
                    {
                        // ExecuteScalar yields null when sqlite_master has no row for that name,
                        // which is how a missing table is detected.
                        var result = command.ExecuteScalar();
                        if (result == null)
                        {
                            // Embeddings table doesn't exist, create it
                            LogWrite.WriteLog("Creating 'Embeddings' table");
                            // One row per text chunk of a file. AddEmbeddingEntry writes the
                            // vector as a BLOB beside the pointer into the text, and
                            // GetEmbeddingEntries reads them back, optionally filtered by
                            // ProjectID.
                            using (var createCommand = new SQLiteCommand(@"
                        CREATE TABLE IF NOT EXISTS Embeddings (
                            FileName TEXT,
                            FileFullPath TEXT,
                            ProjectName TEXT,
                            TextFilePath TEXT,
                            Embedding BLOB,
                            TextPointer TEXT,
                            ProjectID TEXT,
                            Date TEXT,
                            DocumentID Integer
                        )", connection))
                            {
                                createCommand.ExecuteNonQuery();
                                LogWrite.WriteLog("'Embeddings' table created successfully with Date field.");
                            }
                        }
                        else
                        {
                            // Table exists, now check and add the Date column if it doesn't exist
                            LogWrite.WriteLog("'Embeddings' table already exists. Checking for 'Date' column.");
                            using (var checkColumnCommand = new SQLiteCommand("PRAGMA table_info('Embeddings')", connection))
                            {
                                using (var reader = checkColumnCommand.ExecuteReader())
                                {
                                    var columns = new System.Collections.Generic.HashSet<string>();
                                    while (reader.Read())
                                    {
                                        columns.Add(reader["name"].ToString());
                                    }

                                    // Only Date is checked here; the other columns of the CREATE
                                    // statement above are not looked for on an older table.
                                    if (!columns.Contains("Date"))
                                    {
                                        using (var addColumnCommand = new SQLiteCommand("ALTER TABLE Embeddings ADD COLUMN Date TEXT", connection))
                                        {
                                            addColumnCommand.ExecuteNonQuery();
                                            LogWrite.WriteLog("'Date' column added to 'Embeddings' table.");
                                        }
                                    }
                                    else
                                    {
                                        LogWrite.WriteLog("'Date' column already exists in 'Embeddings' table.");
                                    }
                                }
                            }
                        }
                    }

                    // The using block would also close the connection on the way out.
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged and the exception is swallowed, so CreateTables goes
                // on to the next check even when this one fails.
                LogWrite.WriteLog("Error checking/creating 'Embeddings' table or adding 'Date' column -> " + ex.Message);
            }
        }


        /**
        * Checks the DB file for TrackTempFileToDocConv table
        * If not available -> Create one
        */
        public static void CheckAndCreateTrackTempFileToDocConvTable(string dbPath)
        {
            // Creates, once, the table that counts failed conversions of temp files. Unlike the
            // Embeddings check, it never alters an existing table.
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    connection.Open();

                    // Check if the TrackTempFileToDocConv table exists
                    using (var command = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' AND name='TrackTempFileToDocConv';", connection))
                    {
                        var result = command.ExecuteScalar();
                        if (result == null)
                        {
                            // If the table does not exist, create it
                            using (var createCommand = new SQLiteCommand(@"
                        CREATE TABLE IF NOT EXISTS TrackTempFileToDocConv (
                            DocumentID INTEGER PRIMARY KEY,
                            RetryCount INTEGER DEFAULT 0,
                            FailReason TEXT
                        );", connection))
                            {
                                // DocumentID is the primary key, so each document has at most one
                                // row. InsertOrUpdateTempFileConversionFailStatus updates that row
                                // in place instead of adding another.
                                createCommand.ExecuteNonQuery();
                                LogWrite.WriteLog("Table 'TrackTempFileToDocConv' created successfully.");
                            }
                        }
                        else
                        {
                            LogWrite.WriteLog("Table 'TrackTempFileToDocConv' already exists.");
                        }
                    }
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so CreateTables still finishes normally.
                LogWrite.WriteLog("Error in CheckAndCreateTrackTempFileToDocConvTable: " + ex.Message);
            }
        }


        /**
       * During fisrt time installation init tables
       * projects/ - Category
       * documents/Category/Projects - default Category and Project
       */
        public static void InitTables(string dbPath)
        {
            // Seeds a new database with a General project and the default categories. There is no
            // try block and no existence check, so a second call either adds duplicate rows or,
            // once DbUpdate has made CatogoryName UNIQUE, throws to the caller on the first
            // repeated name.
            LogWrite.WriteLog("Intit Tables ->" + dbPath);
            SQLiteConnection m_dbConnection;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            // Initial data for Table project
            new SQLiteCommand(
                    "insert into projects (ProjectName,Desc,Notes,CreationDate,StartDate,Status) values ('General','To manage common and general things',"
                    + "'Anything that is not fall in to any special catogory','" + DateTime.Now.ToShortDateString() + "','','Active')", m_dbConnection).ExecuteNonQuery();



            // Fifteen names, including TempFiles. DbUpdate's list has the same first fourteen but
            // no TempFiles, so which of the two ran last decides whether that category exists.
            string[] categories = { "General", "Requirements", "Design", "TechDoc", "Minutes", "Plan", "Schedule", "Estimate", "P&L", "TestCases", "IssueList", "Accounts", "HR", "Resumes", "TempFiles" };
            foreach (string category in categories)
            {
                // Names are pasted into the SQL between single quotes. None in the list contains a
                // quote; any new name with one would need it doubled.
                new SQLiteCommand(
                    "insert into documentsCatogory (CatogoryName) values ('" + category + "')", m_dbConnection).ExecuteNonQuery();
            }

            // Only reached when every insert succeeded, since an exception skips it.
            m_dbConnection.Close();
        }



        private void setSimpleSearchString(string condition, System.Collections.Generic.List<string> fields)
        {

        }

        private void setTable(string tableName)
        {

        }



        private DataSet ExecQuery()
        {
            return null;
        }

        /**
   * AddCatogory v2 - Add records to Tabel documents
   * documentID
   * PojectID,ProjectName : Project Name is an extra columnm added to makesure, data is still avaialbale when project is deleted
   * DocumentName,
   * DocumentURI,
   * Desc
   * Category : this will come as v1
   * Version : this will be same as date of inserting the records--v1
   * AddedOn : currentDate
   * AddedOnInt : Ticks
   */
        public bool AddDocument(int projID, string projName, string docName,  string docPath, string Desc, string version, string tags, string docCategory, DocumentTypes docType)
        {
            // Adds one documents row from the caller's values. AddedOnInt holds
            // DateTime.Now.Ticks, so rows can be ordered by an integer instead of the
            // culture-formatted AddedOn text.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // The enum's numeric value is what goes into the type column; for example,
                    // DocumentTypes.Minutes becomes 8.
                    int docTypeValue = Convert.ToInt32(docType);

                    // Using parameterized queries for better security and data integrity
                    using (SQLiteCommand command = new SQLiteCommand(
                        "INSERT INTO documents (PojectID, ProjectName, DocumentName, DocumentURI, Desc, Category, Version, AddedOn, AddedOnInt, type) " +
                        "VALUES (@projID, @projName, @docName, @docPath, @desc, @category, @version, @addedOn, @addedOnInt, @type)", m_dbConnection))
                    {
                        command.Parameters.AddWithValue("@projID", projID);
                        command.Parameters.AddWithValue("@projName", projName);
                        command.Parameters.AddWithValue("@docName", docName);
                        command.Parameters.AddWithValue("@docPath", docPath);
                        command.Parameters.AddWithValue("@desc", Desc);
                        command.Parameters.AddWithValue("@category", docCategory);
                        command.Parameters.AddWithValue("@version", version);
                        // ToShortDateString uses the current culture, so the AddedOn text format
                        // depends on the user's regional settings.
                        command.Parameters.AddWithValue("@addedOn", DateTime.Now.ToShortDateString());
                        // Ticks count 100-nanosecond intervals since the start of year 1, in local
                        // time.
                        command.Parameters.AddWithValue("@addedOnInt", DateTime.Now.Ticks); // Use parameter for consistency
                        command.Parameters.AddWithValue("@type", docTypeValue);

                        // One row is inserted; SQLite assigns DocumentID, which getLastDocumentId
                        // can read back afterwards.
                        command.ExecuteNonQuery();
                    }

                    m_dbConnection.Close();

               
                    return true;
                }
            }
            catch (Exception)
            {
                // Any failure returns false without logging, so the cause is not recorded
                // anywhere.
                return false;
            }
        }

        public bool InsertOrUpdateTempFileConversionFailStatus(string documentID, string failReason)
        {
            // Records a failed conversion for one document. The first failure inserts RetryCount
            // 1; each later one adds 1 and replaces FailReason with the newest text.
            try
            {
          

                using (var connection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    connection.Open();

                    // Check if DocumentID exists in TrackTempFileToDocConv
                    using (var command = new SQLiteCommand(
                        "SELECT RetryCount FROM TrackTempFileToDocConv WHERE DocumentID = @documentID", connection))
                    {
                        command.Parameters.AddWithValue("@documentID", documentID);
                        // RetryCount of the existing row, or null when this document has no row
                        // yet.
                        var result = command.ExecuteScalar();

                        if (result != null)
                        {
                            // If exists, update RetryCount and FailReason
                            int retryCount = Convert.ToInt32(result);
                            using (var updateCommand = new SQLiteCommand(@"
                        UPDATE TrackTempFileToDocConv
                        SET RetryCount = @retryCount, FailReason = @failReason
                        WHERE DocumentID = @documentID", connection))
                            {
                                // Worked example: failures one to four leave RetryCount at 1, 2, 3
                                // and 4. IsTempfileMarkedFailed treats the document as failed for
                                // good once the count passes 3, that is after the fourth failure.
                                updateCommand.Parameters.AddWithValue("@retryCount", retryCount + 1); // Increment RetryCount
                                updateCommand.Parameters.AddWithValue("@failReason", failReason);
                                updateCommand.Parameters.AddWithValue("@documentID", documentID);

                                updateCommand.ExecuteNonQuery();
                                // Both branches log which path they took, so the log shows whether
                                // this was the first failure.
                                LogWrite.WriteLog($"Updated TrackTempFileToDocConv for DocumentID {documentID}: RetryCount incremented, FailReason updated.");
                            }
                        }
                        else
                        {
                            // If does not exist, insert a new record
                            using (var insertCommand = new SQLiteCommand(@"
                        INSERT INTO TrackTempFileToDocConv (DocumentID, RetryCount, FailReason)
                        VALUES (@documentID, @retryCount, @failReason)", connection))
                            {
                                insertCommand.Parameters.AddWithValue("@documentID", documentID);
                                insertCommand.Parameters.AddWithValue("@retryCount", 1); // Start RetryCount at 1
                                insertCommand.Parameters.AddWithValue("@failReason", failReason);

                                // The new row starts the count that the update branch above
                                // increments on later failures.
                                insertCommand.ExecuteNonQuery();
                                LogWrite.WriteLog($"Inserted new entry into TrackTempFileToDocConv for DocumentID {documentID}.");
                            }
                        }
                    }
                }
                // Notes keeps the original file name that Copy Out and DeleteTempFile go by; the
                // fail reason stays in TrackTempFileToDocConv.
                return true;
            }
            catch (Exception ex)
            {
                // On error the fail count is not changed, and false tells the caller nothing was
                // recorded.
                LogWrite.WriteLog($"Error in InsertOrUpdateTempFileConversionFailStatus: {ex.Message}");
                return false;
            }
        }

        public bool IsTempfileMarkedFailed(string documentID)
        {
            try
            {
                // Decides whether a temp file should no longer be retried. It returns true when
                // more than 3 failures are recorded or when the last reason is one of four fixed
                // texts, and false otherwise.
                using (var connection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    connection.Open();

                    // Query to check if DocumentID is present in TrackTempFileToDocConv
                    using (var command = new SQLiteCommand(
                        "SELECT FailReason, retrycount FROM TrackTempFileToDocConv WHERE DocumentID = @documentID", connection))
                    {
                        command.Parameters.AddWithValue("@documentID", documentID);

                        using (var reader = command.ExecuteReader())
                        {
                            // No row means the file has never failed, which also reads as
                            // retryable.
                            if (reader.Read())
                            {
                                string failReason = reader["FailReason"].ToString();
                                //If the number of failures is more than 3, then mark it as permanently failed
                                if (Convert.ToInt32(reader["retrycount"]) > 3) return true;

                                // Matched against the stored text with the default, case-sensitive
                                // comparer. The caller that writes FailReason must pass exactly
                                // one of these strings for the failure to count as permanent.
                                var permanentFailReasons = new System.Collections.Generic.HashSet<string>
                                   {
                                        "Failed to generate a summary from the uploaded file.",
                                        "File not found",
                                        "File size exceeds 10 MB",
                                        "Unsupported file type"
                                   };

                                if (permanentFailReasons.Contains(failReason))
                                {
                                    return true; // Mark as failed
                                }
                                else
                                {
                                    return false; // Not in the list or RetryCount <= 3
                                }

                            }
                            else
                            {
                                return false; // DocumentID not found
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error reading the table returns false, so the file is treated as retryable
                // rather than failed.
                LogWrite.WriteLog($"Error in IsTempfileMarkedFailed: {ex.Message}");
                return false;
            }
        }


        /// <summary>
        /// Entry point of the missing-file scan. It counts documents on the calling thread,
        /// remembers the UI controls, then hands the row walk to a new thread so the form stays
        /// responsive.
        /// </summary>
        public void StartCheckAndCopyFiles(string searchFolder, Control parentControl, ProgressBar progressBar, Label label)
        {
            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();

            // Query the count of rows in the table
            SQLiteCommand countCommand = new SQLiteCommand("SELECT COUNT(*) FROM documents", m_dbConnection);
            // A snapshot: rows added while the worker runs are read by the worker but are not part
            // of totalFiles.
            totalFiles = Convert.ToInt32(countCommand.ExecuteScalar());
            m_dbConnection.Close();

            // Only processedFiles is reset for a new run; missingFiles and recoveredFiles keep
            // their earlier values.
            processedFiles = 0;
            this.progressBar = progressBar;
            this.label = label;

            // The lambda captures searchFolder and parentControl. A new Thread is a foreground
            // thread by default, so the process keeps running until the scan loop ends.
            copyThread = new Thread(() => CheckAndCopyFilesThread(searchFolder, parentControl));
            copyThread.Start();
        }

        private void CheckAndCopyFilesThread(string searchFolder, Control parentControl)
        {
            // The worker opens its own connection instead of using one from the UI thread.
            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteCommand command = new SQLiteCommand("SELECT * FROM documents", m_dbConnection);
            SQLiteDataReader reader = command.ExecuteReader();
            // A failure (the folder search, or Invoke once the dialog is gone) ends the scan here,
            // not the process; the reader and connection are closed either way.
            try
            {
            // Each row is one document. Every branch of the loop posts a message through Invoke,
            // which blocks this thread until the UI has run it.
            while (reader.Read())
            {
                // DocumentURI holds the stored path, which for files is relative to the DocFolder
                // setting. DocumentName is only used in the log when a file cannot be found.
                string fileName = reader["DocumentURI"].ToString();
                string origfileName = reader["DocumentName"].ToString();
                string category = reader["Category"].ToString();
                // Rows whose stored path starts with http are links, not local files, so they only
                // advance the counter.
                if (fileName.StartsWith("http")) // Exclude google docs
                {
                    // Skipped rows still count as processed, so the bar can reach 100 percent.
                    processedFiles++;
                    parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog("Skipping google doc or url")));
                    continue;
                }

                // Any category containing PlainNotes keeps its text in the row itself, so there is
                // no file to check.
                if(category.Contains("PlainNotes"))
                {
                    processedFiles++;
                    parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog("Skipping Notes")));
                    continue;
                }

                // Stored paths start with a backslash after correctDocPath, so DocFolder C:\Store
                // plus \Proj\a.pdf gives C:\Store\Proj\a.pdf.
                fileName = Settings.Default.DocFolder+ fileName;
                 
                if (!File.Exists(fileName))
                {
                    // Counted as soon as the expected path is absent, before any search; a later
                    // recovery does not take it back.
                    missingFiles++;
                    string mesg = "Missing File  -> " + fileName;
                    // mesg is captured by the lambda and changed again below. Because Invoke waits
                    // for the UI to run the lambda, this message is shown before the variable
                    // changes.
                    parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog(mesg)));
                  
                    // Searches the whole tree under searchFolder by file name only, so a different
                    // file that happens to share the name can be taken. The first match returned
                    // is used.
                    string[] filesFound = Directory.GetFiles(searchFolder, Path.GetFileName(fileName), SearchOption.AllDirectories);
                        if (filesFound.Length > 0)
                        {
                        mesg = "FoundFile  -> " + fileName;
                        parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog(mesg)));

                        // The file goes back into the folder the database expects, so later scans
                        // and readers find it at its stored path.
                        string destinationFolder = Path.GetDirectoryName(fileName);

                            // Copy the file to the new location
                            string destinationPath = "";
                            try   // Rectify File 
                            {
                                 destinationPath = Path.Combine(destinationFolder, Path.GetFileName(fileName));
                                // Overwrite is set, though the target was just found missing. If
                                // the expected folder itself is gone, Copy throws, the catch below
                                // logs it, and the scan moves on to the next row.
                                File.Copy(filesFound[0], destinationPath, true);
                                // Incremented only after Copy returns, so a failed copy counts as
                                // missing but not recovered.
                                recoveredFiles++;
                                // Reported only once the copy has worked.
                                mesg = "Copied and Recovered  -> " + fileName;
                                parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog(mesg)));
                                LogWrite.WriteLog("Successfully copied " + filesFound[0] + " to " + destinationFolder);
                            }
                            catch (Exception e)
                            {
                                // A failed copy leaves the row as it was; the next scan will
                                // report it missing again.
                                LogWrite.WriteLog("Failed to copy" + filesFound[0] + " to " + destinationPath);
                                LogWrite.WriteLog("Exception details ->" + e.Message);
                            }
                    }
                    else
                    {
                        // No file of that name exists anywhere under searchFolder. The row is only
                        // logged and left unchanged in the database.
                        LogWrite.WriteLog("FileName ->" + origfileName + " not found Path: " + fileName);
                    }

                }

                // Missing files fall through to here too, so every row that is not skipped adds
                // exactly one to processedFiles.
                processedFiles++;
                parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog("File exists")));
            }

            // Close the dialog after the copying is complete
            parentControl.Invoke(new MethodInvoker(() => UpdateProgressDialog("Completed")));
            }
            catch (Exception e)
            {
                // Only the message is logged; the finally block still closes the reader and the
                // connection.
                LogWrite.WriteLog("CheckAndCopyFiles->" + e.Message);
            }
            finally
            {
                // Runs on every exit path, including after an exception in the loop.
                reader.Close();
                m_dbConnection.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread. Worked example: 37 of 120 rows processed gives 37 / 120 * 100 =
        /// 30.83, which the int cast truncates to 30.
        /// </summary>
        private void UpdateProgressDialog(string mesg)
        {
            // Every message moves the progress bar. If the documents table is empty, totalFiles is
            // 0 and the bar stays where it is.
            if (totalFiles > 0)
                progressBar.Value = (int)((float)processedFiles / totalFiles * 100);
            // A null message gives the one-line summary; any other message is added on a second
            // line below it.
            if (mesg == null)
            {
                label.Text = "Processed " + processedFiles + " of " + totalFiles + " files - Missing Files->" + missingFiles + " Recovered->" + recoveredFiles;
            }
            else
            {
                label.Text = "Processed " + processedFiles + " of " + totalFiles + " files - Missing Files->" + missingFiles + " Recovered->" + recoveredFiles + "\r\n" + mesg;
            }
        }


      

        /// <summary>
        /// True only when some documents row carries this DocGUID.
        /// </summary>
        public bool DoesFileExist(string docGUID)
        {
            bool status = false;

            try
            {
                SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                // Selects whole rows, although only HasRows is used.
                SQLiteCommand command = new SQLiteCommand("SELECT * FROM documents WHERE DocGUID = @docGUID", m_dbConnection);
                command.Parameters.AddWithValue("@docGUID", docGUID);
                DbDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    status = true;
                }

                reader.Close();
                m_dbConnection.Close();
            }
            catch (Exception)
            {
                // Any error, such as a database that does not yet have the DocGUID column, reads
                // as not present.
                status = false;
            }

            return status;
        }

        /*
        * AddCatogory v2 - Add records to Tabel documents
        * documentID
        * PojectID,ProjectName : Project Name is an extra columnm added to makesure, data is still avaialbale when project is deleted
        * DocumentName,
        * DocumentURI,
        * Desc
        * Category : this will come as v1
        * Version : this will be same as date of inserting the records--v1
        * AddedOn : currentDate
        * AddedOnInt : Ticks
        */
        public  bool AddTempFile(int projID, string projName, string docName, string originalName, string docPath, string Desc,
           string version, string tags, string docCatogory, DocumentTypes docType, string docGUID)
        {
            // Adds a temp-file document row. originalName goes to Notes, which DeleteTempFile
            // matches on; tags go to Language; docGUID is stored so DoesFileExist and the
            // GUID-based sync calls can find the row.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                int docTypeValue = Convert.ToInt32(docType);
                string query = "insert into documents (PojectID,ProjectName, DocumentName, DocumentURI, Desc, Notes, Category, Version, AddedOn, AddedOnInt, Type, Language, DocGUID) values (";
                query = query + "@projID, @projName, @docName, @docPath, @desc, @notes, @category, @version, @addedOn, @addedOnInt, @type, @language, @docGUID)";
                SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
                command.Parameters.AddWithValue("@projID", projID);
                command.Parameters.AddWithValue("@projName", projName);
                command.Parameters.AddWithValue("@docName", docName);
                command.Parameters.AddWithValue("@docPath", docPath);
                command.Parameters.AddWithValue("@desc", Desc);
                command.Parameters.AddWithValue("@notes", originalName);
                command.Parameters.AddWithValue("@category", docCatogory);
                command.Parameters.AddWithValue("@version", version);
                command.Parameters.AddWithValue("@addedOn", DateTime.Now.ToShortDateString());
                command.Parameters.AddWithValue("@addedOnInt", DateTime.Now.Ticks);
                command.Parameters.AddWithValue("@type", docTypeValue);
                // The tags argument is stored in the Language column; no separate tags column is
                // written.
                command.Parameters.AddWithValue("@language", tags);
                command.Parameters.AddWithValue("@docGUID", docGUID);
                // One row per call, with no duplicate check; checkFileExist or DoesFileExist have
                // to be asked beforehand if duplicates matter.
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false;
            }

        }

        // create document without upload
        public bool AddTempFile(int projID, string projName, string docName, string originalName, string docPath, string Desc,
           string version, string tags, string docCatogory, DocumentTypes docType)
        {
            // The same insert without Language and DocGUID. The new row has no GUID until
            // UpdateDocGUID, or SetDocumentUpdateFlag with a GUID, fills one in.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                int docTypeValue = Convert.ToInt32(docType);
                string query = "insert into documents (PojectID,ProjectName, DocumentName,  DocumentURI,Desc,Notes,Category,Version,AddedOn,AddedOnInt,type) values (";
                query = query + "@projID, @projName, @docName, @docPath, @desc, @notes, @category, @version, @addedOn, @addedOnInt, @type)";
                SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
                command.Parameters.AddWithValue("@projID", projID);
                command.Parameters.AddWithValue("@projName", projName);
                command.Parameters.AddWithValue("@docName", docName);
                command.Parameters.AddWithValue("@docPath", docPath);
                command.Parameters.AddWithValue("@desc", Desc);
                // Notes again keeps the original file name, so DeleteTempFile can match the row
                // later.
                command.Parameters.AddWithValue("@notes", originalName);
                command.Parameters.AddWithValue("@category", docCatogory);
                command.Parameters.AddWithValue("@version", version);
                command.Parameters.AddWithValue("@addedOn", DateTime.Now.ToShortDateString());
                command.Parameters.AddWithValue("@addedOnInt", DateTime.Now.Ticks);
                command.Parameters.AddWithValue("@type", docTypeValue);
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }




        // Watchfolder - to avoid duplicate entry in the database
        public bool checkFileExist(string fileName)
        {
            // Reports whether a document of this name is already stored. The name goes into LIKE
            // with no added wildcards, so it matches whole names, ignoring ASCII case, and any %
            // or _ in the name acts as a wildcard: report_1.pdf also matches reportX1.pdf.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteDataAdapter ad = new SQLiteDataAdapter("select DocumentName from  documents where DocumentName like @fileName", m_dbConnection);
                ad.SelectCommand.Parameters.AddWithValue("@fileName", fileName);
                // AddWithKey loads primary key information too; only the row count is used here.
                ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                DataSet ds = new DataSet();
                ad.Fill(ds, "Files");

                
                if (ds.Tables[0].Rows.Count > 0  ) return true;

                return false;
            }
            catch (Exception)
            {
                // A query failure reads as not existing.
                return false;
            }
        }



        public bool AddEmbeddingEntry(string fileFullPath, string fileName, string projectName, string textFilePath, byte[] embedding, string textPointer,string projectID,string documentID)
        {
            // Stores one embedding chunk; the caller decides the chunking. DeleteEmbeddingEntry
            // removes earlier chunks of the same file and project, so calling it first keeps a
            // re-embedded file from being stored twice.
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand(@"
                INSERT INTO Embeddings (FileName, FileFullPath, ProjectName, TextFilePath, Embedding, TextPointer, Date,ProjectID, documentID)
                VALUES (@fileName, @fileFullPath, @projectName, @textFilePath, @embedding, @textPointer, @date,@ProjectID, @documentID)", connection))
                    {
                        command.Parameters.AddWithValue("@fileName", fileName);
                        command.Parameters.AddWithValue("@fileFullPath", fileFullPath);
                        command.Parameters.AddWithValue("@projectName", projectName);
                        command.Parameters.AddWithValue("@textFilePath", textFilePath);
                        // The byte array is stored as a BLOB unchanged. Its layout is set by
                        // whoever builds it and read back by the code that compares vectors.
                        command.Parameters.AddWithValue("@embedding", embedding);
                        command.Parameters.AddWithValue("@textPointer", textPointer);
                        // Day precision, yyyy-MM-dd, in local time.
                        command.Parameters.AddWithValue("@date", DateTime.Now.ToString("yyyy-MM-dd")); // Add current date
                        // ProjectID goes into a TEXT column, and GetEmbeddingEntries filters on it
                        // with the same string form.
                        command.Parameters.AddWithValue("@ProjectID", projectID);
                        command.Parameters.AddWithValue("@documentID", documentID);

                        command.ExecuteNonQuery();
                        LogWrite.WriteLog("Embedding entry added successfully for file: " + fileName);
                        // Returns true after one row is written.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and return false; no partial row is left, since the insert is
                // a single statement.
                LogWrite.WriteLog("Error adding embedding entry -> " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// To avoid duplicate embedding otherwiser AI will refer same segment multiple
        /// times for every query
        /// </summary>
        public bool DeleteEmbeddingEntry(string fileName, string projectName)
        {
            // Deletes every chunk row for this file name and project name at once.
            try
            {
                using (var connection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    connection.Open();

                    using (var command = new SQLiteCommand(@"
                DELETE FROM Embeddings 
                WHERE FileName = @fileName AND ProjectName = @projectName", connection))
                    {
                        command.Parameters.AddWithValue("@fileName", fileName);
                        command.Parameters.AddWithValue("@projectName", projectName);

                        // Zero rows is reported as false, the same as an error, so callers can
                        // only tell the two apart from the log.
                        int rowsAffected = command.ExecuteNonQuery();
                        if (rowsAffected > 0)
                        {
                            LogWrite.WriteLog("Deleted existing embedding entry for file: " + fileName + ", project: " + projectName);
                            return true;
                        }
                        else
                        {
                            LogWrite.WriteLog("No existing embedding entry found for file: " + fileName + ", project: " + projectName);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWrite.WriteLog("Error deleting embedding entry -> " + ex.Message);
                return false;
            }
        }


        public bool AddCodeSnippet(int projID, string projName, string codeName, string path, string code,
            string lang, DocumentTypes docType)
        {
            // Builds the insert through SQLQueryGenerator against Documents, which SQLite resolves
            // to the same table as documents because table names are not case-sensitive.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLQueryGenerator qry = new SQLQueryGenerator("Documents");
                qry.AddField("PojectID", projID);
                qry.AddField("ProjectName", projName);
                qry.AddField("DocumentName", codeName);
                qry.AddField("Desc", code);
                qry.AddField("Language", lang);
                // The enum is cast to its number, 4 or 5 for the code types.
                qry.AddField("Type", (int)docType);
                // AddedOn is set but AddedOnInt is not, unlike AddDocument.
                qry.AddField("AddedOn", DateTime.Now.ToShortDateString());
                qry.AddField("DocumentURI", path);
                new SQLiteCommand(qry.GenInsertQuery(), m_dbConnection).ExecuteNonQuery();
                m_dbConnection.Close();
                // Raises the shared reload flag, which IsReloadTask reports once and then clears.
                CommonDataArea.reLoadTask = true;

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false;
            }

        }

        /*
       * AddCatogory v2 - Add records to Tabel urls
       * UrlID
       * PojectID,ProjectName : Project Name is an extra columnm added to makesure, data is still avaialbale when project is deleted
       * UrlName,
       * Url,
       * Notes
       * Category : this will come as v1
       * AddedOn : currentDate
       * AddedOnInt : Ticks
       */
        public bool AddUrl(int projID, string projName, string urlName, string url,
            string notes, string docCatogory)
        {
            // Adds a URL row, stamping it with the current date both as text and as ticks.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                string query = "insert into urls (PojectID,ProjectName, Url ,  UrlName,Notes ,Category,AddedOn,AddedOnInt) values (";
                query = query + "@projID, @projName, @url, @urlName, @notes, @category, @addedOn, @addedOnInt)";
                SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
                command.Parameters.AddWithValue("@projID", projID);
                command.Parameters.AddWithValue("@projName", projName);
                // In the insert, the column order is Url then UrlName, matched by @url then
                // @urlName, so the named parameters keep each value in its own column.
                command.Parameters.AddWithValue("@url", url);
                command.Parameters.AddWithValue("@urlName", urlName);
                command.Parameters.AddWithValue("@notes", notes);
                command.Parameters.AddWithValue("@category", docCatogory);
                command.Parameters.AddWithValue("@addedOn", DateTime.Now.ToShortDateString());
                command.Parameters.AddWithValue("@addedOnInt", DateTime.Now.Ticks);
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false;
            }

        }

        public bool UpdateCodeSnippet(string documentID, string projID, string projName, string codeName
       , string code, string lang)
        {
            // Rewrites a code snippet row, found by DocumentID, through SQLQueryGenerator.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLQueryGenerator qry = new SQLQueryGenerator("Documents");
             
                int projIDC = 0;
                // TryParse leaves 0 in projIDC when projID is not a number, so a bad project id is
                // stored as 0.
                int.TryParse(projID, out projIDC);
                qry.AddField("PojectID", projIDC);
                qry.AddField("ProjectName", projName);
                qry.AddField("DocumentName", codeName);
                qry.AddField("Desc", code);
                qry.AddField("Language", lang);
                // Type is forced back to CodeSnippet on every update, so a CodeFile row edited
                // here becomes a snippet.
                qry.AddField("Type", (int)DocumentTypes.CodeSnippet);
                qry.UpdateCondition("DocumentID", SQLQueryGenerator.Condition.equals, documentID);

                new SQLiteCommand(qry.GenUpdateQuery(), m_dbConnection).ExecuteNonQuery();


   
                m_dbConnection.Close();
                // The reload flag is raised only after the update has run.
                CommonDataArea.reLoadTask = true;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool AddTask(bool add, string projID, string projName, string taskName, string notes, string dueOn,
            TaskType taskType, ReminderType remType, string reminderWMDay, string remTimeHHMM, int interValMinutes, string month,
            string taskID,bool todays,bool earlyRem ,int priority)
        {
            // Adds a task when add is true; otherwise rewrites the row with taskID. Both paths
            // give the generator the same field list.
            try
            { 

                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();

                SQLQueryGenerator qry = new SQLQueryGenerator("Tasks");
                qry.AddField("ProjectID", projID);
                qry.AddField("ProjectName", projName);
                qry.AddField("TaskName", taskName);
                qry.AddField("TaskDesc", notes);
                qry.AddField("DueOn", dueOn);
                // A fixed date long past, so Date(AlertedOn) never equals today and the task is
                // not shown under RemindersDue until an alert sets AlertedOn.
                qry.AddField("AlertedOn", "2000-01-01");
                // Enum names are stored as text: ReminderType.Weekly becomes 'Weekly', and
                // ReminderType.No becomes 'No', the value the reminder queries test against.
                qry.AddField("Type", Enum.GetName(typeof(TaskType), taskType));
                qry.AddField("RemType", Enum.GetName(typeof(ReminderType), remType));
                qry.AddField("ReminderWMDay", reminderWMDay);
                qry.AddField("ReminderTimeHHMM", remTimeHHMM);
                qry.AddField("RepeatInterval", interValMinutes);
                qry.AddField("RepeatMonth", month);
                qry.AddField("Priority", priority);
                // An early reminder also calls UpdateField on Priority with 1, after the caller's
                // priority was added just above.
                if (earlyRem)
                {
                    qry.AddField("EarlyRem", "YES");
                    qry.UpdateField("Priority", 1);
                }
                else
                {
                    qry.AddField("EarlyRem", "NO");
                }
                

                //For the add scenario "TodaysTask" will be updated as today as default -- either trigger add or manual add
                //For trigger add or manulally not adding it will be loaded as today, you can change that later
                if (todays)
                {
                    // yyyy-MM-dd is a form SQLite's Date() can parse, which getTasksList needs to
                    // match Date(TodaysTask) against today. ToDaysTask and TodaysTask name the
                    // same column, because SQLite column names ignore case.
                    string today = DateTime.Now.ToString("yyyy-MM-dd");
                    qry.AddField("ToDaysTask", today);
                }else if(!String.IsNullOrEmpty(dueOn))
                {
                    // Without the todays flag the due date is used, and it must also be in a form
                    // Date() understands for the Todays and PreviousDays views to see the task.
                    // With neither flag nor due date, the field is left out.
                    qry.AddField("ToDaysTask", dueOn);
                }
               

                if (add)
                {
                    new SQLiteCommand(qry.GenInsertQuery(), m_dbConnection).ExecuteNonQuery();
                }
                else
                {
                    // A non-numeric taskID becomes 0, so the update then targets TaskID 0.
                    int taskIDC = 0;
                    int.TryParse(taskID, out taskIDC);
                    qry.UpdateCondition("TaskID", SQLQueryGenerator.Condition.equals, taskIDC);
                    new SQLiteCommand(qry.GenUpdateQuery(), m_dbConnection).ExecuteNonQuery();
                }

                m_dbConnection.Close();
                // Raised on both paths, so the task views reload after an add or an edit.
                CommonDataArea.reLoadTask = true;

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false;
            }

        }


        public bool InsertTask(TaskData task, int dirtyFlag)
        {
            // Inserts a task received from elsewhere, keyed by TaskGUID. It returns false without
            // writing when that GUID is already stored, so repeated calls with the same task add
            // it once.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source=" + dbPath))
                {
                    m_dbConnection.Open();

                    SQLiteCommand selectCommand = new SQLiteCommand("SELECT * FROM tasks WHERE TaskGUID=@taskGUID", m_dbConnection);
                    selectCommand.Parameters.AddWithValue("@taskGUID", task.TaskGUID);
                    SQLiteDataReader reader = selectCommand.ExecuteReader();
                    if (reader.Read())
                    {
                        // Task with same TaskGUID already exists, skip insertion
                        m_dbConnection.Close();
                        return false;
                    }
                    reader.Close();

                    // TaskID is written from the incoming task rather than assigned by SQLite,
                    // unlike InsertSecret and InsertDocument, which leave their key out.
                    SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO tasks (TaskID,TaskName, TaskDesc, Type, DueOn, ProjectID, ProjectName, Status, RemType, " +
                        "ReminderTimeHHMM, ReminderWMDay, RepeatInterval, RepeatMonth, AlertedOn, ToDaysTask, UserClosed, EarlyRem, Snooze, " +
                        "SnoozedON, Priority, TriggeredTimeStamp, TodayOrder, TodayDue, TaskGUID, DirtyFlag, UploadedTime) " +
                        "VALUES (@TaskID, @TaskName, @TaskDesc, @Type, @DueOn, @ProjectID, @ProjectName, @Status, @RemType, @ReminderTimeHHMM, " +
                        "@ReminderWMDay, @RepeatInterval, @RepeatMonth, @AlertedOn, @ToDaysTask, @UserClosed, @EarlyRem, @Snooze, @SnoozedON, " +
                        "@Priority, @TriggeredTimeStamp, @TodayOrder, @TodayDue, @TaskGUID, @DirtyFlag, @UploadedTime)"
                        , m_dbConnection);
                    insertCommand.Parameters.AddWithValue("@TaskID", task.TaskID);
                    insertCommand.Parameters.AddWithValue("@TaskName", task.TaskName);
                    insertCommand.Parameters.AddWithValue("@TaskDesc", task.TaskDesc);
                    insertCommand.Parameters.AddWithValue("@Type", task.Type);
                    insertCommand.Parameters.AddWithValue("@DueOn", task.DueOn);
                    insertCommand.Parameters.AddWithValue("@ProjectID", task.ProjectID);
                    insertCommand.Parameters.AddWithValue("@ProjectName", task.ProjectName);
                    insertCommand.Parameters.AddWithValue("@Status", task.Status);
                    insertCommand.Parameters.AddWithValue("@RemType", task.RemType);
                    insertCommand.Parameters.AddWithValue("@ReminderTimeHHMM", task.ReminderTimeHHMM);
                    insertCommand.Parameters.AddWithValue("@ReminderWMDay", task.ReminderWMDay);
                    insertCommand.Parameters.AddWithValue("@RepeatInterval", task.RepeatInterval);
                    insertCommand.Parameters.AddWithValue("@RepeatMonth", task.RepeatMonth);
                    insertCommand.Parameters.AddWithValue("@AlertedOn", task.AlertedOn);
                    insertCommand.Parameters.AddWithValue("@ToDaysTask", task.ToDaysTask);
                    insertCommand.Parameters.AddWithValue("@UserClosed", task.UserClosed);
                    insertCommand.Parameters.AddWithValue("@EarlyRem", task.EarlyRem);
                    insertCommand.Parameters.AddWithValue("@Snooze", task.Snooze);
                    insertCommand.Parameters.AddWithValue("@SnoozedON", task.SnoozedON);
                    insertCommand.Parameters.AddWithValue("@Priority", task.Priority);
                    insertCommand.Parameters.AddWithValue("@TriggeredTimeStamp", task.TriggeredTimeStamp);
                    insertCommand.Parameters.AddWithValue("@TodayOrder", task.TodayOrder);
                    insertCommand.Parameters.AddWithValue("@TodayDue", task.TodayDue);
                    insertCommand.Parameters.AddWithValue("@TaskGUID", task.TaskGUID);
                    // DirtyFlag comes from the argument, not from the task object, so the caller
                    // sets the sync state of the new row.
                    insertCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                    insertCommand.Parameters.AddWithValue("@UploadedTime", task.UploadedTime);
                    insertCommand.ExecuteNonQuery();

                    m_dbConnection.Close();
                    return true; // Task inserted successfully
                }
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false; // Exception occurred during task insertion
            }
        }

        public bool UpdateTask(TaskData task, int dirtyFlag)
        {
            // Overwrites every synced column of the task whose TaskGUID matches. TaskID and
            // TaskGUID themselves are not changed.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if task with same TaskGUID exists
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM tasks WHERE TaskGUID = @taskGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@taskGUID", task.TaskGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        // With no row for the GUID, false is returned before any write; a missing
                        // task is not created here, since InsertTask does that.
                        if (existingRows == 0)
                        {
                            // Task with same TaskGUID does not exist, skip update
                            return false;
                        }
                    }

                    // Continue with the update, if task with same TaskGUID exists
                    using (SQLiteCommand updateCommand = new SQLiteCommand(
                        "UPDATE tasks SET TaskName=@TaskName, TaskDesc=@TaskDesc, Type=@Type, DueOn=@DueOn, ProjectID=@ProjectID, ProjectName=@ProjectName, " +
                        "Status=@Status, RemType=@RemType, ReminderTimeHHMM=@ReminderTimeHHMM, ReminderWMDay=@ReminderWMDay, RepeatInterval=@RepeatInterval, " +
                        "RepeatMonth=@RepeatMonth, AlertedOn=@AlertedOn, ToDaysTask=@ToDaysTask, UserClosed=@UserClosed, EarlyRem=@EarlyRem, Snooze=@Snooze, " +
                        "SnoozedON=@SnoozedON, Priority=@Priority, TriggeredTimeStamp=@TriggeredTimeStamp, TodayOrder=@TodayOrder, TodayDue=@TodayDue, " +
                        "DirtyFlag=@DirtyFlag, UploadedTime=@UploadedTime WHERE TaskGUID=@TaskGUID", m_dbConnection))
                    {
                        updateCommand.Parameters.AddWithValue("@TaskName", task.TaskName);
                        updateCommand.Parameters.AddWithValue("@TaskDesc", task.TaskDesc);
                        updateCommand.Parameters.AddWithValue("@Type", task.Type);
                        updateCommand.Parameters.AddWithValue("@DueOn", task.DueOn);
                        updateCommand.Parameters.AddWithValue("@ProjectID", task.ProjectID);
                        updateCommand.Parameters.AddWithValue("@ProjectName", task.ProjectName);
                        updateCommand.Parameters.AddWithValue("@Status", task.Status);
                        updateCommand.Parameters.AddWithValue("@RemType", task.RemType);
                        updateCommand.Parameters.AddWithValue("@ReminderTimeHHMM", task.ReminderTimeHHMM);
                        updateCommand.Parameters.AddWithValue("@ReminderWMDay", task.ReminderWMDay);
                        updateCommand.Parameters.AddWithValue("@RepeatInterval", task.RepeatInterval);
                        updateCommand.Parameters.AddWithValue("@RepeatMonth", task.RepeatMonth);
                        updateCommand.Parameters.AddWithValue("@AlertedOn", task.AlertedOn);
                        updateCommand.Parameters.AddWithValue("@ToDaysTask", task.ToDaysTask);
                        updateCommand.Parameters.AddWithValue("@UserClosed", task.UserClosed);
                        updateCommand.Parameters.AddWithValue("@EarlyRem", task.EarlyRem);
                        updateCommand.Parameters.AddWithValue("@Snooze", task.Snooze);
                        updateCommand.Parameters.AddWithValue("@SnoozedON", task.SnoozedON);
                        updateCommand.Parameters.AddWithValue("@Priority", task.Priority);
                        updateCommand.Parameters.AddWithValue("@TriggeredTimeStamp", task.TriggeredTimeStamp);
                        updateCommand.Parameters.AddWithValue("@TodayOrder", task.TodayOrder);
                        updateCommand.Parameters.AddWithValue("@TodayDue", task.TodayDue);
                        updateCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                        updateCommand.Parameters.AddWithValue("@UploadedTime", task.UploadedTime);
                        updateCommand.Parameters.AddWithValue("@TaskGUID", task.TaskGUID);
                        updateCommand.ExecuteNonQuery();
                    }

                    m_dbConnection.Close();
                    return true; // Task updated successfully
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through WriteLogGCE, a different log call from the
                // LogWrite.WriteLog used for most errors in this class.
                LogWrite.WriteLogGCE("Error updating task: " + ex.Message);
                return false; // Exception occurred during task update
            }
        }


        /// <summary>
        /// Counts rows with the GUID; any error reads as absent.
        /// </summary>
        public bool IsTaskGUIDPresent(string taskGUID)
        {
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM tasks WHERE TaskGUID = @taskGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@taskGUID", taskGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        return existingRows > 0; // Return true if TaskGUID exists
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed
            }
            return false;
        }

        public void SetTaskUpdateFlag(int taskId, int dirtyFlag, string taskGuid)
        {
            // Marks a task as synced or pending and stores the GUID the remote side uses.
            // UploadedTime is the current UTC time in Unix milliseconds.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // Only numbers are formatted into the SQL text; the GUID goes in as a parameter.
            string updateQuery = string.Format("UPDATE tasks SET DirtyFlag = {0}, UploadedTime = {1}, TaskGUID = @taskGuid WHERE TaskID = {2}", dirtyFlag, UploadedTime, taskId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.Parameters.AddWithValue("@taskGuid", taskGuid);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public void IncrementTaskUploadRetry(int taskID)
        {
           
            // Each failed upload adds one. GetTasksToUpload requires UploadRetry < 3, so after the
            // third increment (0, 1, 2, 3) the task is no longer offered for upload.
            string updateQuery = string.Format("UPDATE tasks SET UploadRetry = UploadRetry + 1 WHERE TaskID = {0}", taskID);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void SetTaskUpdateFlag(int taskId, int dirtyFlag)
        {

            // Same as the overload above, but TaskGUID is left as it is. UpdateTask with a field
            // name calls this with flag 1 to queue the changed task.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            string updateQuery = string.Format("UPDATE tasks SET DirtyFlag = {0}, UploadedTime = {1} WHERE TaskID = {2}", dirtyFlag, UploadedTime, taskId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public DataSet GetTasksToUpload()
        {
            // Only DirtyFlag 1 is picked here, while secrets, projects and documents also pick 2.
            // Rows come in TaskID order.
            string selectQuery = "SELECT TaskID, TaskName, TaskDesc, Type, DueOn, ProjectID, ProjectName, Status, RemType, ReminderTimeHHMM, " +
                                 "ReminderWMDay, RepeatInterval, RepeatMonth, AlertedOn, ToDaysTask, UserClosed, EarlyRem, Snooze, SnoozedON, " +
                                 "Priority, TriggeredTimeStamp, TodayOrder, TodayDue, TaskGUID, DirtyFlag, UploadedTime FROM tasks WHERE DirtyFlag = 1 and UploadRetry<3 " +
                                 " ORDER BY TaskID ASC";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectQuery, m_dbConnection))
                    {
                        // With AddWithKey, the table's primary key information is loaded into the
                        // DataTable as well.
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataSet ds = new DataSet();
                        adapter.Fill(ds, "Tasks");
                        return ds;
                    }
                }
            }
            catch (Exception)
            {
                // Returns null rather than an empty set on error, so callers must check for null.
                return null;
            }
        }

        public bool IsReloadTask()
        {
            // Read-and-clear: only the first caller after a write that raised the flag gets true.
            if(CommonDataArea.reLoadTask)
            {
                CommonDataArea.reLoadTask = false;
                return true;
            }

            return false;
        }



        public bool AddSecret(bool add, string projID, string projName, string secretName, string notes,
           string updatedOn, string applicationURL, string identity, string password, string secretID)
        {
            // Adds a secret, or rewrites one when add is false, through SQLQueryGenerator. The
            // password is written exactly as given.
            try
            {

                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();

                SQLQueryGenerator qry = new SQLQueryGenerator("Secrets");
                qry.AddField("ProjectID", projID);
                qry.AddField("ProjectName", projName);
                qry.AddField("SecretName", secretName);
                qry.AddField("Desc", notes);
                qry.AddField("UpdatedOn", updatedOn);
                qry.AddField("ApplicationURL", applicationURL);
                qry.AddField("Identity", identity);
                qry.AddField("Password", password);
                // Status is set to Active on both paths, and getSecretsList lists only Active
                // secrets, so editing a secret also makes it visible again.
                qry.AddField("Status", "Active");

                if (add)
                {
                    new SQLiteCommand(qry.GenInsertQuery(), m_dbConnection).ExecuteNonQuery();
                }
                else
                {
                    // A non-numeric secretID becomes 0, so the update then targets SecretID 0.
                    int secretIDConv = 0;
                    int.TryParse(secretID, out secretIDConv);
                    qry.UpdateCondition("SecretID", SQLQueryGenerator.Condition.equals, secretIDConv);
                    new SQLiteCommand(qry.GenUpdateQuery(), m_dbConnection).ExecuteNonQuery();
                }

                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsSecretGUIDPresent(string secretGUID)
        {
            // Counts rows with this SecGUID; any error reads as absent.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source=" + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM secrets WHERE SecGUID = @secGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@secGUID", secretGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        return existingRows > 0; // Return true if SecretGUID exists
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed
            }
            return false;
        }

        public bool InsertSecret(SecretData secret, int dirtyFlag)
        {
            // Inserts a secret received from elsewhere unless its SecGUID is already stored.
            // SecretID is left out, so SQLite assigns the local key.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source=" + dbPath))
                {
                    m_dbConnection.Open();

                  
                    SQLiteCommand selectCommand = new SQLiteCommand("SELECT * FROM secrets WHERE SecGUID=@secGUID", m_dbConnection);
                    selectCommand.Parameters.AddWithValue("@secGUID", secret.SecGUID);
                    SQLiteDataReader reader = selectCommand.ExecuteReader();
                    if (reader.Read())
                    {
                        // Secret with same SecGUID already exists, skip insertion
                        m_dbConnection.Close();
                        return false;
                    }
                    reader.Close();

                    SQLiteCommand insertCommand = new SQLiteCommand("INSERT INTO secrets (SecretName, ApplicationURL, Identity, Password, Desc, Status, UpdatedON, ProjectID, ProjectName, FPPass, FPIden, FPKey, SecGUID, DirtyFlag, UploadedTime) " +
                        "VALUES (@SecretName, @ApplicationURL, @Identity, @Password, @Desc, @Status, @UpdatedON, @ProjectID, @ProjectName, @FPPass, @FPIden, @FPKey, @SecGUID, @DirtyFlag, @UploadedTime)", m_dbConnection);
                    insertCommand.Parameters.AddWithValue("@SecretName", secret.SecretName);
                    insertCommand.Parameters.AddWithValue("@ApplicationURL", secret.ApplicationURL);
                    insertCommand.Parameters.AddWithValue("@Identity", secret.Identity);
                    insertCommand.Parameters.AddWithValue("@Password", secret.Password);
                    insertCommand.Parameters.AddWithValue("@Desc", secret.Desc);
                    insertCommand.Parameters.AddWithValue("@Status", secret.Status);
                    insertCommand.Parameters.AddWithValue("@UpdatedON", secret.UpdatedON);
                    insertCommand.Parameters.AddWithValue("@ProjectID", secret.ProjectID);
                    insertCommand.Parameters.AddWithValue("@ProjectName", secret.ProjectName);
                    insertCommand.Parameters.AddWithValue("@FPPass", secret.FPPass);
                    insertCommand.Parameters.AddWithValue("@FPIden", secret.FPIden);
                    insertCommand.Parameters.AddWithValue("@FPKey", secret.FPKey);
                    insertCommand.Parameters.AddWithValue("@SecGUID", secret.SecGUID);
                    // The sync flag comes from the argument, as in InsertTask.
                    insertCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                    insertCommand.Parameters.AddWithValue("@UploadedTime", secret.UploadedTime);
                    insertCommand.ExecuteNonQuery();

                    m_dbConnection.Close();
                    return true; // Indicate successful insertion/update
                }
            }
            catch (Exception)
            {
                return false; // Indicate failure
            }
        }

        public bool UpdateSecret(SecretData secret, int dirtyFlag)
        {
            // Overwrites all synced columns of the secret with the matching SecGUID; returns false
            // when there is none.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if secret with same SecGUID exists
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM secrets WHERE SecGUID = @secGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@secGUID", secret.SecGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        if (existingRows == 0)
                        {
                            // Secret with same SecGUID does not exist, skip update
                            return false;
                        }
                    }

                    // Continue with the update, if secret with same SecGUID exists
                    using (SQLiteCommand updateCommand = new SQLiteCommand(
                        "UPDATE secrets SET SecretName=@SecretName, ApplicationURL=@ApplicationURL, Identity=@Identity, Password=@Password, Desc=@Desc, " +
                        "Status=@Status, UpdatedON=@UpdatedON, ProjectID=@ProjectID, ProjectName=@ProjectName, FPPass=@FPPass, FPIden=@FPIden, " +
                        "FPKey=@FPKey, DirtyFlag=@DirtyFlag, UploadedTime=@UploadedTime WHERE SecGUID=@SecGUID", m_dbConnection))
                    {
                        updateCommand.Parameters.AddWithValue("@SecretName", secret.SecretName);
                        updateCommand.Parameters.AddWithValue("@ApplicationURL", secret.ApplicationURL);
                        updateCommand.Parameters.AddWithValue("@Identity", secret.Identity);
                        updateCommand.Parameters.AddWithValue("@Password", secret.Password);
                        updateCommand.Parameters.AddWithValue("@Desc", secret.Desc);
                        updateCommand.Parameters.AddWithValue("@Status", secret.Status);
                        updateCommand.Parameters.AddWithValue("@UpdatedON", secret.UpdatedON);
                        updateCommand.Parameters.AddWithValue("@ProjectID", secret.ProjectID);
                        updateCommand.Parameters.AddWithValue("@ProjectName", secret.ProjectName);
                        updateCommand.Parameters.AddWithValue("@FPPass", secret.FPPass);
                        updateCommand.Parameters.AddWithValue("@FPIden", secret.FPIden);
                        updateCommand.Parameters.AddWithValue("@FPKey", secret.FPKey);
                        updateCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                        updateCommand.Parameters.AddWithValue("@UploadedTime", secret.UploadedTime);
                        updateCommand.Parameters.AddWithValue("@SecGUID", secret.SecGUID);
                        updateCommand.ExecuteNonQuery();
                    }

                    m_dbConnection.Close();
                    return true; // Secret updated successfully
                }
            }
            catch (Exception ex)
            {
                // Logged through WriteLogGCE, as in UpdateTask.
                LogWrite.WriteLogGCE("Error updating secret: " + ex.Message);
                return false; // Exception occurred during secret update
            }
        }


        public DataSet GetSecretsToUpload()
        {
            // Picks DirtyFlag 1 or 2 with fewer than three upload attempts, oldest SecretID first.
            // Desc and Status are bracketed, which SQLite accepts as identifier quoting.
            string selectQuery = "SELECT SecretID, SecretName, ApplicationURL, Identity, Password, [Desc], [Status], UpdatedON, " +
                                 "ProjectID, ProjectName, FPPass, FPIden, FPKey, SecGUID, DirtyFlag, UploadedTime " +
                                 "FROM secrets WHERE (DirtyFlag = 1 OR DirtyFlag = 2) and UploadRetry < 3 ORDER BY SecretID ASC";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectQuery, m_dbConnection))
                    {
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataSet ds = new DataSet();
                        adapter.Fill(ds, "Secrets");
                        return ds;
                    }
                }
            }
            catch (Exception)
            {
                // Null on error, as with the other upload queries.
                return null;
            }
        }



        public void SetSecretUpdateFlag(int secretId, int dirtyFlag)
        {

            // The current UTC time in Unix milliseconds is stored with the new flag.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            // Only integers are formatted into the statement.
            string updateQuery = string.Format("UPDATE secrets SET DirtyFlag = {0}, UploadedTime = {1} WHERE SecretID = {2}", dirtyFlag, UploadedTime, secretId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public string UpdateSecretGUID(int secretId)
        {
            // A GUID is generated on every call, even when an existing one is returned.
            string SecretGUID = Guid.NewGuid().ToString(); // generate new SecretGUID for incoming secret item
            string selectQuery = string.Format("SELECT SecGUID FROM secrets WHERE SecretID = {0}", secretId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if SecretGUID already exists for the given SecretID
                    using (SQLiteCommand selectCommand = new SQLiteCommand(selectQuery, m_dbConnection))
                    {
                        object result = selectCommand.ExecuteScalar();

                        // An existing GUID is kept only if its text is at least 10 characters
                        // long. A blank or very short value is replaced with a fresh GUID, which
                        // is 36 characters, so once a GUID has been written it is returned
                        // unchanged on later calls.
                        if (result == null || result == DBNull.Value || result.ToString().Length < 10)
                        {
                            // If SecretGUID does not exist, create and update a new one
                            string updateQuery = string.Format("UPDATE secrets SET SecGUID = '{0}' WHERE SecretID = {1}", SecretGUID, secretId);
                            using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, m_dbConnection))
                            {
                                updateCommand.ExecuteNonQuery();
                            }
                            // The caller receives the same value that was just written.
                            return SecretGUID; // Return the newly created SecretGUID
                        }
                        else
                        {
                            return result.ToString(); // Return the existing SecretGUID
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any error returns null, which callers have to treat as having no GUID.
                return null; // Return null in case of an error
            }
        }

        public void SetSecretUpdateFlag(int secretId, int dirtyFlag, string secretGuid)
        {

            // Same as SetSecretUpdateFlag, but the GUID is stored too, bound as a parameter.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            string updateQuery = string.Format("UPDATE secrets SET DirtyFlag = {0}, UploadedTime = {1}, SecGUID = @secretGuid WHERE SecretID = {2}", dirtyFlag, UploadedTime, secretId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.Parameters.AddWithValue("@secretGuid", secretGuid);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public void IncrementSecretUploadRetry(int secretId)
        {
          
            // GetSecretsToUpload requires UploadRetry < 3, so three increments stop further
            // attempts.
            string updateQuery = string.Format("UPDATE secrets SET UploadRetry = UploadRetry + 1 WHERE SecretID = {0}", secretId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        public static bool isReminderOn()
        {
            // Reads the user setting on each call, so a changed setting applies the next time this
            // is asked.
            return Settings.Default.TaskReminder;
        }
        public static bool isBlinkerOn()
        {
            // Read fresh from settings each time, like isReminderOn.
            return Settings.Default.ShowBlinker;
        }

        /*
       * AddTrackMeEntry - Add records to Tabel trackme
       * TrackID
       * PojectID,ProjectName : Project Name is an extra columnm added to makesure, data is still avaialbale when project is deleted
       * applicationName,
       * title,Desc
       * dateTime :The date time when window is focused, time, when window is used for specified seconds
       * seconds
       */
        public bool AddTrackMeEntry(bool add, string projID, string projName, string applicationName, string title, Int32 seconds, string trackID)
        {
            // Adds a time-tracking row, or rewrites the row with trackID. In both cases DateTime
            // is set to now.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                // Stored as yyyy-MM-dd HH:mm:ss, a form SQLite's date() can read; getTrackMeList
                // uses it to filter and report by day.
                string today = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                SQLQueryGenerator qry = new SQLQueryGenerator("trackme");
                qry.AddField("ProjectID", projID);
                qry.AddField("ProjectName", projName);
                qry.AddField("Application", applicationName);
                qry.AddField("WindowTitle", title);
                qry.AddField("DateTime", today);
                qry.AddField("Seconds", seconds);

                if (add)
                {
                    new SQLiteCommand(qry.GenInsertQuery(), m_dbConnection).ExecuteNonQuery();
                }
                else
                {
                    // A non-numeric trackID becomes 0.
                    int trackIDConv = 0;
                    int.TryParse(trackID, out trackIDConv);
                    qry.UpdateCondition("TrackID", SQLQueryGenerator.Condition.equals, trackIDConv);
                     new SQLiteCommand(qry.GenUpdateQuery(), m_dbConnection).ExecuteNonQuery();
                }

                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        public bool AddTaskToday(string taskID)
        {
            return true;
        }

        public bool UpdateTask(string taskID, string field, string value)
        {
            // Sets one column of one task, then queues the task for upload with DirtyFlag 1.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();

                SQLQueryGenerator qry = new SQLQueryGenerator("Tasks");
                // field is passed to the generator as a column name. It must name a real tasks
                // column, or the update throws and false is returned.
                qry.AddField(field, value);
                int taskIDC = 0;
                // A non-numeric taskID becomes 0, here and in the flag call below.
                int.TryParse(taskID, out taskIDC);
                qry.UpdateCondition("TaskID", SQLQueryGenerator.Condition.equals, taskIDC);
              
                new SQLiteCommand(qry.GenUpdateQuery(), m_dbConnection).ExecuteNonQuery();
              

                m_dbConnection.Close();
                // Runs on its own connection after this one is closed. It swallows its own errors,
                // so this method still returns true if only the flag update fails.
                SetTaskUpdateFlag(taskIDC, 1);

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        public string UpdateTaskGUID(string taskId)
        {
            // New GUID for the task, used only when the stored one is missing or shorter than 10
            // characters.
            string TaskGUID = Guid.NewGuid().ToString(); // generate new TaskGUID for incoming task item
            string selectQuery = "SELECT TaskGUID FROM tasks WHERE TaskID = @taskId";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if TaskGUID already exists for the given TaskID
                    using (SQLiteCommand selectCommand = new SQLiteCommand(selectQuery, m_dbConnection))
                    {
                        selectCommand.Parameters.AddWithValue("@taskId", taskId);
                        object result = selectCommand.ExecuteScalar();

                        // This uses the same length test as the secret GUID: a stored TaskGUID
                        // shorter than 10 characters is treated as absent and overwritten.
                        if (result == null || result == DBNull.Value || result.ToString().Length < 10)
                        {
                            // If TaskGUID does not exist, create and update a new one
                            string updateQuery = "UPDATE tasks SET TaskGUID = '" + TaskGUID + "' WHERE TaskID = @taskId";
                            using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, m_dbConnection))
                            {
                                updateCommand.Parameters.AddWithValue("@taskId", taskId);
                                updateCommand.ExecuteNonQuery();
                            }
                            return TaskGUID; // Return the newly created TaskGUID
                        }
                        else
                        {
                            return result.ToString(); // Return the existing TaskGUID
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Null on error, like the other GUID helpers.
                return null; // Return null in case of an error
            }
        }

        /**
   * UpdateUrl v2 - Update records to Tabel urls
   * UrlID
   * PojectID,ProjectName : Project Name is an extra columnm added to makesure, data is still avaialbale when project is deleted
   * UrlName,
   * Url,
   * Notes
   * Category : this will come as v1
   */
        public bool UpdateUrl(string UrlID, string projID, string projName, string urlName, string url,
            string notes, string docCatogory)
        {
            // Rewrites name, address, notes, project and category of one URL. AddedOn and
            // AddedOnInt stay as first written.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("update urls set UrlName =@urlName, Url=@url, Notes=@notes, PojectID= @projID, ProjectName=@projName" +
                    ", Category = @category where UrlID  = @urlID", m_dbConnection);
                command.Parameters.AddWithValue("@urlName", urlName);
                command.Parameters.AddWithValue("@url", url);
                command.Parameters.AddWithValue("@notes", notes);
                command.Parameters.AddWithValue("@projID", projID);
                command.Parameters.AddWithValue("@projName", projName);
                command.Parameters.AddWithValue("@category", docCatogory);
                command.Parameters.AddWithValue("@urlID", UrlID);
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false;
            }

        }


        public bool InsertDocument(DocumentData document, int dirtyFlag)
        {
            // Inserts a document received from elsewhere unless its DocGUID is already stored.
            // DocumentID is left out, so SQLite assigns the local key.
            try
            {
                SQLiteConnection m_dbConnection = new SQLiteConnection("data source=" + dbPath);
                m_dbConnection.Open();


                var selectCommand = new SQLiteCommand("SELECT * FROM documents WHERE DocGUID=@docGUID", m_dbConnection);
                selectCommand.Parameters.AddWithValue("@docGUID", document.DocGUID);
                var reader = selectCommand.ExecuteReader();
                if (reader.Read())
                {
                    // Document with same DocGUID already exists, skip insertion
                    m_dbConnection.Close();
                    return false;
                }
                reader.Close();

                // Insert data into the documents table
                var insertCommand = new SQLiteCommand(
                    "INSERT INTO documents ( PojectID, ProjectName, DocumentName, DocumentURI, Desc, Notes, Version, Category, AddedOn, AddedOnInt, ModifiedDate, Type, Language, DocGUID, DirtyFlag, uploadedTime) " +
                        "VALUES (@PojectID, @ProjectName, @DocumentName, @DocumentURI, @Desc, @Notes, @Version, @Category, @AddedOn, @AddedOnInt, @ModifiedDate, @Type, @Language, @DocGUID, @DirtyFlag, @UploadedTime)", m_dbConnection);
                // The object's ProjectID goes into the column spelled PojectID, as everywhere else
                // in the documents table.
                insertCommand.Parameters.AddWithValue("@PojectID", document.ProjectID);
                insertCommand.Parameters.AddWithValue("@ProjectName", document.ProjectName);
                insertCommand.Parameters.AddWithValue("@DocumentName", document.DocumentName);
                insertCommand.Parameters.AddWithValue("@DocumentURI", document.DocumentURI);
                insertCommand.Parameters.AddWithValue("@Desc", document.Desc);
                insertCommand.Parameters.AddWithValue("@Notes", document.Notes);
                insertCommand.Parameters.AddWithValue("@Version", document.Version);
                insertCommand.Parameters.AddWithValue("@Category", document.Category);
                insertCommand.Parameters.AddWithValue("@AddedOn", document.AddedOn);
                insertCommand.Parameters.AddWithValue("@AddedOnInt", document.AddedOnInt);
                insertCommand.Parameters.AddWithValue("@ModifiedDate", document.ModifiedDate);
                insertCommand.Parameters.AddWithValue("@Type", document.Type);
                insertCommand.Parameters.AddWithValue("@Language", document.Language);
                insertCommand.Parameters.AddWithValue("@DocGUID", document.DocGUID);
                // As for tasks, the sync flag comes from the argument.
                insertCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                insertCommand.Parameters.AddWithValue("@UploadedTime", document.UploadedTime);
                insertCommand.ExecuteNonQuery();

                m_dbConnection.Close();
                return true; // Insertion successful
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false; // Exception occurred during insertion
            }
        }
        /*
   * UpdateCatogory v2 - Update records to Tabel documents
   * DocumentID,
   * PojectID,ProjectName,
   * DocumentName,
   * DocumentURI,
   * Desc,
   * Category
   * AddedOn
   * AddedOnInt
   * will not be changed in edit
   */
        public bool UpdateDocument(string documentID, string field, string value)
        {
            // Sets one column of one document. field is used as a column name, and a non-numeric
            // documentID becomes 0.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();

                SQLQueryGenerator qry = new SQLQueryGenerator("documents");
                qry.AddField(field, value);
                int documentIDC = 0;
                int.TryParse(documentID, out documentIDC);
                qry.UpdateCondition("DocumentID", SQLQueryGenerator.Condition.equals, documentIDC);

                new SQLiteCommand(qry.GenUpdateQuery(), m_dbConnection).ExecuteNonQuery();
               

                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        public bool UpdateDocument(DocumentData document, int dirtyFlag)
        {
            // Overwrites every synced column of the document whose DocGUID matches. DocumentID and
            // DocGUID stay as they are, and false comes back when no row has the GUID.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if document with same DocGUID exists
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM documents WHERE DocGUID = @docGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@docGUID", document.DocGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        if (existingRows == 0)
                        {
                            // Document with same DocGUID does not exist, skip update
                            return false;
                        }
                    }

                    // Continue with the update, if document with same DocGUID exists
                    using (SQLiteCommand updateCommand = new SQLiteCommand(
                        "UPDATE documents SET PojectID=@PojectID, ProjectName=@ProjectName, DocumentName=@DocumentName, " +
                        "DocumentURI=@DocumentURI, Desc=@Desc, Notes=@Notes, Version=@Version, Category=@Category, " +
                        "AddedOn=@AddedOn, AddedOnInt=@AddedOnInt, ModifiedDate=@ModifiedDate, Type=@Type, Language=@Language, " +
                        "DirtyFlag=@DirtyFlag, UploadedTime=@UploadedTime WHERE DocGUID=@DocGUID", m_dbConnection))
                    {
                        updateCommand.Parameters.AddWithValue("@PojectID", document.ProjectID);
                        updateCommand.Parameters.AddWithValue("@ProjectName", document.ProjectName);
                        updateCommand.Parameters.AddWithValue("@DocumentName", document.DocumentName);
                        updateCommand.Parameters.AddWithValue("@DocumentURI", document.DocumentURI);
                        updateCommand.Parameters.AddWithValue("@Desc", document.Desc);
                        updateCommand.Parameters.AddWithValue("@Notes", document.Notes);
                        updateCommand.Parameters.AddWithValue("@Version", document.Version);
                        updateCommand.Parameters.AddWithValue("@Category", document.Category);
                        updateCommand.Parameters.AddWithValue("@AddedOn", document.AddedOn);
                        updateCommand.Parameters.AddWithValue("@AddedOnInt", document.AddedOnInt);
                        updateCommand.Parameters.AddWithValue("@ModifiedDate", document.ModifiedDate);
                        updateCommand.Parameters.AddWithValue("@Type", document.Type);
                        updateCommand.Parameters.AddWithValue("@Language", document.Language);
                        updateCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                        updateCommand.Parameters.AddWithValue("@UploadedTime", document.UploadedTime);
                        updateCommand.Parameters.AddWithValue("@DocGUID", document.DocGUID);
                        updateCommand.ExecuteNonQuery();
                    }

                    m_dbConnection.Close();
                    return true; // Document updated successfully
                }
            }
            catch (Exception ex)
            {
                // Logged through WriteLogGCE, like the other GUID-based updates.
                LogWrite.WriteLogGCE("Error updating document: " + ex.Message);
                return false; // Exception occurred during document update
            }
        }

        public bool UpdateDocument(string documentID, string projID, string projName, string docName, string docPath, string Desc, string docCatogory, int type)
        {
            // Rewrites name, description, project, category and type of one document, found by
            // DocumentID. DocumentURI is left as stored.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();


                // type is an int, so pasting it into the SQL text cannot break the statement; the
                // other values are parameters.
                SQLiteCommand command = new SQLiteCommand("update documents set  DocumentName=@docName, Desc=@desc, PojectID= "
                    + "@projID, ProjectName=@projName, Category = @category, Type = " + type + " where DocumentID = @documentID", m_dbConnection);
                command.Parameters.AddWithValue("@docName", docName);
                command.Parameters.AddWithValue("@desc", Desc);
                command.Parameters.AddWithValue("@projID", projID);
                command.Parameters.AddWithValue("@projName", projName);
                command.Parameters.AddWithValue("@category", docCatogory);
                command.Parameters.AddWithValue("@documentID", documentID);
                command.ExecuteNonQuery();
                

                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                // Any failure returns false without logging.
                return false;
            }

        }
        public bool UpdateTempFile(string documentID, string projID, string projName, string docName, string docPath, 
            string desc, string docCategory, int type)
        {
            // The same kind of rewrite for a temp file, but DocumentURI is also replaced. Notes,
            // which holds the original file name, is not touched, so DeleteTempFile still finds
            // the row.
            try
            {
                using (var connection = new SQLiteConnection("data source = " + dbPath))
                {
                    connection.Open();

                    // Parameterized SQL query to prevent injection and handle special characters safely
                    string query = @"
                UPDATE documents
                SET DocumentName = @docName,
                    [Desc] = @desc,
                    PojectID = @projID,
                    ProjectName = @projName,
                    Category = @docCategory,
                    Type = @type,
                    DocumentURI = @docPath
                WHERE DocumentID = @documentID";

                    using (var command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@docName", docName);
                        command.Parameters.AddWithValue("@desc", desc);
                        command.Parameters.AddWithValue("@projID", projID);
                        command.Parameters.AddWithValue("@projName", projName);
                        command.Parameters.AddWithValue("@docCategory", docCategory);
                        command.Parameters.AddWithValue("@type", type);
                        command.Parameters.AddWithValue("@docPath", docPath);
                        command.Parameters.AddWithValue("@documentID", documentID);

                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Errors go to the console, not to the log file used elsewhere.
                Console.WriteLine("Error updating temp file: " + ex.Message);
                return false;
            }
        }


        public bool UpdateDocumentURI(string documentID, string docURI,SQLiteConnection conn)
        {
            // Sets DocumentURI of one row on a connection opened here; correctDocPath calls this
            // for each path it shortens.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();


                SQLiteCommand command = new SQLiteCommand(
                    "update documents set  DocumentURI=@docURI where DocumentID = @documentID", m_dbConnection);
                command.Parameters.AddWithValue("@docURI", docURI);
                command.Parameters.AddWithValue("@documentID", documentID);
                command.ExecuteNonQuery();

                m_dbConnection.Close();

                return true;
            }
            catch (Exception e)
            {
                // The message is logged, and false returned, for any failure.
                LogWrite.WriteLog(e.Message);
                return false;
            }
        }

        /*
   * UpdateNotes v2 - Update records to Tabel documents
   * DocumentID,
   * Desc -- Only text will be changed
   * rest of the fields will not be changed
   */
        public bool UpdateNote(string documentID, string Desc)
        {
            // Replaces only the note text, then marks the document with DirtyFlag 2, so the notes
            // upload query picks it up again.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();


                SQLiteCommand command = new SQLiteCommand(
                    "update documents set  Desc=@desc where DocumentID = @documentID", m_dbConnection);
                command.Parameters.AddWithValue("@desc", Desc);
                command.Parameters.AddWithValue("@documentID", documentID);
                command.ExecuteNonQuery();


                m_dbConnection.Close();
                // Runs after the text is saved. A documentID that is not a number makes
                // Convert.ToInt32 throw, so false is returned although Desc was already updated.
                SetDocumentUpdateFlag(Convert.ToInt32(documentID), 2);

                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /*
     * UpdateCode Snippes v2 - Update records to Tabel documents
     * DocumentID,
     * Desc -- Only text will be changed
     * rest of the fields will not be changed
     */
        public bool UpdateCode(string documentID, string Desc)
        {
            // Replaces only the snippet text; no dirty flag is set, unlike UpdateNote.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("update documents set  Desc=@desc where DocumentID = @documentID",
                    m_dbConnection);
                command.Parameters.AddWithValue("@desc", Desc);
                command.Parameters.AddWithValue("@documentID", documentID);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        /*
   * DeleteDocument v2 - deletes records from  documents
   * DocumentID,
   */
        public bool DeleteDocument(string documentID)
        {
            // Removes the documents row only; any rows for it in Embeddings or
            // TrackTempFileToDocConv stay in place.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("delete from documents where DocumentID = @documentID", m_dbConnection);
                command.Parameters.AddWithValue("@documentID", documentID);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }



        public bool DeleteTempFile(string documentName)
        {
            // Removes every TempFiles row whose Notes equals documentName, so rows are matched by
            // original file name, exactly and with case counted, since SQLite's = compares text
            // case-sensitively by default.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("delete from documents where Notes = @documentName and Category = 'TempFiles'", m_dbConnection);
                command.Parameters.AddWithValue("@documentName", documentName);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }




        public bool DeleteSecret(string secretID)
        {
            // Removes the secret row outright rather than changing its status.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("delete from secrets where SecretID = @secretID", m_dbConnection);
                command.Parameters.AddWithValue("@secretID", secretID);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }


        /*
       * DeleteUrl v2 - deletes records from  urls
       * UrlID,
       */
        public bool DeleteUrl(string UrlID)
        {
            // Removes one URL row by its id; an id with no row deletes nothing and still returns
            // true.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("delete from urls where UrlID = @urlID", m_dbConnection);
                command.Parameters.AddWithValue("@urlID", UrlID);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /*
     * AddProject v2 - Add records to Tabel projects
     * name
     * Desc,
     * CreationDate : DateTime.Now.ShortDate
     * StartDate: -- from Kendo Dtae
     * Notes
     * Status - By Default Active
     */

        public bool AddProject(string projName, string Desc, string startDate, int startDateInt)
        {
            // Adds an Active project. CreationDate is the culture-formatted short date, and
            // getProjectsList sorts on that text, not on a date value.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                string query = "insert into projects (ProjectName, Desc, CreationDate, StartDate, Status) values(";
                query = query + "@projName, @desc, @creationDate, @startDate, 'Active')";
                SQLiteCommand command = new SQLiteCommand(query, m_dbConnection);
                command.Parameters.AddWithValue("@projName", projName);
                command.Parameters.AddWithValue("@desc", Desc);
                command.Parameters.AddWithValue("@creationDate", DateTime.Now.ToShortDateString());
                command.Parameters.AddWithValue("@startDate", startDate);
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        public bool InsertProject(ProjectData project, int dirtyFlag)
        {
            // Adds a project received from elsewhere unless a row already has the same PojectID.
            // The insert leaves PojectID out, so the new row gets its key from SQLite.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source=" + dbPath))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM projects WHERE PojectID = @PojectID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@PojectID", project.PojectID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        if (existingRows > 0)
                        {
                            // Project with same PojectID already exists, skip insertion
                            return false;
                        }
                    }

                    // Insert data into the projects table
                    using (SQLiteCommand insertCommand = new SQLiteCommand(
                        "INSERT INTO projects (ProjectName, Desc, Notes, CreationDateInt, CreationDate, StartDate, StartDateInt, Status, ProjGUID, DirtyFlag, UploadedTime) " +
                        "VALUES (@ProjectName, @Desc, @Notes, @CreationDateInt, @CreationDate, @StartDate, @StartDateInt, @Status, @ProjGUID, @DirtyFlag, @UploadedTime)", m_dbConnection))
                    {
                        insertCommand.Parameters.AddWithValue("@ProjectName", project.ProjectName);
                        insertCommand.Parameters.AddWithValue("@Desc", project.Desc);
                        insertCommand.Parameters.AddWithValue("@Notes", project.Notes);
                        insertCommand.Parameters.AddWithValue("@CreationDateInt", project.CreationDateInt);
                        insertCommand.Parameters.AddWithValue("@CreationDate", project.CreationDate);
                        insertCommand.Parameters.AddWithValue("@StartDate", project.StartDate);
                        insertCommand.Parameters.AddWithValue("@StartDateInt", project.StartDateInt);
                        insertCommand.Parameters.AddWithValue("@Status", project.Status);
                        insertCommand.Parameters.AddWithValue("@ProjGUID", project.ProjGUID);
                        // The sync flag comes from the argument, as for tasks and secrets.
                        insertCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                        insertCommand.Parameters.AddWithValue("@UploadedTime", project.UploadedTime);
                        insertCommand.ExecuteNonQuery();
                    }
                }
                return true; // Insertion successful
            }
            catch (Exception)
            {
                return false;
            }
        }


        public bool UpdateProject(ProjectData project, int dirtyFlag)
        {
            // Overwrites all synced columns of the project whose PojectID matches, ProjGUID
            // included; returns false when there is none.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if project with same PojectID exists
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM projects WHERE PojectID = @PojectID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@PojectID", project.PojectID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        if (existingRows == 0)
                        {
                            // Project with same PojectID does not exist, skip update
                            return false;
                        }
                    }

                    // Continue with the update, if project with same PojectID exists
                    using (SQLiteCommand updateCommand = new SQLiteCommand(
                        "UPDATE projects SET ProjectName=@ProjectName, Desc=@Desc, Notes=@Notes, CreationDateInt=@CreationDateInt, CreationDate=@CreationDate, StartDate=@StartDate, StartDateInt=@StartDateInt, Status=@Status, ProjGUID=@ProjGUID, DirtyFlag=@DirtyFlag, UploadedTime=@UploadedTime WHERE PojectID=@PojectID", m_dbConnection))
                    {
                        updateCommand.Parameters.AddWithValue("@ProjectName", project.ProjectName);
                        updateCommand.Parameters.AddWithValue("@Desc", project.Desc);
                        updateCommand.Parameters.AddWithValue("@Notes", project.Notes);
                        updateCommand.Parameters.AddWithValue("@CreationDateInt", project.CreationDateInt);
                        updateCommand.Parameters.AddWithValue("@CreationDate", project.CreationDate);
                        updateCommand.Parameters.AddWithValue("@StartDate", project.StartDate);
                        updateCommand.Parameters.AddWithValue("@StartDateInt", project.StartDateInt);
                        updateCommand.Parameters.AddWithValue("@Status", project.Status);
                        updateCommand.Parameters.AddWithValue("@ProjGUID", project.ProjGUID);
                        updateCommand.Parameters.AddWithValue("@DirtyFlag", dirtyFlag);
                        updateCommand.Parameters.AddWithValue("@UploadedTime", project.UploadedTime);
                        updateCommand.Parameters.AddWithValue("@PojectID", project.PojectID);
                        updateCommand.ExecuteNonQuery();
                    }
                }
                return true; // Project updated successfully
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error updating project: " + ex.Message);
                return false; // Exception occurred during project update
            }
        }

        public bool IsProjectGUIDPresent(string projGUID)
        {
            // True only when some project has this ProjGUID; errors read as absent.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM projects WHERE ProjGUID = @projGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@projGUID", projGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        if (existingRows > 0)
                        {
                            // ProjGUID is present in the database
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed
            }
            return false; // Return false if ProjGUID is not present
        }



        /*
   * UpdateProject v2 - Update records to Tabel projects
   * PojectID
   * name
   * Desc,
   * CreationDate : DateTime.Now.ShortDate
   * StartDate: -- from Kendo Dtae
   * Notes
   * Status -
   */
        public bool UpdateProject(string projID, string projName, string Desc, string status)
        {
            // Changes only name, description and status. No dirty flag is set, so this edit is not
            // queued for upload by itself.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();

                // Parameterized SQL query to prevent injection and handle special characters safely
                string query = @"
                UPDATE projects
                SET ProjectName = @projName,
                    Desc = @Desc,
                    Status = @status
                WHERE PojectID = @projID";

                using (var command = new SQLiteCommand(query, m_dbConnection))
                {
                    command.Parameters.AddWithValue("@projName", projName);
                    command.Parameters.AddWithValue("@Desc", Desc);
                    command.Parameters.AddWithValue("@status", status);
                    command.Parameters.AddWithValue("@projID", projID);

                    command.ExecuteNonQuery();
                }

                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public DataSet GetProjectsToUpload()
        {
            // Picks DirtyFlag 1 or 2 with no UploadRetry limit, unlike tasks, secrets and
            // documents, so IncrementProjectUploadRetry does not stop a project from being offered
            // again.
            string selectQuery = "SELECT PojectID, ProjectName, Desc, Notes, CreationDateInt, CreationDate, StartDate, StartDateInt, " +
                                 "Status, ProjGUID, DirtyFlag, UploadedTime FROM projects WHERE DirtyFlag = 1 OR DirtyFlag = 2 ORDER BY PojectID ASC";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectQuery, m_dbConnection))
                    {
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataSet ds = new DataSet();
                        adapter.Fill(ds, "Projects");
                        return ds;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void SetProjectUpdateFlag(int projectId, int dirtyFlag)
        {

            // The current UTC time in Unix milliseconds is stored with the new flag.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            string updateQuery = string.Format("UPDATE projects SET DirtyFlag = {0}, UploadedTime = {1} WHERE PojectID = {2}", dirtyFlag, UploadedTime, projectId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }
        public string UpdateProjectGUID(int projectId)
        {
            // Same rule as the task and secret GUIDs: a stored value of at least 10 characters is
            // kept; otherwise this one is written back and returned.
            string projGUID = Guid.NewGuid().ToString(); // Generate new ProjGUID for incoming project item
            string selectQuery = string.Format("SELECT ProjGUID FROM projects WHERE PojectID = {0}", projectId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if ProjGUID already exists for the given PojectID
                    using (SQLiteCommand selectCommand = new SQLiteCommand(selectQuery, m_dbConnection))
                    {
                        object result = selectCommand.ExecuteScalar();
                        if (result == null || result == DBNull.Value || result.ToString().Length < 10)
                        {
                            // If ProjGUID does not exist, create and update a new one
                            string updateQuery = string.Format("UPDATE projects SET ProjGUID = '{0}' WHERE PojectID = {1}", projGUID, projectId);
                            using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, m_dbConnection))
                            {
                                updateCommand.ExecuteNonQuery();
                            }
                            return projGUID; // Return the newly created ProjGUID
                        }
                        else
                        {
                            return result.ToString(); // Return the existing ProjGUID
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null; // Return null in case of an error
            }
        }

        public void SetProjectUpdateFlag(int projectID, int dirtyFlag, string projectGUID)
        {
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            // Stores flag, Unix-millisecond time and project GUID in one statement.
            string updateQuery = string.Format("UPDATE projects SET DirtyFlag = {0}, UploadedTime = {1}, ProjGUID = @projectGUID WHERE PojectID = {2}", dirtyFlag, UploadedTime, projectID);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.Parameters.AddWithValue("@projectGUID", projectGUID);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public void IncrementProjectUploadRetry(int projectID)
        {
           
            // Increments the counter only; GetProjectsToUpload does not read it.
            string updateQuery = string.Format("UPDATE projects SET UploadRetry = UploadRetry + 1 WHERE PojectID = {0}", projectID);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {

            }
        }


        /*
      * AddCategory v2 - Add records to Tabel category
      * name
      */
        public bool AddCategory(string catogory)
        {
            // Adds one category. When the table has DbUpdate's UNIQUE constraint, a repeated name
            // throws and the dialog below is shown.
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteCommand command = new SQLiteCommand("insert into documentsCatogory (CatogoryName) values(@catogory)", m_dbConnection);
                command.Parameters.AddWithValue("@catogory", catogory);
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to add, may be already existing");
                return false;
            }


        }

        public DataSet getProjectsList2(string query, bool active)
        {


            try
            {
                // Builds the WHERE part from two optional pieces. Example: active true and query
                // api give where Status = 'Active' and (ProjectName like '%api%' or Desc like
                // '%api%').
                string queryPart = "";
                string whereQueryPart = "select PojectID, ProjectName, Desc, Notes, StartDate, Status from projects";
                // Newest first, by the CreationDate text.
                string orderByPart = " order by CreationDate DESC";
                if (active)
                {
                    queryPart = " where Status = 'Active'";
                }
                if (!string.IsNullOrEmpty(query))
                {
                    // Doubling single quotes keeps user text inside the SQL string literal, so
                    // it's becomes it''s.
                    string safeQuery = query.Replace("'", "''");
                    queryPart += (queryPart == "" ? " where " : " and ") +
                                 "(ProjectName like '%" + safeQuery + "%' or Desc like '%" + safeQuery + "%')";
                }

                whereQueryPart += queryPart + orderByPart;
                SQLiteConnection m_dbConnection;
                DataSet ds;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
                ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                ds = new DataSet();
                ad.Fill(ds, "Projects");
                return ds;
            }
            catch (Exception e)
            {
                LogWrite.WriteLog(e.Message);
                // Errors are logged and null is returned, so callers must check for null.
                return null;
            }


        }

        public DataSet getProjectsList(string query, bool active)
        {

            try
            {
                string whereQueryPart = "";
                string actualQuery= "select PojectID, ProjectName, Desc, Notes, StartDate, Status from projects";
                // Active projects come first (CASE gives them 0, others 1), then each group is
                // ordered by CreationDate text, descending.
                string orderByPart = " order by CASE WHEN Status = 'Active' THEN 0 ELSE 1 END, CreationDate DESC";
                if (active)
                {
                    whereQueryPart = " where Status = 'Active'";
                }
                if (!string.IsNullOrEmpty(query))
                {
                   // Quotes are doubled, as in getProjectsList2.
                   string safeQuery = query.Replace("'", "''");
                   whereQueryPart += (whereQueryPart == "" ? " where " : " and ") +
                                 "(ProjectName like '%" + safeQuery + "%' or Desc like '%" + safeQuery + "%')";
                }

                actualQuery = actualQuery + whereQueryPart + orderByPart;
                SQLiteConnection m_dbConnection;
                DataSet ds;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteDataAdapter ad = new SQLiteDataAdapter(actualQuery, m_dbConnection);
                ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                ds = new DataSet();
                ad.Fill(ds, "Projects");
                return ds;
            }
            catch (Exception e)
            {
                // Errors are logged and null is returned.
                LogWrite.WriteLog(e.Message);
                return null;
            }


        }


        public DataSet getCatogoryList(string query)
        {

            // Returns every category row.
            string whereQueryPart = "select * from documentsCatogory ";
            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataSet ds = new DataSet();
            ad.Fill(ds, "Catogory");
            return ds;
        }



        private string generateQueryPart(string[] parts, string field)
        {
            string queryPart = "";
            foreach (string splPart in parts)
            {
                if (splPart.Length > 0)
                {
                    if (queryPart.Length > 0)
                    {
                        queryPart = queryPart + " and ";
                    }
                    queryPart = queryPart + field + " like '%" + splPart.Replace("'", "''") + "%'";
                }
            }
            queryPart = "( " + queryPart + " )";

            return queryPart;
        }

        // to handle queries like "term1+term2"
        // paranthesis will be implemnted  Name like a+ Name like b  (in querystring seperated by '+') or on all fields of search@@param
        // "(Name LIKE '%a%' OR Add LIKE '%a%') AND (Name LIKE '%b%' OR Add LIKE '%b%')"
        // Inputs to handle types of queries(Name Like a+ Name Like b +)  (Name Like a + Add Like a + ) (Name Like b + Add Like b +) "
        // if query contains .  'a.b' then it query becomes (Name LIKE '%a.b%')
        private string generateQueryPart(string queryString, string[] fields)
        {
            // Splits the search text on '+'. For each field, all terms must match (AND); across
            // fields, any one field may match (OR). Example: log+error on DocumentName and Desc
            // gives ( ( DocumentName like '%log%' and DocumentName like '%error%' ) or ( Desc like
            // '%log%' and Desc like '%error%' ) ).
            string[] parts = queryString.Split('+');    // searchs like 'a b' 'a b'  ' a'
            string query = "";
            foreach (string field in fields)
            {
                if (query.Length > 0)
                {
                    query = query + " or ";
                }
                string queryPart = "";
                // Empty pieces, as from a leading, trailing or doubled '+', are skipped.
                foreach (string splPart in parts) // parts contain search items of each feild to be opertaed by 'and'
                {
                    if (splPart.Length > 0)
                    {
                        if (queryPart.Length > 0)
                        {
                            queryPart = queryPart + " and ";
                        }
                        // Single quotes are doubled, so a term cannot end the SQL literal.
                        queryPart = queryPart + field + " like '%" + splPart.Replace("'", "''") + "%'";
                    }
                }
                query = query + "( " + queryPart + " )";
            }
            // Split always returns at least one element, so the outer parentheses are always
            // added.
            if (parts.Length > 0)
                query = " ( " + query + " ) ";

            return query;
        }

        public DataSet getDocumentsToEmbed()
        {
          
            // Documents, Minutes and MinutesWithAudio rows (types 0, 8 and 9) whose AddToLLM is
            // exactly 1, leaving out notes and temp files.
            string whereQueryPart = "SELECT DocumentID,DocGUID,PojectID, ProjectName, DocumentName, Category, DocumentURI, Desc, AddedOn, Version, AddToLLM " +
                 "FROM documents WHERE AddToLLM = 1 AND Type IN (0, 8, 9) AND Category NOT IN ('PlainNotes', 'TempFiles')";

            SQLiteConnection m_dbConnection;
           
            DataSet ds;

            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            adapter.Fill(ds, "Documents");
            m_dbConnection.Close();

            return ds;
        }

        public DataSet getDocumentsEligibleForEmbedding()
        {
            // Same types and categories, but every AddToLLM value except 10 and -1, so rows with
            // 0, 1 and 5 all come back. A NULL AddToLLM fails the NOT IN test and is left out.
            string whereQueryPart = @"
            SELECT DocumentID, DocGUID, PojectID, ProjectName, DocumentName, Category, DocumentURI, 
                   [Desc], AddedOn, Version, AddToLLM 
            FROM documents 
            WHERE AddToLLM NOT IN (@LLMStatus_EmbeddingCreated, @LLMStatus_EmbeddingsFailed) 
              AND Type IN (0, 8, 9) 
              AND Category NOT IN ('PlainNotes', 'TempFiles')";

            using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
            {
                m_dbConnection.Open();
                SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
                // The constants are bound as parameters, so the query follows any change to their
                // values.
                adapter.SelectCommand.Parameters.AddWithValue("@LLMStatus_EmbeddingCreated", LLMStatus_EmbeddingCreated);
                adapter.SelectCommand.Parameters.AddWithValue("@LLMStatus_EmbeddingsFailed", LLMStatus_EmbeddingsFailed);
                adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet ds = new DataSet();
                adapter.Fill(ds, "Documents");
                return ds;
            }
        }

        public System.Collections.Generic.List<DataRow> GetEmbeddingsList(string projectId)
        {
            // Empty list when nothing matches, never null.
            System.Collections.Generic.List<DataRow> dataRows = new System.Collections.Generic.List<DataRow>();
            string whereQueryPart = "SELECT DocumentID,DocGUID, ProjectName, DocumentName, Category, DocumentURI," +
                " Desc, AddedOn, Version, AddToLLM FROM documents WHERE AddToLLM = @AddToLLM";

            if (!string.IsNullOrEmpty(projectId))
            {
                // Filters on the PojectID column, spelled as in the table; the parameter is added
                // only when this clause is.
                whereQueryPart += " AND PojectID = @ProjectID";
            }

            using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
            {
                m_dbConnection.Open();
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection))
                {
                    // Only documents whose embeddings have been created (10).
                    adapter.SelectCommand.Parameters.AddWithValue("@AddToLLM", LLMStatus_EmbeddingCreated);
                    if (!string.IsNullOrEmpty(projectId))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@ProjectID", projectId);
                    }
                    adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                    DataSet ds = new DataSet();
                    adapter.Fill(ds, "Documents");

                    // Convert rows to list of DataRows
                    if (ds.Tables["Documents"].Rows.Count > 0)
                    {
                        // AsEnumerable comes from the DataTable extensions; the listed rows still
                        // belong to the filled DataTable.
                        dataRows = ds.Tables["Documents"].AsEnumerable().ToList();
                    }
                }
            }
            return dataRows;
        }

        public System.Collections.Generic.List<DataRow> GetEmbeddingEntries(string projectId)
        {
            System.Collections.Generic.List<DataRow> dataRows = new System.Collections.Generic.List<DataRow>();
            // Returns every chunk, including the Embedding BLOB; without projectId that is the
            // whole table.
            string whereQueryPart = "SELECT FileName, FileFullPath, ProjectName, ProjectID, TextFilePath, Embedding, TextPointer, Date FROM Embeddings";
            if (!string.IsNullOrEmpty(projectId))
            {
                whereQueryPart += " WHERE ProjectID = @ProjectID";
            }

            using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
            {
                m_dbConnection.Open();

                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection))
                {
                    // Use parameterized query instead of string concatenation
                    if (!string.IsNullOrEmpty(projectId))
                    {
                        adapter.SelectCommand.Parameters.AddWithValue("@ProjectID", projectId);
                    }

                    adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                    DataSet ds = new DataSet();
                    adapter.Fill(ds, "Embeddings");

                    // Convert rows to list of DataRows
                    if (ds.Tables["Embeddings"].Rows.Count > 0)
                    {
                        dataRows = ds.Tables["Embeddings"].AsEnumerable().ToList();
                    }
                }
            }
            return dataRows;
        }

        public DataSet getDocumentsList(string projectId, string query)
        {
            // Plain documents only: Type 0 and no category containing PlainNotes, TempFiles or
            // Minutes, newest DocumentID first.
            string whereQueryPart = "select DocumentID,ProjectName, DocumentName,Category,DocumentURI,Desc,AddedOn,Version,AddToLLM" +
                " from documents " +
                " where Category NOT like '%PlainNotes%' and Category NOT like '%TempFiles%' and Category NOT like '%Minutes%' AND TYPE =0 ";
            if (projectId != null && projectId.Length > 0)
            {
                string gencon = " and PojectID = @projectId";
                whereQueryPart = whereQueryPart + gencon;
            }

            if (query != null && query != "")
            {
                string[] fields = { "DocumentName", "Desc" };
                // Search terms are added as one AND clause, built by generateQueryPart over name
                // and description.
                string gencon = " and " + generateQueryPart(query, fields);
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by DocumentID DESC";
            whereQueryPart = whereQueryPart + orderBy;


            SQLiteConnection m_dbConnection;
            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            ad.Fill(ds, "Documents");
            return ds;
        }

        public DataSet GetDocumentsToUpload()
        {
            // Up for upload: plain documents with DirtyFlag 1 or 2 and UploadRetry < 2, so a
            // document gets two attempts (at 0 and 1) before it is no longer offered.
            string whereQueryPart = "SELECT DocumentID, PojectID, ProjectName, DocumentName, DocumentURI, Desc, Notes, Version, Category, AddedOn, AddedOnInt, ModifiedDate, Type, Language, DocGUID, DirtyFlag, uploadedTime " +
                                   "FROM documents " +
                                   "WHERE Category NOT LIKE '%PlainNotes%' AND Category NOT LIKE '%TempFiles%' AND Category NOT LIKE '%Minutes%' AND Type = 0 AND (DirtyFlag = 1 OR DirtyFlag = 2)  AND UploadRetry<2 " +
                                   "ORDER BY DocumentID ASC";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection))
                    {
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataSet ds = new DataSet();
                        adapter.Fill(ds, "Documents");
                        return ds;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public DataSet GetMeetingMinutesToUpload()
        {
            // SQL Query to select MOM/Meeting Minutes to Upload Documents to GDrive
            string whereQueryPart = "SELECT DocumentID, PojectID, ProjectName, DocumentName, DocumentURI, Desc, Notes, Version, Category, AddedOn, AddedOnInt, ModifiedDate, Type, Language, DocGUID, DirtyFlag, uploadedTime " +
                                    "FROM documents " +
                                    "WHERE Category LIKE '%Minutes%' AND  (DirtyFlag = 1 OR DirtyFlag = 2) AND UploadRetry<2 " +
                                    "ORDER BY DocumentID ASC";

            // Minutes of any Type with DirtyFlag 1 or 2 and fewer than two upload attempts.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    // Execute the SQL query and return the result as DataSet
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection))
                    {
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataSet ds = new DataSet();
                        adapter.Fill(ds, "Documents");
                        return ds; // Return the queried data
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }


        public DataSet GetNotesToUpload()
        {
            // SQL Query to select notes that need to be uploaded
            string whereQueryPart = "SELECT DocumentID, PojectID, ProjectName, DocumentName, DocumentURI, Desc, Notes, Version, Category, AddedOn, AddedOnInt, ModifiedDate, Type, Language, DocGUID, DirtyFlag, uploadedTime " +
                                     "FROM documents " +
                                     "WHERE Category LIKE '%PlainNotes%' AND  (DirtyFlag = 1 OR DirtyFlag = 2) AND UploadRetry<5 " +
                                     "ORDER BY DocumentID ASC";

            // Notes get up to five attempts (UploadRetry 0 to 4).
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    // Execute the SQL query and return the result as DataSet
                    using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(whereQueryPart, m_dbConnection))
                    {
                        adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                        DataSet ds = new DataSet();
                        adapter.Fill(ds, "Documents");
                        return ds; // Return the queried data
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        //The upsert function
        public bool UpsertDocument(string docGUID, DocumentData document)
        {
            // Inserts or updates by docGUID inside one transaction. Exceptions are not caught
            // here, and leaving the using block without Commit rolls the transaction back.
            using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source=" + dbPath))
            {
                m_dbConnection.Open();
                using (SQLiteTransaction transaction = m_dbConnection.BeginTransaction())
                {
                    SQLiteCommand command = new SQLiteCommand(m_dbConnection);

                    // Check if the document already exists
                    command.CommandText = "SELECT COUNT(*) FROM documents WHERE DocGUID = @DocGUID";
                    command.Parameters.AddWithValue("@DocGUID", docGUID);
                    // COUNT(*) comes back as a long from this provider, which the direct cast
                    // relies on.
                    long count = (long)command.ExecuteScalar();
                    // The same command is reused, so the lookup's @DocGUID binding is cleared
                    // before the full set is added, which binds @DocGUID again.
                    command.Parameters.Clear();

                    if (count > 0)
                    {
                        // Update the existing document
                        command.CommandText = @"UPDATE documents SET PojectID = @ProjectID, ProjectName = @ProjectName, DocumentName = @DocumentName,
                                        DocumentURI = @DocumentURI, Desc = @Desc, Notes = @Notes, Version = @Version, Category = @Category,
                                        AddedOn = @AddedOn, AddedOnInt = @AddedOnInt, ModifiedDate = @ModifiedDate, Type = @Type,
                                        Language = @Language, DirtyFlag = @DirtyFlag, UploadedTime = @UploadedTime WHERE DocGUID = @DocGUID";
                    }
                    else
                    {
                        // Insert a new document
                        command.CommandText = @"INSERT INTO documents (PojectID, ProjectName, DocumentName, DocumentURI, Desc, Notes, Version,
                                        Category, AddedOn, AddedOnInt, ModifiedDate, Type, Language, DocGUID, DirtyFlag, UploadedTime)
                                        VALUES (@ProjectID, @ProjectName, @DocumentName, @DocumentURI, @Desc, @Notes, @Version, @Category,
                                        @AddedOn, @AddedOnInt, @ModifiedDate, @Type, @Language, @DocGUID, @DirtyFlag, @UploadedTime)";
                    }

                    // Bind parameters to SQL query
                    command.Parameters.AddWithValue("@ProjectID", document.ProjectID);
                    command.Parameters.AddWithValue("@ProjectName", document.ProjectName);
                    command.Parameters.AddWithValue("@DocumentName", document.DocumentName);
                    command.Parameters.AddWithValue("@DocumentURI", document.DocumentURI);
                    command.Parameters.AddWithValue("@Desc", document.Desc);
                    command.Parameters.AddWithValue("@Notes", document.Notes);
                    command.Parameters.AddWithValue("@Version", document.Version);
                    command.Parameters.AddWithValue("@Category", document.Category);
                    command.Parameters.AddWithValue("@AddedOn", document.AddedOn);
                    command.Parameters.AddWithValue("@AddedOnInt", document.AddedOnInt);
                    command.Parameters.AddWithValue("@ModifiedDate", document.ModifiedDate);
                    command.Parameters.AddWithValue("@Type", document.Type);
                    command.Parameters.AddWithValue("@Language", document.Language);
                    command.Parameters.AddWithValue("@DocGUID", docGUID);
                    // Here the sync flag comes from the document itself, unlike InsertDocument and
                    // UpdateDocument.
                    command.Parameters.AddWithValue("@DirtyFlag", document.DirtyFlag);
                    command.Parameters.AddWithValue("@UploadedTime", document.UploadedTime);

                    command.ExecuteNonQuery();
                    // Commit happens only after the single write succeeds.
                    transaction.Commit();

                    return true;
                }
            }
        }

        public void SetDocumentUpdateFlag(int documentId, int dirtyFlag)
        {
            // Sets the sync flag of one document, with the current Unix-millisecond time;
            // UpdateNote uses this with flag 2.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            string updateQuery = string.Format("UPDATE documents SET DirtyFlag = {0}, UploadedTime = {1} WHERE DocumentID = {2}", dirtyFlag, UploadedTime, documentId);
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public void SetDocumentUpdateFlag(int documentId, int dirtyFlag, string docGUID)
        {
            // Also writes the GUID, bound as a parameter.
            long UploadedTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); // Get current time in milliseconds
            string updateQuery = string.Format("UPDATE documents SET DirtyFlag = {0}, UploadedTime = {1}, DocGUID = @docGUID WHERE DocumentID = {2}", dirtyFlag, UploadedTime, documentId);
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.Parameters.AddWithValue("@docGUID", docGUID);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed, maybe log it
            }
        }

        public void IncrementDocumentUploadRetry(int documentId)
        {
            
            // Two increments take a document or minutes row out of its upload query (UploadRetry <
            // 2); a note needs five (UploadRetry < 5).
            string updateQuery = string.Format("UPDATE documents SET UploadRetry = UploadRetry + 1 WHERE DocumentID = {0}", documentId);

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand command = new SQLiteCommand(updateQuery, m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public string UpdateDocGUID(string documentId)
        {
            // Same length rule as the other GUID helpers: a stored DocGUID of 10 or more
            // characters is returned, and anything shorter is replaced with this one.
            string docGUID = Guid.NewGuid().ToString(); // generate new docGUID for incoming item
            string selectQuery = "SELECT DocGUID FROM documents WHERE DocumentID = @documentId";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if docGUID already exists for the given documentId
                    using (SQLiteCommand selectCommand = new SQLiteCommand(selectQuery, m_dbConnection))
                    {
                        selectCommand.Parameters.AddWithValue("@documentId", documentId);
                        object result = selectCommand.ExecuteScalar();

                        if (result == null || result == DBNull.Value || result.ToString().Length < 10)
                        {
                            // If DocGUID does not exist, create and update a new one
                            string updateQuery = "UPDATE documents SET DocGUID = '" + docGUID + "' WHERE DocumentID = @documentId";
                            using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, m_dbConnection))
                            {
                                updateCommand.Parameters.AddWithValue("@documentId", documentId);
                                updateCommand.ExecuteNonQuery();
                            }
                            return docGUID; // Return the newly created DocGUID
                        }
                        else
                        {
                            return result.ToString(); // Return the existing DocGUID
                        }
                    }
                }
            }
            catch (Exception)
            {
                return null; // Return null in case of an error
            }
        }

        public string GetDocGUID(string documentId)
        {
            // Read-only counterpart: returns null for a missing row or for a NULL or blank GUID,
            // and never writes one.
            string selectQuery = "SELECT DocGUID FROM documents WHERE DocumentID = @documentId";

            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Check if docGUID already exists for the given documentId
                    using (SQLiteCommand selectCommand = new SQLiteCommand(selectQuery, m_dbConnection))
                    {
                        selectCommand.Parameters.AddWithValue("@documentId", documentId);
                        object result = selectCommand.ExecuteScalar();

                        if (result == null || result == DBNull.Value || string.IsNullOrEmpty(result.ToString().Trim()))
                        {
                            return null;
                        }
                        else
                        {
                            return result.ToString(); // Return the existing DocGUID
                        }
                    }
                }
            }
            catch (Exception)
            {
          
                return null; // Return null in case of an error
            }
        }


        /*
     * getLastDocumeId v2 - 
     * returns the last inserted documentID
     */
        public string getLastDocumentId()
        {
            try
            {
                // max over an empty table still yields one row holding NULL, whose ToString is
                // empty, so an empty table returns an empty string, the same as an error. The loop
                // returns on its first pass.
                string query = "select max(DocumentID) asID from documents  ";
                SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteDataAdapter ad = new SQLiteDataAdapter(query, m_dbConnection);
                ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet ds = new DataSet();
                ad.Fill(ds, "Documents"); while (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0].ItemArray.GetValue(0).ToString();

                }
                return null;
            }
            catch (Exception)
            {
                return "";
            }
        }



        public bool IsDocumentGUIDPresent(string docGUID)
        {
            // True when some document has this DocGUID; errors read as absent.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();
                    using (SQLiteCommand checkCommand = new SQLiteCommand("SELECT COUNT(*) FROM documents WHERE DocGUID = @docGUID", m_dbConnection))
                    {
                        checkCommand.Parameters.AddWithValue("@docGUID", docGUID);
                        int existingRows = Convert.ToInt32(checkCommand.ExecuteScalar());
                        return existingRows > 0; // Return true if DocGUID exists
                    }
                }
            }
            catch (Exception)
            {
                // Handle the exception as needed
            }
            return false;
        }




        /*
    * getLastTaskID v2 - 
    * returns the last inserted taskID
    */
        public string getLastTaskId()
        {
            try
            {
                // Same as getLastDocumentId, for TaskID.
                string query = "select max(TaskID) asID from Tasks  ";
                SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                SQLiteDataAdapter ad = new SQLiteDataAdapter(query, m_dbConnection);
                ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                DataSet ds = new DataSet();
                ad.Fill(ds, "Tasks");
                while (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0].ItemArray.GetValue(0).ToString();

                }
                return null;
            }
            catch (Exception)
            {
                return "";
            }
        }


        public DataTable getFilesToTranscribe(string docID)
        {
            // Returns the one Minutes row with this id only while its AudioStatus is 1 or 2
            // (ToTranscribe or Transcribing); otherwise the table is empty.
            string whereQueryPart = "SELECT DocumentID, DocumentName, DocumentURI, AudioStatus " +
                                        "FROM documents " +
                                        "WHERE DocumentID= @docID and AudioStatus IN (1, 2) AND Category = 'Minutes'";
            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.SelectCommand.Parameters.AddWithValue("@docID", docID);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable ds = new DataTable();
            ad.Fill(ds);
            m_dbConnection.Close();
            return ds;
        }



        public DataSet getMinutesList(string projectId, string query)
        {
            // Minutes rows of type 0, 8, 9, 10 or 11 with Category exactly Minutes, newest first.
            string whereQueryPart = "select DocumentID,ProjectName, DocumentName,DocumentURI,Desc,AddedOn,AddToLLM,AudioStatus,type " +
                " from documents " +
                " where type IN (0,8,9,10,11) and  Category ='Minutes' ";
            string gencon = "";
            if (projectId != null && projectId.Length > 0)
            {
                gencon = " and  PojectID = @projectId";
                whereQueryPart = whereQueryPart + gencon;
            }

            if (query != null && query != "")
            {
                string[] fields = { "DocumentName", "Desc" };
                gencon = " and " + generateQueryPart(query, fields);
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by DocumentID DESC";
            whereQueryPart = whereQueryPart + orderBy;


            SQLiteConnection m_dbConnection;

            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            ad.Fill(ds, "Documents");
            return ds;
        }


        public DataSet getNotesList(string projectId, string query)
        {
            // Notes rows, matched on Category equal to PlainNotes rather than on the LIKE test
            // other queries use.
            string whereQueryPart = "select DocumentID,ProjectName, DocumentName,Category,DocumentURI,Desc,AddedOn " +
                " from documents where  Category ='PlainNotes' ";
            string gencon = "";
            if (projectId != null && projectId.Length > 0)
            {
                gencon = " and  PojectID = @projectId";
                whereQueryPart = whereQueryPart + gencon;
            }

            if (query != null && query != "")
            {
                string[] fields = { "DocumentName", "Desc" };
                gencon = " and " + generateQueryPart(query, fields);
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by DocumentID DESC";
            whereQueryPart = whereQueryPart + orderBy;


            SQLiteConnection m_dbConnection;

            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            ad.Fill(ds, "Documents");
            return ds;
        }
        // Watchfolder structure
        public DataSet getWatchFolderList()
        {
            // One row per watched folder path.
            string whereQueryPart = "select FolderPath from WatchFolder";

            SQLiteConnection m_dbConnection;
            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            ad.Fill(ds, "FolderList");
            return ds;
        }

        public bool AddWatchFolder(string folderPath)
        {
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                // Adds the path as given; no duplicate check is made here.
                SQLiteCommand command = new SQLiteCommand("insert into WatchFolder (FolderPath) values(@folderPath)", m_dbConnection);
                command.Parameters.AddWithValue("@folderPath", folderPath);
                command.ExecuteNonQuery();
                m_dbConnection.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }


        }

        /*
       * DeleteWatchFolder v2 - deletes records from Watchfolder
       * FolderPath
       */
        public bool DeleteWatchFolder(string folderPath)
        {
            try
            {
                SQLiteConnection m_dbConnection;
                m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();
                // Matched with LIKE, so the path compares without ASCII case and any % or _ in it
                // acts as a wildcard. Every matching row is removed.
                SQLiteCommand command = new SQLiteCommand("delete from WatchFolder where FolderPath like @folderPath", m_dbConnection);
                command.Parameters.AddWithValue("@folderPath", folderPath);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }


        public DataSet getCodeList(string projectId, string query)
        {
            // Code rows are those of type 4 or 5, taken from the enum so they follow its values.
            string whereQueryPart = "select DocumentID,ProjectName, DocumentName,Language,Category,DocumentURI,Desc,AddedOn,type " +
                " from documents " +
                " where ( type = " + (int)DocumentTypes.CodeSnippet + " or type = " + (int)DocumentTypes.CodeFile + " ) ";
            string gencon = "";
            if (projectId != null && projectId.Length > 0)
            {
                gencon = " and  PojectID = @projectId";
                whereQueryPart = whereQueryPart + gencon;
            }

            if (query != null && query != "")
            {
                string[] fields = { "DocumentName", "Desc" };
                gencon = " and " + generateQueryPart(query, fields);
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by DocumentID DESC";
            whereQueryPart = whereQueryPart + orderBy;


            SQLiteConnection m_dbConnection;

            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            ad.Fill(ds, "Documents");
            return ds;
        }

        public DataSet getSecretsList(string query)
        {
            // Active secrets only, searched on name and description with quotes doubled; there is
            // no project filter.
            string whereQueryPart = "select secretID,SecretName,Desc,ApplicationURL,UpdatedON,ProjectName,ProjectID " +
                " from secrets  where Status = 'Active' ";
            string gencon = "";
            if (query != null && query != "")
            {
                string safeQuery = query.Replace("'", "''");
                gencon = " and (SecretName like '%" + safeQuery + "%' or Desc like '%" + safeQuery + "%')";
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by SecretID DESC";
            whereQueryPart = whereQueryPart + orderBy;

            SQLiteConnection m_dbConnection;

            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            ds = new DataSet();
            ad.Fill(ds, "Secrets");
            return ds;
        }
        /**
        * Query criteria
        * sort on TaskID -- New task always added to top
        *
        *
        * Todays -- only available tasks ( All active tasks to be finished today +
        *           All Reminders to be closed today + All tasks and reminders closed today
        *
        * PreviousDay -- Task to be finished on previoud days (15 to be exact)
        * All -- All the tasks -- irrespective of the status
        * Reminder -only reminders
        * Closed -All closed tasks -- and reminders
        */
        public DataSet getTasksList(string projectId, string query, FilterBy filter)
        {
            string whereQueryPart = "select TaskID, TaskName,TaskDesc,Type,ProjectName,DueON,ReminderTimeHHMM,ProjectID,EarlyRem,TodayDue,TodayOrder " +
                " from tasks where ";
            string gencon = "";

            /*
             * Filter is configuration to show differnt views of tasks
             * Todays -- Active tasks are shown by default
             * PreviousDays -- Active tasks from previous days are listed here
             * By default all active tasks are listed
             * Closed show only closed tasks
             * Reminders - All Tasks that has reminder other than no
             * Reminders --- All Tasks that is due today, which is basically a background color change field in the rowspan
             */
            string orderBy = " order by TaskID DESC"; // By default all tasks / based on tasks is located on the grid
            // All lists every active task, whatever its date, newest TaskID first.
            if (filter == FilterBy.All)
            {
                gencon = " Status = 'Active'";
            }
            else if (filter == FilterBy.Todays)
            {
                // Today's view: active tasks whose TodaysTask date is today in local time and that
                // the user has not closed, in the user's TodayOrder.
                gencon = "  Date(TodaysTask) =  date('now','localtime') and Status = 'Active' and UserClosed = 'NO'";
                orderBy = "  order by TodayOrder ASC";
            }
            else if (filter == FilterBy.PreviousDays)
            {
                // Previous days: active tasks whose date is after 15 days ago and not today.
                // Example: with today as day D, this takes D-14 up to D-1 and also any later date.
                // The lower bound uses date('now') without localtime, so it is a UTC date.
                gencon = "  (Date(TodaysTask) >  date('now','-15 day') and Date(TodaysTask)<>date('now','localtime')) and Status = 'Active'";
            }
            else if (filter == FilterBy.Closed)
            {
                // Closed tasks and reminders of any date, newest TaskID first.
                gencon = " Status = 'Closed'";
            }
            else if (filter == FilterBy.Reminders)
            {
                // Reminders: active tasks with any RemType other than 'No'.
                gencon = " Status = 'Active' and RemType <> 'No'";
            }else if(filter == FilterBy.RemindersDue)
            {
                // Reminders that alerted today and are still open, most recently triggered first.
                gencon = " Status = 'Active' and RemType <> 'No' and Date(AlertedOn) = date('now','localtime') and UserClosed = 'NO' ";
                orderBy = " order by TriggeredTimeStamp DESC";
            }

            whereQueryPart = whereQueryPart + gencon;
            if (projectId != null && projectId.Length > 0)
            {
                // Every FilterBy member sets gencon above, so the bare form is reached only for a
                // value outside the enum.
                if (gencon != "")
                {
                    gencon = " and  ProjectID = @projectId";
                }
                else
                {
                    gencon = " ProjectID = @projectId";
                }
                whereQueryPart = whereQueryPart + gencon;
            }

            if (query != null && query != "")
            {
                string[] fields = { "TaskName", "TaskDesc" };
                // Search text is always joined with and, so it relies on a condition being in
                // place before it.
                gencon = " and " + generateQueryPart(query, fields);
                whereQueryPart = whereQueryPart + gencon;
            }
            whereQueryPart = whereQueryPart + orderBy;

            SQLiteConnection m_dbConnection;

            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            // Unlike most list methods, no AddWithKey is set, so the table carries no primary key
            // information.
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);

            ds = new DataSet();
            ad.Fill(ds, "tasks");
            return ds;
        }

        public DataSet getTaskReminders()
        {
            LogWrite.WriteLog("Loading reminders");
            // Rows with any reminder type, or scheduled for today, active ones only, with all
            // columns.
            string queryPart = "select * from tasks where (RemType <> 'No' or Date(TodaysTask) =  date('now','localtime')) and Status = 'Active'";


            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(queryPart, m_dbConnection);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataSet ds = new DataSet();
            ad.Fill(ds, "tasks");
            return ds;
        }
        public void ResetUserClosed()
        {
            LogWrite.WriteLog("Loading reminders");
            string queryPart = "Update Tasks set UserClosed='NO' where RemType <> 'No' and Status = 'Active' and  UserClosed = 'NO'";

            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            new SQLiteCommand(queryPart, m_dbConnection).ExecuteNonQuery();
            m_dbConnection.Close();

        }

        public string GetTaskDescription(string taskID)
        {
            string queryPart = "SELECT TaskDesc FROM tasks WHERE TaskID = @taskID";

            using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
            {
                m_dbConnection.Open();
                using (SQLiteCommand command = new SQLiteCommand(queryPart, m_dbConnection))
                {
                    command.Parameters.AddWithValue("@taskID", taskID);
                    var result = command.ExecuteScalar();
                    // A missing task or a NULL description gives an empty string.
                    return result == null || result == DBNull.Value ? string.Empty : (string)result;
                }
            }
        }



        public DataSet getTasksByID(string taskID)
        {
            string whereQueryPart = "select * from tasks where TaskID = @taskID";

            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.SelectCommand.Parameters.AddWithValue("@taskID", taskID);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataSet ds = new DataSet();
            ad.Fill(ds, "tasks");
            return ds;
        }




        public DataSet getSecretByID(string secretID)
        {
            string whereQueryPart = "select * from secrets where secretID = @secretID";

            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.SelectCommand.Parameters.AddWithValue("@secretID", secretID);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataSet ds = new DataSet();
            ad.Fill(ds, "secrets");
            return ds;
        }

        public DataSet getTempList(string projectId, string query)
        {
            // Temp files, with Notes (the original name) and Type, newest first.
            string whereQueryPart = "select DocumentID,ProjectName, DocumentName,Category,DocumentURI,Desc,AddedOn,Notes,Type " +
                " from documents where Category ='TempFiles' ";
            string gencon = "";
            if (projectId != null && projectId.Length > 0)
            {
                gencon = " and  PojectID = @projectId";
                whereQueryPart = whereQueryPart + gencon;
            }


            if (query != null && query != "")
            {
                string[] fields = { "DocumentName", "Desc" };
                gencon = " and " + generateQueryPart(query, fields);
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by DocumentID DESC";
            whereQueryPart = whereQueryPart + orderBy;

            SQLiteConnection m_dbConnection;
            DataSet ds;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            ds = new DataSet();
            ad.Fill(ds, "Documents");

            return ds;
        }

        public DataSet getURLList(string projectId, string query)
        {
            string whereQueryPart = "select URLID,ProjectName, UrlName,Category,Notes,Url,AddedOn from urls  ";
            string gencon;
            if (projectId != null && projectId.Length > 0)
            {
                // The project filter opens the WHERE, so the search clause below joins with and;
                // without it, the search opens the WHERE itself. Example: no project and query
                // docs give where ( ( UrlName like '%docs%' ) or ( Notes like '%docs%' ) or ( Url
                // like '%docs%' ) ).
                gencon = " where PojectID = @projectId";
                whereQueryPart = whereQueryPart + gencon;
            }

            if (query != null && query != "")
            {
                string[] fields = { "UrlName", "Notes", "Url" };
                gencon = generateQueryPart(query, fields);
                if (projectId != null && projectId.Length > 0)
                    gencon = " and " + gencon;
                else
                    gencon = " where " + gencon;
                whereQueryPart = whereQueryPart + gencon;
            }
            string orderBy = " order by URLID DESC";
            whereQueryPart = whereQueryPart + orderBy;

            SQLiteConnection m_dbConnection;
            m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            if (projectId != null && projectId.Length > 0) ad.SelectCommand.Parameters.AddWithValue("@projectId", projectId);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataSet ds = new DataSet();
            ad.Fill(ds, "URLs");
            return ds;
        }

        public DataSet getTrackMeList(string startDate, string endDate)
        {
            // Sums seconds per window title; totmins uses integer division, so 185 seconds gives
            // 3. Grouping is by WindowTitle only, so Application and date come from one row of
            // each group, as SQLite picks it.
            string whereQueryPart = "select WindowTitle,Application, sum(seconds) totsecs ,(sum(seconds))/60 totmins, date(DateTime) date from trackme ";
            string endPart = " group by WindowTitle order by totsecs DESC";
            string gencon = "";
            // Start date only gives one day; both dates give the inclusive range; with no start
            // date, all rows are summed.
            if (startDate != null && endDate == null)
            {
                gencon = " where date(DateTime) = date(@startDate)";

            }
            if (startDate != null && endDate != null)
            {
                gencon = " where date(DateTime) >= date(@startDate)" + " and" + " date(DateTime) <=  date(@endDate) ";

            }

            whereQueryPart = whereQueryPart + gencon + endPart;


            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();

            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            // @startDate is bound whenever a condition was built, since both conditions use it.
            if (gencon != "") ad.SelectCommand.Parameters.AddWithValue("@startDate", startDate);
            if (endDate != null) ad.SelectCommand.Parameters.AddWithValue("@endDate", endDate);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataSet ds = new DataSet();
            ad.Fill(ds, "TrackMe");
            return ds;
        }


        public void correctDocPath()
        {
            // Rewrites every stored file path to its last folder and file name, so
            // D:\Store\Proj\a.pdf becomes \Proj\a.pdf; the file lookups then put DocFolder in
            // front.
            string whereQueryPart = "select DocumentID,DocumentURI,Category from documents";

            SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
            m_dbConnection.Open();
            SQLiteDataAdapter ad = new SQLiteDataAdapter(whereQueryPart, m_dbConnection);
            ad.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataSet ds = new DataSet();
            ad.Fill(ds, "Documents");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                int docNum = 0;
                int.TryParse(ds.Tables[0].Rows[i]["DocumentID"].ToString(), out docNum);
                string path = ds.Tables[0].Rows[i]["DocumentURI"].ToString();
                // Temp files, URLs and paths shorter than two characters are left alone.
                if (ds.Tables[0].Rows[i]["Category"].ToString().Contains("TempFiles") || path.Contains("http://") || path.Contains("https://") || path.Length < 2) continue;

                // A path already shortened, such as \Proj\a.pdf, has its second backslash at index
                // 0, which findSecondIndex does not inspect. It returns -1, the row is left
                // unchanged, and running this twice has no further effect.
                int idx = findSecondIndex(path);
                if (idx > -1)
                {
                    string newPath = path.Substring(idx);
                    LogWrite.WriteLog(" new ->" + newPath);
                    // Each update opens its own connection, while this one stays open for the
                    // loop.
                    UpdateDocumentURI(docNum.ToString(), newPath, m_dbConnection);
                    LogWrite.WriteLog("Updated");
                }
            }
            m_dbConnection.Close();
        }

        public static bool isURL(string path)
        {
            // Matches the scheme anywhere in the string, not only at the start.
            if (path.Contains("http://") || path.Contains("https://"))
                return true;
            return false;
        }

        private int findSecondIndex(string str)
        {
            // Scans from the end and returns the index of the second backslash found. Example: for
            // a\b\c.txt it returns 1; with fewer than two backslashes after index 0 it returns -1.
            int count = 0;
            for (int i = str.Length - 1; i > 0; i--)
            {
                if (str[i] == '\\')
                {
                    count++;
                }
                if (count == 2)
                {
                    return i;
                }
            }
            return -1;
        }


        public bool SetResetDirtyFlagForAll(int dirtyFlag)
        {
            // Sets the same DirtyFlag on every row of four tables, one statement each with no
            // transaction, so an error part way leaves the earlier tables changed.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath))
                {
                    m_dbConnection.Open();

                    // Update tasks table
                    using (SQLiteCommand command = new SQLiteCommand(String.Format("UPDATE tasks SET DirtyFlag={0}", dirtyFlag), m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }

                    // Update secrets table
                    using (SQLiteCommand command = new SQLiteCommand(String.Format("UPDATE secrets SET DirtyFlag={0}", dirtyFlag), m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }

                    // Update projects table
                    using (SQLiteCommand command = new SQLiteCommand(String.Format("UPDATE projects SET DirtyFlag={0}", dirtyFlag), m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }

                    // Update documents table
                    using (SQLiteCommand command = new SQLiteCommand(String.Format("UPDATE documents SET DirtyFlag={0}", dirtyFlag), m_dbConnection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogWrite.WriteLogGCE("Error setting DirtyFlag for all records: " + ex.Message);
                return false;
            }
        }

        public void DbUpdate()
        {

            // Runs once per user settings: below version 11, the category table is dropped and
            // rebuilt with CatogoryName UNIQUE, which discards any categories added with
            // AddCategory.
            if (Settings.Default.DbVersion < 11)
            {
                SQLiteConnection m_dbConnection = new SQLiteConnection("data source = " + dbPath);
                m_dbConnection.Open();

                new SQLiteCommand("DROP TABLE IF EXISTS  documentsCatogory", m_dbConnection).ExecuteNonQuery();

                new SQLiteCommand(
                    "create table IF NOT EXISTS documentsCatogory (CatgoryID INTEGER PRIMARY KEY ,CatogoryName TEXT UNIQUE)", m_dbConnection).ExecuteNonQuery();

                // Fourteen defaults, without the TempFiles entry that InitTables adds.
                string[] categories = { "General", "Requirements", "Design", "TechDoc", "Minutes", "Plan", "Schedule", "Estimate", "P&L", "TestCases", "IssueList", "Accounts", "HR", "Resumes" };
                foreach (string category in categories)
                {
                    new SQLiteCommand(
                        "insert into documentsCatogory (CatogoryName) values ('" + category + "')", m_dbConnection).ExecuteNonQuery();
                }

                m_dbConnection.Close();
                // The version is saved only after every statement succeeds. An exception
                // propagates to the caller, and the rebuild runs again on the next call.
                Settings.Default.DbVersion = 11;
                Settings.Default.Save();
                
            }

        }

        public  void CheckAndAddDocumentFields()
        {
            // Adds five columns to documents when they are missing; the list queries, sync methods
            // and embedding queries of this class read them.
            try
            {
                using (SQLiteConnection m_dbConnection = new SQLiteConnection("Data Source=" + dbPath))
                {
                    m_dbConnection.Open();

                    using (SQLiteCommand command = new SQLiteCommand("PRAGMA table_info('documents')", m_dbConnection))
                    {
                        System.Collections.Generic.List<string> columnNames = new System.Collections.Generic.List<string>();

                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                columnNames.Add(reader.GetString(1));
                            }
                        }

                        if (!columnNames.Contains("DocGUID"))
                        {
                            using (SQLiteCommand addColumnCommand = new SQLiteCommand("ALTER TABLE documents ADD COLUMN DocGUID TEXT", m_dbConnection))
                            {
                                addColumnCommand.ExecuteNonQuery();
                            }
                        }

                        if (!columnNames.Contains("DirtyFlag"))
                        {
                            // DEFAULT 1 marks every existing document as pending upload once the
                            // column appears.
                            using (SQLiteCommand addColumnCommand = new SQLiteCommand("ALTER TABLE documents ADD COLUMN DirtyFlag INTEGER DEFAULT 1", m_dbConnection))
                            {
                                addColumnCommand.ExecuteNonQuery();
                            }
                        }

                        if (!columnNames.Contains("uploadedTime"))
                        {
                            using (SQLiteCommand addColumnCommand = new SQLiteCommand("ALTER TABLE documents ADD COLUMN uploadedTime TEXT", m_dbConnection))
                            {
                                addColumnCommand.ExecuteNonQuery();
                            }
                        }

                        if (!columnNames.Contains("AddToLLM"))
                        {
                            // Existing rows get 0, which is LLMStatus_NotAdded.
                            using (SQLiteCommand addColumnCommand = new SQLiteCommand("ALTER TABLE documents ADD COLUMN AddToLLM INTEGER DEFAULT 0", m_dbConnection))
                            {
                                addColumnCommand.ExecuteNonQuery();
                            }
                        }

                        if (!columnNames.Contains("AudioStatus"))
                        {
                            // Existing rows get 0, which is AudioStatus.None.
                            using (SQLiteCommand addColumnCommand = new SQLiteCommand("ALTER TABLE documents ADD COLUMN AudioStatus INTEGER DEFAULT 0", m_dbConnection))
                            {
                                addColumnCommand.ExecuteNonQuery();
                            }
                        }

                    }

                    m_dbConnection.Close();
                }
            }
            catch (Exception ex)
            {
                // A failure is logged with the full exception; columns added before it stay added.
                LogWrite.WriteLog("Modifying document table structure failed->"+ ex);
            }
        }

    }
}
