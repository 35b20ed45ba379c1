namespace DevDiaryControls.Utilities
{
    partial class TaskNotes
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
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.checkBoxNextDue = new System.Windows.Forms.CheckBox();
            this.dateTimePickerNextDue = new System.Windows.Forms.DateTimePicker();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Notes";
            this.label1.AutoSize = true;
            //
            // textBoxNotes
            //
            this.textBoxNotes.Location = new System.Drawing.Point(12, 32);
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.Size = new System.Drawing.Size(396, 140);
            this.textBoxNotes.Multiline = true;
            //
            // checkBoxNextDue
            //
            this.checkBoxNextDue.Location = new System.Drawing.Point(12, 185);
            this.checkBoxNextDue.Name = "checkBoxNextDue";
            this.checkBoxNextDue.Text = "Next due date";
            this.checkBoxNextDue.AutoSize = true;
            //
            // dateTimePickerNextDue
            //
            this.dateTimePickerNextDue.Location = new System.Drawing.Point(130, 183);
            this.dateTimePickerNextDue.Name = "dateTimePickerNextDue";
            this.dateTimePickerNextDue.Size = new System.Drawing.Size(200, 20);
            //
            // buttonOK
            //
            this.buttonOK.Location = new System.Drawing.Point(200, 220);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(100, 25);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            //
            // buttonCancel
            //
            this.buttonCancel.Location = new System.Drawing.Point(308, 220);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 25);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            //
            // TaskNotes
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 260);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.checkBoxNextDue);
            this.Controls.Add(this.dateTimePickerNextDue);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Name = "TaskNotes";
            this.Text = "Task notes";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.TaskNotes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.CheckBox checkBoxNextDue;
        private System.Windows.Forms.DateTimePicker dateTimePickerNextDue;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
