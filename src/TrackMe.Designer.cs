namespace DevDiaryControls
{
    partial class TrackMe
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
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.buttonShow = new System.Windows.Forms.Button();
            this.checkBoxTracking = new System.Windows.Forms.CheckBox();
            this.dataGridViewTrack = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTrack)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "From";
            this.label1.AutoSize = true;
            //
            // dateTimePickerFrom
            //
            this.dateTimePickerFrom.Location = new System.Drawing.Point(60, 12);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(200, 20);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(280, 15);
            this.label2.Name = "label2";
            this.label2.Text = "To";
            this.label2.AutoSize = true;
            //
            // dateTimePickerTo
            //
            this.dateTimePickerTo.Location = new System.Drawing.Point(310, 12);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(200, 20);
            //
            // buttonShow
            //
            this.buttonShow.Location = new System.Drawing.Point(530, 10);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(100, 25);
            this.buttonShow.Text = "Show";
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            //
            // checkBoxTracking
            //
            this.checkBoxTracking.Location = new System.Drawing.Point(660, 14);
            this.checkBoxTracking.Name = "checkBoxTracking";
            this.checkBoxTracking.Text = "Track me";
            this.checkBoxTracking.AutoSize = true;
            this.checkBoxTracking.CheckedChanged += new System.EventHandler(this.checkBoxTracking_CheckedChanged);
            //
            // dataGridViewTrack
            //
            this.dataGridViewTrack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dataGridViewTrack.Location = new System.Drawing.Point(12, 45);
            this.dataGridViewTrack.Name = "dataGridViewTrack";
            this.dataGridViewTrack.Size = new System.Drawing.Size(1000, 570);
            this.dataGridViewTrack.AllowUserToAddRows = false;
            this.dataGridViewTrack.AllowUserToDeleteRows = false;
            this.dataGridViewTrack.ReadOnly = true;
            this.dataGridViewTrack.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTrack.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            //
            // TrackMe
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.buttonShow);
            this.Controls.Add(this.checkBoxTracking);
            this.Controls.Add(this.dataGridViewTrack);
            this.Name = "TrackMe";
            this.Size = new System.Drawing.Size(1030, 630);
            this.ParentChanged += new System.EventHandler(this.TrackMe_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTrack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Button buttonShow;
        private System.Windows.Forms.CheckBox checkBoxTracking;
        private System.Windows.Forms.DataGridView dataGridViewTrack;
    }
}
