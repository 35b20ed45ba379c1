namespace DevDiaryControls
{
    partial class MainControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClearProjects = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxProjects = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Title = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonTrackMe = new System.Windows.Forms.Button();
            this.buttonTasks = new System.Windows.Forms.Button();
            this.buttonSecrets = new System.Windows.Forms.Button();
            this.buttonNotes = new System.Windows.Forms.Button();
            this.tempPad = new System.Windows.Forms.Button();
            this.Settings = new System.Windows.Forms.Button();
            this.Minutes = new System.Windows.Forms.Button();
            this.CodeSnipp = new System.Windows.Forms.Button();
            this.URLs = new System.Windows.Forms.Button();
            this.Documents = new System.Windows.Forms.Button();
            this.Projects = new System.Windows.Forms.Button();
            this.panelControlHolder = new System.Windows.Forms.Panel();
            this.advtarea = new System.Windows.Forms.Panel();
            this.labelVersion = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonAskMe = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.advtarea.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AllowDrop = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Controls.Add(this.buttonClearProjects);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBoxProjects);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.Title);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1700, 121);
            this.panel1.TabIndex = 0;
            // 
            // buttonClearProjects
            // 
            this.buttonClearProjects.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.buttonClearProjects.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonClearProjects.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.buttonClearProjects.Location = new System.Drawing.Point(629, 84);
            this.buttonClearProjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonClearProjects.Name = "buttonClearProjects";
            this.buttonClearProjects.Size = new System.Drawing.Size(100, 30);
            this.buttonClearProjects.TabIndex = 5;
            this.buttonClearProjects.Text = "Clear";
            this.buttonClearProjects.UseVisualStyleBackColor = false;
            this.buttonClearProjects.Click += new System.EventHandler(this.buttonClearProjects_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.label1.Location = new System.Drawing.Point(255, 89);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 22);
            this.label1.TabIndex = 4;
            this.label1.Text = "Select Project";
            // 
            // comboBoxProjects
            // 
            this.comboBoxProjects.FormattingEnabled = true;
            this.comboBoxProjects.Location = new System.Drawing.Point(381, 89);
            this.comboBoxProjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.comboBoxProjects.Name = "comboBoxProjects";
            this.comboBoxProjects.Size = new System.Drawing.Size(241, 24);
            this.comboBoxProjects.TabIndex = 3;
            this.comboBoxProjects.SelectedValueChanged += new System.EventHandler(this.comboBoxProjects_SelectedValueChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DevDiaryControls.Properties.Resources.winapplogsized;
            this.pictureBox1.Location = new System.Drawing.Point(7, 11);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(231, 101);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // Title
            // 
            this.Title.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Title.AutoSize = true;
            this.Title.Font = new System.Drawing.Font("Modern No. 20", 16.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Title.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.Title.Location = new System.Drawing.Point(771, 11);
            this.Title.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(105, 30);
            this.Title.TabIndex = 0;
            this.Title.Text = "Projects";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Controls.Add(this.buttonAskMe);
            this.panel2.Controls.Add(this.buttonTrackMe);
            this.panel2.Controls.Add(this.buttonTasks);
            this.panel2.Controls.Add(this.buttonSecrets);
            this.panel2.Controls.Add(this.buttonNotes);
            this.panel2.Controls.Add(this.tempPad);
            this.panel2.Controls.Add(this.Settings);
            this.panel2.Controls.Add(this.Minutes);
            this.panel2.Controls.Add(this.CodeSnipp);
            this.panel2.Controls.Add(this.URLs);
            this.panel2.Controls.Add(this.Documents);
            this.panel2.Controls.Add(this.Projects);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 121);
            this.panel2.Margin = new System.Windows.Forms.Padding(4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(245, 729);
            this.panel2.TabIndex = 1;
            // 
            // buttonTrackMe
            // 
            this.buttonTrackMe.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTrackMe.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTrackMe.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonTrackMe.Location = new System.Drawing.Point(7, 480);
            this.buttonTrackMe.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTrackMe.Name = "buttonTrackMe";
            this.buttonTrackMe.Size = new System.Drawing.Size(231, 44);
            this.buttonTrackMe.TabIndex = 10;
            this.buttonTrackMe.TabStop = false;
            this.buttonTrackMe.Text = "TrackMe";
            this.buttonTrackMe.UseVisualStyleBackColor = false;
            this.buttonTrackMe.Click += new System.EventHandler(this.buttonTrackMe_Click);
            // 
            // buttonTasks
            // 
            this.buttonTasks.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTasks.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonTasks.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonTasks.Location = new System.Drawing.Point(7, 65);
            this.buttonTasks.Margin = new System.Windows.Forms.Padding(4);
            this.buttonTasks.Name = "buttonTasks";
            this.buttonTasks.Size = new System.Drawing.Size(231, 44);
            this.buttonTasks.TabIndex = 9;
            this.buttonTasks.TabStop = false;
            this.buttonTasks.Text = "Tasks";
            this.buttonTasks.UseVisualStyleBackColor = false;
            this.buttonTasks.Click += new System.EventHandler(this.buttonTasks_Click);
            // 
            // buttonSecrets
            // 
            this.buttonSecrets.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSecrets.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonSecrets.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonSecrets.Location = new System.Drawing.Point(7, 428);
            this.buttonSecrets.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSecrets.Name = "buttonSecrets";
            this.buttonSecrets.Size = new System.Drawing.Size(231, 44);
            this.buttonSecrets.TabIndex = 8;
            this.buttonSecrets.TabStop = false;
            this.buttonSecrets.Text = "Secrets";
            this.buttonSecrets.UseVisualStyleBackColor = false;
            this.buttonSecrets.Click += new System.EventHandler(this.buttonSecrets_Click);
            // 
            // buttonNotes
            // 
            this.buttonNotes.BackColor = System.Drawing.SystemColors.Control;
            this.buttonNotes.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNotes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonNotes.Location = new System.Drawing.Point(7, 377);
            this.buttonNotes.Margin = new System.Windows.Forms.Padding(4);
            this.buttonNotes.Name = "buttonNotes";
            this.buttonNotes.Size = new System.Drawing.Size(231, 44);
            this.buttonNotes.TabIndex = 7;
            this.buttonNotes.TabStop = false;
            this.buttonNotes.Text = "Notes";
            this.buttonNotes.UseVisualStyleBackColor = false;
            this.buttonNotes.Click += new System.EventHandler(this.buttonNotes_Click);
            // 
            // tempPad
            // 
            this.tempPad.BackColor = System.Drawing.SystemColors.Control;
            this.tempPad.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tempPad.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tempPad.Location = new System.Drawing.Point(7, 324);
            this.tempPad.Margin = new System.Windows.Forms.Padding(4);
            this.tempPad.Name = "tempPad";
            this.tempPad.Size = new System.Drawing.Size(231, 44);
            this.tempPad.TabIndex = 6;
            this.tempPad.TabStop = false;
            this.tempPad.Text = "File Manager";
            this.tempPad.UseVisualStyleBackColor = false;
            this.tempPad.Click += new System.EventHandler(this.tempPad_Click);
            // 
            // Settings
            // 
            this.Settings.BackColor = System.Drawing.SystemColors.Control;
            this.Settings.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Settings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Settings.Location = new System.Drawing.Point(7, 584);
            this.Settings.Margin = new System.Windows.Forms.Padding(4);
            this.Settings.Name = "Settings";
            this.Settings.Size = new System.Drawing.Size(231, 44);
            this.Settings.TabIndex = 5;
            this.Settings.TabStop = false;
            this.Settings.Text = "Settings";
            this.Settings.UseVisualStyleBackColor = false;
            this.Settings.Click += new System.EventHandler(this.Settings_Click);
            // 
            // Minutes
            // 
            this.Minutes.BackColor = System.Drawing.SystemColors.Control;
            this.Minutes.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Minutes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Minutes.Location = new System.Drawing.Point(7, 272);
            this.Minutes.Margin = new System.Windows.Forms.Padding(4);
            this.Minutes.Name = "Minutes";
            this.Minutes.Size = new System.Drawing.Size(231, 44);
            this.Minutes.TabIndex = 4;
            this.Minutes.TabStop = false;
            this.Minutes.Text = "Minutes";
            this.Minutes.UseVisualStyleBackColor = false;
            this.Minutes.Click += new System.EventHandler(this.Minutes_Click);
            // 
            // CodeSnipp
            // 
            this.CodeSnipp.BackColor = System.Drawing.SystemColors.Control;
            this.CodeSnipp.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CodeSnipp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CodeSnipp.Location = new System.Drawing.Point(7, 222);
            this.CodeSnipp.Margin = new System.Windows.Forms.Padding(4);
            this.CodeSnipp.Name = "CodeSnipp";
            this.CodeSnipp.Size = new System.Drawing.Size(231, 44);
            this.CodeSnipp.TabIndex = 3;
            this.CodeSnipp.TabStop = false;
            this.CodeSnipp.Text = "Code Snippets";
            this.CodeSnipp.UseVisualStyleBackColor = false;
            this.CodeSnipp.Click += new System.EventHandler(this.CodeSnipp_Click);
            // 
            // URLs
            // 
            this.URLs.BackColor = System.Drawing.SystemColors.Control;
            this.URLs.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.URLs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.URLs.Location = new System.Drawing.Point(7, 169);
            this.URLs.Margin = new System.Windows.Forms.Padding(4);
            this.URLs.Name = "URLs";
            this.URLs.Size = new System.Drawing.Size(231, 44);
            this.URLs.TabIndex = 2;
            this.URLs.TabStop = false;
            this.URLs.Text = "URLs";
            this.URLs.UseVisualStyleBackColor = false;
            this.URLs.Click += new System.EventHandler(this.URLs_Click);
            // 
            // Documents
            // 
            this.Documents.BackColor = System.Drawing.SystemColors.Control;
            this.Documents.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Documents.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Documents.Location = new System.Drawing.Point(7, 117);
            this.Documents.Margin = new System.Windows.Forms.Padding(4);
            this.Documents.Name = "Documents";
            this.Documents.Size = new System.Drawing.Size(231, 44);
            this.Documents.TabIndex = 1;
            this.Documents.TabStop = false;
            this.Documents.Text = "Documents";
            this.Documents.UseVisualStyleBackColor = false;
            this.Documents.Click += new System.EventHandler(this.Documents_Click);
            // 
            // Projects
            // 
            this.Projects.BackColor = System.Drawing.SystemColors.Control;
            this.Projects.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Projects.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Projects.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Projects.Location = new System.Drawing.Point(7, 14);
            this.Projects.Margin = new System.Windows.Forms.Padding(4);
            this.Projects.Name = "Projects";
            this.Projects.Size = new System.Drawing.Size(231, 44);
            this.Projects.TabIndex = 0;
            this.Projects.TabStop = false;
            this.Projects.Text = "Projects";
            this.Projects.UseVisualStyleBackColor = false;
            this.Projects.Click += new System.EventHandler(this.Projects_Click);
            // 
            // panelControlHolder
            // 
            this.panelControlHolder.AutoSize = true;
            this.panelControlHolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panelControlHolder.BackColor = System.Drawing.SystemColors.Control;
            this.panelControlHolder.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelControlHolder.Location = new System.Drawing.Point(244, 121);
            this.panelControlHolder.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelControlHolder.Name = "panelControlHolder";
            this.panelControlHolder.Size = new System.Drawing.Size(0, 0);
            this.panelControlHolder.TabIndex = 2;
            // 
            // advtarea
            // 
            this.advtarea.BackColor = System.Drawing.SystemColors.ControlDark;
            this.advtarea.Controls.Add(this.labelVersion);
            this.advtarea.Controls.Add(this.label2);
            this.advtarea.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.advtarea.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.advtarea.Location = new System.Drawing.Point(0, 850);
            this.advtarea.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.advtarea.Name = "advtarea";
            this.advtarea.Size = new System.Drawing.Size(1700, 100);
            this.advtarea.TabIndex = 3;
            // 
            // labelVersion
            // 
            this.labelVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new System.Drawing.Font("Modern No. 20", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(815, 58);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(88, 20);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "Version 1.0";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Modern No. 20", 16.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(739, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 30);
            this.label2.TabIndex = 0;
            this.label2.Text = "DIGITAL BRAIN";
            // 
            // buttonAskMe
            // 
            this.buttonAskMe.BackColor = System.Drawing.SystemColors.Control;
            this.buttonAskMe.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAskMe.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonAskMe.Location = new System.Drawing.Point(7, 532);
            this.buttonAskMe.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAskMe.Name = "buttonAskMe";
            this.buttonAskMe.Size = new System.Drawing.Size(231, 44);
            this.buttonAskMe.TabIndex = 11;
            this.buttonAskMe.TabStop = false;
            this.buttonAskMe.Text = "Ask Me";
            this.buttonAskMe.UseVisualStyleBackColor = false;
            this.buttonAskMe.Click += new System.EventHandler(this.buttonAskMe_Click);
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.advtarea);
            this.Controls.Add(this.panelControlHolder);
            this.Controls.Add(this.panel1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(1700, 950);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.advtarea.ResumeLayout(false);
            this.advtarea.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label Title;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button Settings;
        private System.Windows.Forms.Button Minutes;
        private System.Windows.Forms.Button CodeSnipp;
        private System.Windows.Forms.Button URLs;
        private System.Windows.Forms.Button Documents;
        private System.Windows.Forms.Button Projects;
        private System.Windows.Forms.Panel panelControlHolder;
        private System.Windows.Forms.ComboBox comboBoxProjects;
        private System.Windows.Forms.Button buttonClearProjects;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonSecrets;
        private System.Windows.Forms.Button buttonNotes;
        private System.Windows.Forms.Button tempPad;
        private System.Windows.Forms.Button buttonTasks;
        private System.Windows.Forms.Button buttonTrackMe;
        private System.Windows.Forms.Panel advtarea;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonAskMe;
    }
}
