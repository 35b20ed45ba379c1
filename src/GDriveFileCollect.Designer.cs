namespace DevDiaryControls
{
    partial class GDriveFileCollect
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
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
            this.buttonCollect = new System.Windows.Forms.Button();
            this.progressBarCollect = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Collect files changed since";
            this.label1.AutoSize = true;
            //
            // dateTimePickerStart
            //
            this.dateTimePickerStart.Location = new System.Drawing.Point(180, 12);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(200, 20);
            //
            // buttonCollect
            //
            this.buttonCollect.Location = new System.Drawing.Point(400, 10);
            this.buttonCollect.Name = "buttonCollect";
            this.buttonCollect.Size = new System.Drawing.Size(140, 25);
            this.buttonCollect.Text = "Collect";
            this.buttonCollect.Click += new System.EventHandler(this.buttonCollect_Click);
            //
            // progressBarCollect
            //
            this.progressBarCollect.Location = new System.Drawing.Point(12, 50);
            this.progressBarCollect.Name = "progressBarCollect";
            this.progressBarCollect.Size = new System.Drawing.Size(528, 23);
            //
            // labelStatus
            //
            this.labelStatus.Location = new System.Drawing.Point(12, 85);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(528, 40);
            this.labelStatus.Text = "";
            //
            // buttonClose
            //
            this.buttonClose.Location = new System.Drawing.Point(440, 135);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 25);
            this.buttonClose.Text = "Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            //
            // GDriveFileCollect
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerStart);
            this.Controls.Add(this.buttonCollect);
            this.Controls.Add(this.progressBarCollect);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.buttonClose);
            this.Name = "GDriveFileCollect";
            this.Text = "Collect Google Drive files";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart;
        private System.Windows.Forms.Button buttonCollect;
        private System.Windows.Forms.ProgressBar progressBarCollect;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonClose;
    }
}
