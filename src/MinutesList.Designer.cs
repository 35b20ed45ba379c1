namespace DevDiaryControls
{
    partial class MinutesList
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxQuery = new System.Windows.Forms.TextBox();
            this.buttonAddDocument = new System.Windows.Forms.Button();
            this.buttonDeleteDocument = new System.Windows.Forms.Button();
            this.dataGridViewProjects = new System.Windows.Forms.DataGridView();
            this.AV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripDocuments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripPlayAudioOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.transcribeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.addToLLMStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelTrans = new System.Windows.Forms.Label();
            this.progressBarTrans = new System.Windows.Forms.ProgressBar();
            this.buttonTranscribe = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.buttonNewMinutes = new System.Windows.Forms.Button();
            this.buttonGo = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).BeginInit();
            this.contextMenuStripDocuments.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 22);
            this.label1.TabIndex = 1;
            this.label1.Text = "Search";
            // 
            // textBoxQuery
            // 
            this.textBoxQuery.Location = new System.Drawing.Point(75, 50);
            this.textBoxQuery.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxQuery.Name = "textBoxQuery";
            this.textBoxQuery.Size = new System.Drawing.Size(801, 29);
            this.textBoxQuery.TabIndex = 2;
            this.textBoxQuery.TextChanged += new System.EventHandler(this.textBoxQuery_TextChanged);
            // 
            // buttonAddDocument
            // 
            this.buttonAddDocument.Location = new System.Drawing.Point(1046, 49);
            this.buttonAddDocument.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonAddDocument.Name = "buttonAddDocument";
            this.buttonAddDocument.Size = new System.Drawing.Size(101, 30);
            this.buttonAddDocument.TabIndex = 3;
            this.buttonAddDocument.Text = "AddAudio";
            this.buttonAddDocument.UseVisualStyleBackColor = true;
            this.buttonAddDocument.Click += new System.EventHandler(this.buttonAddDocument_Click);
            // 
            // buttonDeleteDocument
            // 
            this.buttonDeleteDocument.Location = new System.Drawing.Point(1174, 49);
            this.buttonDeleteDocument.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonDeleteDocument.Name = "buttonDeleteDocument";
            this.buttonDeleteDocument.Size = new System.Drawing.Size(101, 30);
            this.buttonDeleteDocument.TabIndex = 4;
            this.buttonDeleteDocument.Text = "Delete";
            this.buttonDeleteDocument.UseVisualStyleBackColor = true;
            this.buttonDeleteDocument.Visible = false;
            this.buttonDeleteDocument.Click += new System.EventHandler(this.buttonDeleteDocument_Click);
            // 
            // dataGridViewProjects
            // 
            this.dataGridViewProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.AV});
            this.dataGridViewProjects.ContextMenuStrip = this.contextMenuStripDocuments;
            this.dataGridViewProjects.Location = new System.Drawing.Point(5, 130);
            this.dataGridViewProjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewProjects.MultiSelect = false;
            this.dataGridViewProjects.Name = "dataGridViewProjects";
            this.dataGridViewProjects.RowHeadersWidth = 51;
            this.dataGridViewProjects.RowTemplate.Height = 26;
            this.dataGridViewProjects.Size = new System.Drawing.Size(1415, 554);
            this.dataGridViewProjects.TabIndex = 5;
            this.dataGridViewProjects.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellDoubleClick);
            this.dataGridViewProjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellEnter);
            this.dataGridViewProjects.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_CellMouseClick);
            this.dataGridViewProjects.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_RowHeaderMouseClick);
            // 
            // AV
            // 
            this.AV.HeaderText = "AV";
            this.AV.MinimumWidth = 6;
            this.AV.Name = "AV";
            this.AV.Width = 125;
            // 
            // contextMenuStripDocuments
            // 
            this.contextMenuStripDocuments.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripPlayAudioOnly,
            this.transcribeToolStripMenuItem,
            this.addToLLMStripMenuItem,
            this.cancelToolStripMenuItem,
            this.copyPathToolStripMenuItem,
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem});
            this.contextMenuStripDocuments.Name = "contextMenuStripDocuments";
            this.contextMenuStripDocuments.Size = new System.Drawing.Size(211, 200);
            this.contextMenuStripDocuments.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDocuments_Opening);
            // 
            // toolStripPlayAudioOnly
            // 
            this.toolStripPlayAudioOnly.Name = "toolStripPlayAudioOnly";
            this.toolStripPlayAudioOnly.Size = new System.Drawing.Size(210, 24);
            this.toolStripPlayAudioOnly.Text = "PlayAudio";
            this.toolStripPlayAudioOnly.Click += new System.EventHandler(this.toolStripPlayAudioOnly_Click);
            // 
            // transcribeToolStripMenuItem
            // 
            this.transcribeToolStripMenuItem.Name = "transcribeToolStripMenuItem";
            this.transcribeToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.transcribeToolStripMenuItem.Text = "Transcribe";
            this.transcribeToolStripMenuItem.Click += new System.EventHandler(this.transcribeToolStripMenuItem_Click);
            // 
            // addToLLMStripMenuItem
            // 
            this.addToLLMStripMenuItem.Name = "addToLLMStripMenuItem";
            this.addToLLMStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.addToLLMStripMenuItem.Text = "AddToLLM";
            this.addToLLMStripMenuItem.Click += new System.EventHandler(this.addToLLMStripMenuItem_Click);
            // 
            // cancelToolStripMenuItem
            // 
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.cancelToolStripMenuItem.Text = "Cancel";
            // 
            // copyPathToolStripMenuItem
            // 
            this.copyPathToolStripMenuItem.Name = "copyPathToolStripMenuItem";
            this.copyPathToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.copyPathToolStripMenuItem.Text = "Copy Path";
            this.copyPathToolStripMenuItem.Click += new System.EventHandler(this.copyPathToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelTrans);
            this.groupBox1.Controls.Add(this.progressBarTrans);
            this.groupBox1.Controls.Add(this.buttonTranscribe);
            this.groupBox1.Controls.Add(this.toolStrip1);
            this.groupBox1.Controls.Add(this.buttonNewMinutes);
            this.groupBox1.Controls.Add(this.buttonGo);
            this.groupBox1.Controls.Add(this.buttonClear);
            this.groupBox1.Controls.Add(this.buttonDeleteDocument);
            this.groupBox1.Controls.Add(this.dataGridViewProjects);
            this.groupBox1.Controls.Add(this.buttonAddDocument);
            this.groupBox1.Controls.Add(this.textBoxQuery);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(1427, 714);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MinutesList";
            // 
            // labelTrans
            // 
            this.labelTrans.AutoSize = true;
            this.labelTrans.Location = new System.Drawing.Point(713, 104);
            this.labelTrans.Name = "labelTrans";
            this.labelTrans.Size = new System.Drawing.Size(25, 22);
            this.labelTrans.TabIndex = 12;
            this.labelTrans.Text = "...";
            // 
            // progressBarTrans
            // 
            this.progressBarTrans.Location = new System.Drawing.Point(513, 102);
            this.progressBarTrans.Name = "progressBarTrans";
            this.progressBarTrans.Size = new System.Drawing.Size(194, 23);
            this.progressBarTrans.TabIndex = 11;
            this.progressBarTrans.Visible = false;
            // 
            // buttonTranscribe
            // 
            this.buttonTranscribe.Enabled = false;
            this.buttonTranscribe.Location = new System.Drawing.Point(112, 96);
            this.buttonTranscribe.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonTranscribe.Name = "buttonTranscribe";
            this.buttonTranscribe.Size = new System.Drawing.Size(135, 30);
            this.buttonTranscribe.TabIndex = 10;
            this.buttonTranscribe.Text = "Transcribe";
            this.buttonTranscribe.UseVisualStyleBackColor = true;
            this.buttonTranscribe.Visible = false;
            this.buttonTranscribe.Click += new System.EventHandler(this.buttonTranscribe_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Location = new System.Drawing.Point(3, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1421, 25);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // buttonNewMinutes
            // 
            this.buttonNewMinutes.Location = new System.Drawing.Point(5, 96);
            this.buttonNewMinutes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonNewMinutes.Name = "buttonNewMinutes";
            this.buttonNewMinutes.Size = new System.Drawing.Size(101, 30);
            this.buttonNewMinutes.TabIndex = 8;
            this.buttonNewMinutes.Text = "New ";
            this.buttonNewMinutes.UseVisualStyleBackColor = true;
            this.buttonNewMinutes.Click += new System.EventHandler(this.buttonNewMinutes_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.Location = new System.Drawing.Point(884, 50);
            this.buttonGo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(75, 30);
            this.buttonGo.TabIndex = 7;
            this.buttonGo.Text = "Go";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(965, 50);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 30);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "AV";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 6;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 125;
            // 
            // MinutesList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "MinutesList";
            this.Size = new System.Drawing.Size(1429, 720);
            this.ParentChanged += new System.EventHandler(this.MinutesList_ParentChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MinutesList_Paint);
            this.Enter += new System.EventHandler(this.Documents_Enter);
            this.Validated += new System.EventHandler(this.MinutesList_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).EndInit();
            this.contextMenuStripDocuments.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxQuery;
        private System.Windows.Forms.Button buttonAddDocument;
        private System.Windows.Forms.Button buttonDeleteDocument;
        private System.Windows.Forms.DataGridView dataGridViewProjects;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonGo;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDocuments;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
        private System.Windows.Forms.Button buttonNewMinutes;
        private System.Windows.Forms.ToolStripMenuItem copyPathToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AV;
        private System.Windows.Forms.ToolStripMenuItem toolStripPlayAudioOnly;
        private System.Windows.Forms.ToolStripMenuItem transcribeToolStripMenuItem;
        private System.Windows.Forms.Button buttonTranscribe;
        private System.Windows.Forms.ProgressBar progressBarTrans;
        private System.Windows.Forms.Label labelTrans;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.ToolStripMenuItem addToLLMStripMenuItem;
    }
}
