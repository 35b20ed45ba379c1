namespace DevDiaryControls
{
    partial class TranscribeForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranscribeForm));
            this.groupBoxTranscript = new System.Windows.Forms.GroupBox();
            this.radioButtonSummary = new System.Windows.Forms.RadioButton();
            this.radioButtonRegular = new System.Windows.Forms.RadioButton();
            this.radioButtonEnhanced = new System.Windows.Forms.RadioButton();
            this.groupBoxInclude = new System.Windows.Forms.GroupBox();
            this.checkBoxTodoList = new System.Windows.Forms.CheckBox();
            this.checkBoxHighlights = new System.Windows.Forms.CheckBox();
            this.buttonStart = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.checkBoxUseExistingTranscript = new System.Windows.Forms.CheckBox();
            this.groupBoxTranscript.SuspendLayout();
            this.groupBoxInclude.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTranscript
            // 
            this.groupBoxTranscript.Controls.Add(this.radioButtonSummary);
            this.groupBoxTranscript.Controls.Add(this.radioButtonRegular);
            this.groupBoxTranscript.Controls.Add(this.radioButtonEnhanced);
            this.groupBoxTranscript.Location = new System.Drawing.Point(12, 38);
            this.groupBoxTranscript.Name = "groupBoxTranscript";
            this.groupBoxTranscript.Size = new System.Drawing.Size(393, 100);
            this.groupBoxTranscript.TabIndex = 1;
            this.groupBoxTranscript.TabStop = false;
            this.groupBoxTranscript.Text = "Document Creation";
            // 
            // radioButtonSummary
            // 
            this.radioButtonSummary.AutoSize = true;
            this.radioButtonSummary.Location = new System.Drawing.Point(274, 40);
            this.radioButtonSummary.Name = "radioButtonSummary";
            this.radioButtonSummary.Size = new System.Drawing.Size(85, 20);
            this.radioButtonSummary.TabIndex = 2;
            this.radioButtonSummary.Text = "Summary";
            this.radioButtonSummary.UseVisualStyleBackColor = true;
            // 
            // radioButtonRegular
            // 
            this.radioButtonRegular.AutoSize = true;
            this.radioButtonRegular.Checked = true;
            this.radioButtonRegular.Location = new System.Drawing.Point(154, 41);
            this.radioButtonRegular.Name = "radioButtonRegular";
            this.radioButtonRegular.Size = new System.Drawing.Size(76, 20);
            this.radioButtonRegular.TabIndex = 1;
            this.radioButtonRegular.TabStop = true;
            this.radioButtonRegular.Text = "Regular";
            this.radioButtonRegular.UseVisualStyleBackColor = true;
            this.radioButtonRegular.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // radioButtonEnhanced
            // 
            this.radioButtonEnhanced.AutoSize = true;
            this.radioButtonEnhanced.Location = new System.Drawing.Point(7, 40);
            this.radioButtonEnhanced.Name = "radioButtonEnhanced";
            this.radioButtonEnhanced.Size = new System.Drawing.Size(89, 20);
            this.radioButtonEnhanced.TabIndex = 0;
            this.radioButtonEnhanced.Text = "Enhanced";
            this.radioButtonEnhanced.UseVisualStyleBackColor = true;
            // 
            // groupBoxInclude
            // 
            this.groupBoxInclude.Controls.Add(this.checkBoxTodoList);
            this.groupBoxInclude.Controls.Add(this.checkBoxHighlights);
            this.groupBoxInclude.Location = new System.Drawing.Point(411, 38);
            this.groupBoxInclude.Name = "groupBoxInclude";
            this.groupBoxInclude.Size = new System.Drawing.Size(393, 100);
            this.groupBoxInclude.TabIndex = 2;
            this.groupBoxInclude.TabStop = false;
            this.groupBoxInclude.Text = "Include";
            // 
            // checkBoxTodoList
            // 
            this.checkBoxTodoList.AutoSize = true;
            this.checkBoxTodoList.Checked = true;
            this.checkBoxTodoList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTodoList.Location = new System.Drawing.Point(217, 41);
            this.checkBoxTodoList.Name = "checkBoxTodoList";
            this.checkBoxTodoList.Size = new System.Drawing.Size(97, 20);
            this.checkBoxTodoList.TabIndex = 1;
            this.checkBoxTodoList.Text = "To Do Lists";
            this.checkBoxTodoList.UseVisualStyleBackColor = true;
            // 
            // checkBoxHighlights
            // 
            this.checkBoxHighlights.AutoSize = true;
            this.checkBoxHighlights.Checked = true;
            this.checkBoxHighlights.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHighlights.Location = new System.Drawing.Point(33, 41);
            this.checkBoxHighlights.Name = "checkBoxHighlights";
            this.checkBoxHighlights.Size = new System.Drawing.Size(88, 20);
            this.checkBoxHighlights.TabIndex = 0;
            this.checkBoxHighlights.Text = "Highlights";
            this.checkBoxHighlights.UseVisualStyleBackColor = true;
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(650, 202);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 3;
            this.buttonStart.Text = "Start";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(13, 173);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(791, 23);
            this.progressBar1.TabIndex = 4;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 145);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(13, 16);
            this.labelStatus.TabIndex = 5;
            this.labelStatus.Text = "..";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(731, 202);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // checkBoxUseExistingTranscript
            // 
            this.checkBoxUseExistingTranscript.AutoSize = true;
            this.checkBoxUseExistingTranscript.Location = new System.Drawing.Point(13, 12);
            this.checkBoxUseExistingTranscript.Name = "checkBoxUseExistingTranscript";
            this.checkBoxUseExistingTranscript.Size = new System.Drawing.Size(193, 20);
            this.checkBoxUseExistingTranscript.TabIndex = 7;
            this.checkBoxUseExistingTranscript.Text = "UseExisting Raw Transcript";
            this.checkBoxUseExistingTranscript.UseVisualStyleBackColor = true;
            this.checkBoxUseExistingTranscript.Visible = false;
            // 
            // TranscribeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(810, 232);
            this.Controls.Add(this.checkBoxUseExistingTranscript);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.groupBoxInclude);
            this.Controls.Add(this.groupBoxTranscript);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TranscribeForm";
            this.Text = "TranscribeForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TranscribeForm_FormClosed);
            this.Load += new System.EventHandler(this.TranscribeForm_Load);
            this.groupBoxTranscript.ResumeLayout(false);
            this.groupBoxTranscript.PerformLayout();
            this.groupBoxInclude.ResumeLayout(false);
            this.groupBoxInclude.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxTranscript;
        private System.Windows.Forms.GroupBox groupBoxInclude;
        private System.Windows.Forms.CheckBox checkBoxTodoList;
        private System.Windows.Forms.CheckBox checkBoxHighlights;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.RadioButton radioButtonSummary;
        private System.Windows.Forms.RadioButton radioButtonRegular;
        private System.Windows.Forms.RadioButton radioButtonEnhanced;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.CheckBox checkBoxUseExistingTranscript;
    }
}
