/*
 * Drives a meeting-minutes editor. When the grid loads, the project list is filled and audio
 * listening starts. Apply writes a header into the shared FlowDocument mcFlowDoc and fixes
 * timestamped .rtf and .wav paths under the DocFolder Minutes folder. The audio buttons start,
 * pause and resume CommonDataArea.convRecorder and append time markers to the same document. Save
 * writes the document as RTF, and Close also registers the minutes for the chosen project and
 * closes the recording. Save and Close need the paths Apply sets, and isPaused, audioRecorded and
 * minutesAudioFile carry recording state between handlers.
 */
using DevDiaryControls.Common;
using DevDiaryControls.Controllers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
using static DevDiaryControls.CommonController;

namespace DevDiaryControls
{
    /// <summary>
    /// Interaction logic for MeetingMinutesWpf.xaml
    /// </summary>
    public partial class MeetingMinutesWpf : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Name prefix of the generated header paragraphs (DevD0 to DevD4), which Apply uses to
        /// find them again.
        /// </summary>
        private static string devDiaryBlockPrefix = "DevD";
        /// <summary>
        /// Full path of the RTF file, set by Apply and written by Save and Close; it is null until
        /// Apply runs.
        /// </summary>
        private string minutesTempFilePath;
        /// <summary>
        /// File-name part of that path, passed to AddMinutes together with the full path.
        /// </summary>
        private string minutesTempFileName;
        /// <summary>
        /// WAV target for the recorder. Apply sets it, and it is cleared after a recording is
        /// closed so the record buttons build a new timestamped name.
        /// </summary>
        private string minutesAudioFile;
        /// <summary>
        /// The single document shared by the editor, the header builder and the audio markers.
        /// </summary>
        private FlowDocument mcFlowDoc;
        /// <summary>
        /// Set by AddBlocks; tells Apply whether header paragraphs were built before.
        /// </summary>
        bool blocksAdded;
        /// <summary>
        /// Once any recording starts, Close registers the minutes as MinutesWithAudio instead of
        /// Minutes.
        /// </summary>
        bool audioRecorded;
        /// <summary>
        /// True after a manual pause or a silence pause, so the next record click resumes instead
        /// of starting a new file.
        /// </summary>
        bool isPaused;
        /// <summary>
        /// Running count that gives each AudioMarker paragraph a distinct name.
        /// </summary>
        int marker;
        /// <summary>
        /// Lets the silence message show at most once per Record click; each click resets it.
        /// </summary>
        private bool showSilenceMessage = true;


        /// <summary>
        /// The subject starts from the calendar event name kept in CommonDataArea, and the document
        /// exists before richTextBox_Loaded binds it.
        /// </summary>
        public MeetingMinutesWpf()
        {
            InitializeComponent();
            mcFlowDoc = new FlowDocument();
            textSubject.Text = CommonDataArea.calendarEventName;
        }
        /// <summary>
        /// Refills the project combo from DataManager, adding one ComboBoxItem per row that holds
        /// the project name and its ID.
        /// </summary>
        private void RefeshProjectList()
        {
            DataManager dataManager = new DataManager();
            DataSet projectList = dataManager.getProjectsList(null, true);
            comboBoxProjects.Items.Clear();
            if (projectList.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < projectList.Tables[0].Rows.Count; i++)
                {

                    int projectId;
                    // A non-numeric or empty ID leaves projectId at 0 instead of throwing.
                    int.TryParse(projectList.Tables[0].Rows[i]["PojectID"].ToString(), out projectId);
                    Common.ComboBoxItem pItem = new Common.ComboBoxItem(projectList.Tables[0].Rows[i]["ProjectName"].ToString(), projectId);
                    comboBoxProjects.Items.Add(pItem);
                }
            }
            if (CommonDataArea.selectedProject != null)
            {
                this.comboBoxProjects.SelectedItem = CommonDataArea.selectedProject;
            }
        }
        /// <summary>
        /// Replaces every character that Path.GetInvalidFileNameChars reports with an underscore,
        /// then trims the outer spaces. For example, "Q&amp;A: plan.rtf" becomes "Q&amp;A_
        /// plan.rtf" on Windows; the length is unchanged by the replacement.
        /// </summary>
        public static string MakeValidFileName(string input)
        {
            // Get the invalid characters from the system
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();

            // Replace each invalid character with an underscore
            string validFileName = new string(input.Select(c => invalidChars.Contains(c) ? '_' : c).ToArray());

            // Trim any leading or trailing spaces
            return validFileName.Trim();
        }
        /// <summary>
        /// Builds the header, fixes the output paths and unlocks the editor. The button disables
        /// itself at the end, so this runs once per control unless an exception stops it earlier.
        /// </summary>
        private void buttonApply_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When blocks were added before and a MinuteStarter paragraph is found, paragraphs
                // named with the DevD prefix are dropped before AddBlocksNew rebuilds the header;
                // a first Apply goes straight to AddBlocksNew.
                if (blocksAdded == true)
                {
                    Paragraph p = new Paragraph();
                    Paragraph prevP = null;
                    if (CheckMinutesBlockExists())
                    {
                        p = (Paragraph)mcFlowDoc.Blocks.FirstBlock;
                        while (p != null && p.NextBlock != null)
                        {
                            prevP = p;
                            if (p.Name.Contains(devDiaryBlockPrefix))
                            {
                                p = (Paragraph)p.NextBlock;
                                mcFlowDoc.Blocks.Remove(prevP);
                            }
                            p = (Paragraph)p.NextBlock;
                        }
                        AddBlocksNew();
                    }
                }
                else
                {
                    AddBlocksNew();
                }
                // Re-binds the editor to mcFlowDoc after the header edits.
                this.richTextBox.Document = mcFlowDoc;

                // An empty subject becomes General, which also feeds the file name below.
                if (this.textSubject.Text == "")
                {
                    this.textSubject.Text = "General";
                }
                // Date parts are not zero-padded (month 3 gives "3", not "03"), and the tick count
                // makes each name unique per click.
                string fileName = this.textSubject.Text + "-" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + "-" + DateTime.Now.Ticks.ToString();
                // Sanitising runs after the extension is added, so Trim only touches the ends of
                // the whole name and spaces inside it stay.
                minutesTempFileName = MakeValidFileName(fileName + ".rtf") ;
                minutesAudioFile = MakeValidFileName(fileName + ".wav");
                // Both paths sit in DocFolder\Minutes; the audio path replaces the bare WAV name
                // computed above.
                minutesTempFilePath = Properties.Settings.Default.DocFolder + @"\Minutes\" + minutesTempFileName;
                minutesAudioFile = Properties.Settings.Default.DocFolder + @"\Minutes\" + minutesAudioFile;
                // A failure to create the folder is only reported here. A later Save then fails
                // when it opens the file and shows its own message.
                if (!System.IO.Directory.Exists(DevDiaryControls.Properties.Settings.Default.DocFolder + @"\Minutes"))
                {
                    try
                    {
                        System.IO.Directory.CreateDirectory(DevDiaryControls.Properties.Settings.Default.DocFolder + @"\Minutes");
                    }
                    catch (Exception ex)
                    {
                        System.Windows.MessageBox.Show("Failed to create Minutes directory");
                    }
                }
                // The editor, Save, Close and the audio group are enabled only now that the paths
                // exist. Apply is switched off so the header and file names are fixed once.
                this.richTextBox.IsEnabled = true;
                this.buttonClose.IsEnabled = true;
                this.buttonSave1.IsEnabled = true;
                this.richTextBox.CaretPosition = this.richTextBox.CaretPosition.DocumentEnd;
                this.buttonApply.IsEnabled = false;
                this.audGroup.IsEnabled = true;
            }
            catch (Exception ex)
            {
                // Any failure is logged with only its message and reported as a header error.
                Common.LogWrite.WriteLog(ex.Message);
                System.Windows.MessageBox.Show("Error insering header");
            }
        }
        /// <summary>
        /// Appends five bold header paragraphs named DevD0 to DevD4: a centred title from the
        /// subject, the current date, the current time, the attendees from textAttendees, and a
        /// Notes label.
        /// </summary>
        private void AddBlocks()
        {
            blocksAdded = true;
            int firstBlock = 0;
            Paragraph paragraphNew = new Paragraph();
            paragraphNew.Name = devDiaryBlockPrefix + firstBlock.ToString();
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Center;
            paragraphNew.Inlines.Add(new Bold(new Run($"{textSubject.Text} Minutes")));
            mcFlowDoc.Blocks.Add(paragraphNew);
            paragraphNew = new Paragraph();
            firstBlock++;
            paragraphNew.Name = devDiaryBlockPrefix + firstBlock.ToString();
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
            paragraphNew.Inlines.Add(new Bold(new Run($"Date: ")));
            paragraphNew.Inlines.Add(new Bold(new Run($"{DateTime.Now.ToShortDateString()}")));
            mcFlowDoc.Blocks.Add(paragraphNew);
            paragraphNew = new Paragraph();
            firstBlock++;
            paragraphNew.Name = devDiaryBlockPrefix + firstBlock.ToString();
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
            paragraphNew.Inlines.Add(new Bold(new Run($"Time: ")));
            paragraphNew.Inlines.Add(new Bold(new Run($"{DateTime.Now.ToShortTimeString()}")));
            mcFlowDoc.Blocks.Add(paragraphNew);
            paragraphNew = new Paragraph();
            firstBlock++;
            paragraphNew.Name = devDiaryBlockPrefix + firstBlock.ToString();
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
            paragraphNew.Inlines.Add(new Bold(new Run($"Attendees:\r")));
            paragraphNew.Inlines.Add(new Run($"{textAttendees.Text}"));
            mcFlowDoc.Blocks.Add(paragraphNew);
            paragraphNew = new Paragraph();
            firstBlock++;
            paragraphNew.Name = devDiaryBlockPrefix + firstBlock.ToString();
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
            paragraphNew.Inlines.Add(new Bold(new Run($"Notes:\r")));
            mcFlowDoc.Blocks.Add(paragraphNew);
            paragraphNew = new Paragraph();
            firstBlock++;
            // An empty MinuteStarter paragraph is inserted before the first block, above the
            // title; CheckMinutesBlockExists looks for this name.
            paragraphNew.Name = "MinuteStarter";
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
            paragraphNew.Inlines.Add(new Run(""));
            mcFlowDoc.Blocks.InsertBefore(mcFlowDoc.Blocks.FirstBlock, paragraphNew);
        }
        /// <summary>
        /// Walks the sibling blocks of the first block and returns true as soon as one has a name
        /// containing MinuteStarter, so it is true once AddBlocks has run. An empty document
        /// returns false.
        /// </summary>
        private bool CheckMinutesBlockExists()
        {
            Paragraph p = (Paragraph)mcFlowDoc.Blocks.FirstBlock;
            while (p != null && p.SiblingBlocks != null)
            {
                foreach (Paragraph s in p.SiblingBlocks)
                {
                    if (s.Name.Contains("MinuteStarter"))
                    {
                        return true;
                    }
                    p = (Paragraph)p.NextBlock;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds the header through AddBlocks and leaves blocksAdded set.
        /// </summary>
        private void AddBlocksNew()
        {
            AddBlocks();

            if (blocksAdded == false)
            {
                Paragraph paragraphNew = new Paragraph();
                mcFlowDoc.Blocks.Add(paragraphNew);
                paragraphNew = new Paragraph();
                paragraphNew.Name = "MinuteStarter";
                paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
                paragraphNew.Inlines.Add(new Run(""));

                paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
                paragraphNew.Inlines.Add(new Bold(new Run($"Notes:\r")));
                mcFlowDoc.Blocks.Add(paragraphNew);
                paragraphNew = new Paragraph();
                paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
                paragraphNew.Inlines.Add(new Run(""));
                mcFlowDoc.Blocks.Add(paragraphNew);
            }
            blocksAdded = true;
        }
        /// <summary>
        /// Writes the whole editor content as RTF over minutesTempFilePath, after MinutesRefesh
        /// runs; FileMode.Create replaces the previous save.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If minutesTempFilePath is still null, the FileStream constructor throws, the
                // catch below takes it, and the failure message is shown.
                CommonController.MinutesRefesh();
                TextRange textRange = new TextRange(
                    // TextPointer to the start of content in the RichTextBox.
                    richTextBox.Document.ContentStart,
                    // TextPointer to the end of content in the RichTextBox.
                    richTextBox.Document.ContentEnd
                );
                // Open file to save.
                FileStream fStream = new FileStream(minutesTempFilePath, FileMode.Create);
                // Save content of RichTextBox to file.
                textRange.Save(fStream, System.Windows.DataFormats.Rtf);
                fStream.Close();
                System.Windows.MessageBox.Show("Saved ..");
                this.buttonCancel.IsEnabled = false;
            }
            catch (Exception ex)
            {
                Common.LogWrite.WriteLog(ex.Message);
                System.Windows.MessageBox.Show("Failed to save minute");
            }
        }

        /// <summary>
        /// Saves the RTF, registers it with DevDiaryManager for the selected project and returns to
        /// the minutes list, then closes any recording and stops listening.
        /// </summary>
        private void buttonClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                TextRange textRange = new TextRange(
                 // TextPointer to the start of content in the RichTextBox.
                 richTextBox.Document.ContentStart,
                 // TextPointer to the end of content in the RichTextBox.
                 richTextBox.Document.ContentEnd
                );
                // Open file to save.
                FileStream fStream = new FileStream(minutesTempFilePath, FileMode.Create);
                // Save content of RichTextBox to file.
                textRange.Save(fStream, System.Windows.DataFormats.Rtf);
                fStream.Close();
                // The RTF file is already written at this point, even when no project is selected.
                if (this.comboBoxProjects.SelectedItem != null)
                {
                    Common.ComboBoxItem item = (Common.ComboBoxItem)this.comboBoxProjects.SelectedItem;
                    // The document type is the only difference between the two calls:
                    // MinutesWithAudio once any recording was started in this control.
                    if (audioRecorded == true)
                    {
                        DevDiaryManager.AddMinutes((int)item.Value, item.Name, this.textSubject.Text, minutesTempFileName, minutesTempFilePath,
                            this.textAttendees.Text, "", "", "Minutes", false, DataManager.DocumentTypes.MinutesWithAudio);
                    }
                    else
                    {
                        DevDiaryManager.AddMinutes((int)item.Value, item.Name, this.textSubject.Text, minutesTempFileName, minutesTempFilePath,
                            this.textAttendees.Text, "", "", "Minutes", false, DataManager.DocumentTypes.Minutes);
                    }
                    // Switches to the minutes list before the recording is closed below.
                    CommonController.SwitchControl(CommonController.DevDiaryControlTypes.MinutesList, false);

                }
                else
                {
                    // The user stays in the editor, and the recording goes on.
                    System.Windows.MessageBox.Show("Please select a project");
                    return;
                }
                // Clearing minutesAudioFile makes a later recording build a fresh timestamped
                // name.
                if (audioRecorded)
                {
                    if (!CommonDataArea.convRecorder.CloseRecording())
                        System.Windows.MessageBox.Show("Failed to save the recording");
                    minutesAudioFile = null;
                }
                // Stops the listening that Grid_Loaded started.
                CommonDataArea.convRecorder.StopListening();
            }
            catch (Exception ex)
            {
                Common.LogWrite.WriteLog(ex.Message);
                System.Windows.MessageBox.Show("Failed to save and close minute");
            }

        }
        /// <summary>
        /// Leaves without saving the RTF or registering anything.
        /// </summary>
        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            // A recording under way is closed first, so its files are not left open.
            if (audioRecorded)
                CommonDataArea.convRecorder.CloseRecording();
            CommonDataArea.convRecorder.StopListening();
            CommonController.SwitchControl(CommonController.DevDiaryControlTypes.MinutesList, false);
        }
        /// <summary>
        /// Toggles bold on the editor's current selection or caret; the three handlers below do the
        /// same for italics, bullets and numbering.
        /// </summary>
        private void buttonBold_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.EditingCommands.ToggleBold.Execute(null, this.richTextBox);
        }
        private void buttonItalics_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.EditingCommands.ToggleItalic.Execute(null, this.richTextBox);
        }
        private void buttonBullets_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.EditingCommands.ToggleBullets.Execute(null, this.richTextBox);
        }
        private void buttonNumber_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Documents.EditingCommands.ToggleNumbering.Execute(null, this.richTextBox);
        }

        /// <summary>
        /// Runs on load: fills the project list and starts the audio listening that Close and
        /// Cancel stop.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            this.RefeshProjectList();
            CommonDataArea.StartAudioListnening();
        }
        /// <summary>
        /// Binds the shared document, so the header, the markers and the user's edits all land in
        /// mcFlowDoc.
        /// </summary>
        private void richTextBox_Loaded(object sender, RoutedEventArgs e)
        {
            richTextBox.Document = mcFlowDoc;
        }
        /// <summary>
        /// Appends a paragraph with the recording position as minutes:seconds, at the end of the
        /// document rather than at the caret. For example, 125000 gives tt 125 and shows "2:5",
        /// since seconds are not padded; a fresh start passes 0 and shows "0:0".
        /// </summary>
        private void InsertAudioLocMarker(long audLocMills)
        {
            Paragraph paragraphNew = new Paragraph();
            paragraphNew.Name = "AudioMarker_"+marker.ToString();
            marker++;
            var tt = audLocMills / 1000;
            paragraphNew.TextAlignment = System.Windows.TextAlignment.Left;
            paragraphNew.Inlines.Add(new Bold(new Run($"AudioMarker:")));
            paragraphNew.Inlines.Add(new Run($"{tt / 60}:{tt % 60}"));
            mcFlowDoc.Blocks.Add(paragraphNew);
        }

        /// <summary>
        /// Closes the recording and clears minutesAudioFile whether or not a recording was started;
        /// the control stays open.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e)
        {
            if (!CommonDataArea.convRecorder.CloseRecording())
                System.Windows.MessageBox.Show("Failed to save the recording");
            minutesAudioFile = null;
        }

        /// <summary>
        /// Sets the subject from the checked radio button's content plus a trailing space, so
        /// "Daily" gives "Daily Meeting ". Null content yields " Meeting ".
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.RadioButton rb = (System.Windows.Controls.RadioButton) sender;
            this.textSubject.Text = $"{rb.Content?.ToString()} Meeting ";
        }

        private void btnSearch_MouseDown(object sender, RoutedEventArgs e)
        {
            System.Windows.MessageBox.Show("clicked");
        }

        /// <summary>
        /// While paused, this resumes the same recording and uses the returned position for the
        /// marker. Otherwise it starts a new recording into minutesAudioFile with silence
        /// detection, and the marker shows 0:0.
        /// </summary>
        private void AudRecord_Click(object sender, RoutedEventArgs e)
        {
            long audLocMills = 0;
            showSilenceMessage = true; // Reset the flag when user starts recording
            if (isPaused == true)
            {
                // The returned value is what InsertAudioLocMarker divides by 1000.
                audLocMills = CommonDataArea.convRecorder.ResumeRecording();
                AudRecord.IsEnabled = false;
                AudRecWithPrevious.IsEnabled = false;
                AudPause.IsEnabled = true;
                isPaused = false;
            }
            else
            {
                audioRecorded = true;

                // Apply has already set this to a full path, so this fallback name, in the same
                // Minutes folder, is used only after the path has been cleared to null.
                if (minutesAudioFile == null)
                {
                    minutesAudioFile = Properties.Settings.Default.DocFolder + @"\Minutes\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString()
                        + "-" + DateTime.Now.Ticks.ToString() + ".wav";
                }

                // Enable silence detection (1 minute silence)
                CommonDataArea.convRecorder.EnableSilenceDetection(60000, 500);
                // Dispatcher.Invoke runs the body on the control's thread, which the button
                // updates need if the recorder raises the event from another thread.
                CommonDataArea.convRecorder.OnSilenceDetected += () =>
                {
                    // Pause recording on silence
                    this.Dispatcher.Invoke(() =>
                    {
                        CommonDataArea.convRecorder.PauseRecording();
                        AudPause.IsEnabled = false;
                        AudRecord.IsEnabled = true;
                        AudRecWithPrevious.IsEnabled = true;
                        // With isPaused set, the next Record or RecWithPrevious click resumes this
                        // file instead of starting a new one.
                        isPaused = true;

                        if (showSilenceMessage)
                        {
                            // Show message once, then disable further messages
                            showSilenceMessage = false;
                            System.Windows.MessageBox.Show("Silence detected for 1 minute.");
                        }
                    });
                };
                CommonDataArea.convRecorder.StartRecording(minutesAudioFile);
                // Buttons switch to the recording state: both record buttons off, Pause on.
                AudRecord.IsEnabled = false;
                AudRecWithPrevious.IsEnabled = false;
                AudPause.IsEnabled = true;
                isPaused = false;
            }
            InsertAudioLocMarker(audLocMills);
        }

        /// <summary>
        /// Follows the same flow as AudRecord_Click but passes 15 to StartRecording and
        /// ResumeRecording. It sets audioRecorded even when resuming, and it neither sets up
        /// silence detection nor resets the silence message.
        /// </summary>
        private void AudRecWithPrevios_Click(object sender, RoutedEventArgs e)
        {
            audioRecorded = true;
            long audLocMills = 0;
            if (isPaused == true)
            {
                audLocMills = CommonDataArea.convRecorder.ResumeRecording(15);
                AudRecord.IsEnabled = false;
                AudRecWithPrevious.IsEnabled = false;
                AudPause.IsEnabled = true;
                isPaused = false;
            }
            else
            {
                if (minutesAudioFile == null)
                {
                    minutesAudioFile = Properties.Settings.Default.DocFolder + @"\Minutes\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString()
                        + "-" + DateTime.Now.Ticks.ToString() + ".wav";
                }
                CommonDataArea.convRecorder.StartRecording(minutesAudioFile, 15);
                AudRecord.IsEnabled = false;
                AudRecWithPrevious.IsEnabled = false;
                AudPause.IsEnabled = true;
                isPaused = false;
            }
            InsertAudioLocMarker(audLocMills);
        }

        /// <summary>
        /// Pausing enables both record buttons and sets isPaused, so either button resumes the same
        /// file rather than starting a new one.
        /// </summary>
        private void AudPause_Click(object sender, RoutedEventArgs e)
        {
            ((System.Windows.Controls.Button)sender).IsEnabled = false;
            CommonDataArea.convRecorder.PauseRecording();            
            AudRecord.IsEnabled = true;
            AudRecWithPrevious.IsEnabled = true;
            isPaused = true;
        }

    }
}
