namespace DevDiaryControls
{
    partial class AddTask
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTaskName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textDocDesc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxReminder = new System.Windows.Forms.GroupBox();
            this.checkBoxEarlyRem = new System.Windows.Forms.CheckBox();
            this.dateTimePickerDaily = new System.Windows.Forms.DateTimePicker();
            this.radioButtonDaily = new System.Windows.Forms.RadioButton();
            this.groupDay = new System.Windows.Forms.GroupBox();
            this.dateTimePickerWeekly = new System.Windows.Forms.DateTimePicker();
            this.checkBoxSun = new System.Windows.Forms.CheckBox();
            this.checkBoxSat = new System.Windows.Forms.CheckBox();
            this.checkBoxFri = new System.Windows.Forms.CheckBox();
            this.checkBoxThu = new System.Windows.Forms.CheckBox();
            this.checkBoxWen = new System.Windows.Forms.CheckBox();
            this.checkBoxTue = new System.Windows.Forms.CheckBox();
            this.checkBoxMon = new System.Windows.Forms.CheckBox();
            this.radioButtonWeekly = new System.Windows.Forms.RadioButton();
            this.radioButtonOnce = new System.Windows.Forms.RadioButton();
            this.dateTimePickerOnce = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDueDate = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.comboProjects = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.checkEnableReminder = new System.Windows.Forms.CheckBox();
            this.checkPriority = new System.Windows.Forms.CheckBox();
            this.groupBoxReminder.SuspendLayout();
            this.groupDay.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "TaskName";
            // 
            // textBoxTaskName
            // 
            this.textBoxTaskName.Location = new System.Drawing.Point(151, 39);
            this.textBoxTaskName.Name = "textBoxTaskName";
            this.textBoxTaskName.Size = new System.Drawing.Size(470, 22);
            this.textBoxTaskName.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(43, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Notes";
            // 
            // textDocDesc
            // 
            this.textDocDesc.Location = new System.Drawing.Point(46, 128);
            this.textDocDesc.Multiline = true;
            this.textDocDesc.Name = "textDocDesc";
            this.textDocDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDocDesc.Size = new System.Drawing.Size(576, 140);
            this.textDocDesc.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(49, 289);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 17);
            this.label2.TabIndex = 12;
            this.label2.Text = "Due On";
            // 
            // groupBoxReminder
            // 
            this.groupBoxReminder.Controls.Add(this.checkPriority);
            this.groupBoxReminder.Controls.Add(this.checkBoxEarlyRem);
            this.groupBoxReminder.Controls.Add(this.dateTimePickerDaily);
            this.groupBoxReminder.Controls.Add(this.radioButtonDaily);
            this.groupBoxReminder.Controls.Add(this.groupDay);
            this.groupBoxReminder.Controls.Add(this.radioButtonWeekly);
            this.groupBoxReminder.Controls.Add(this.radioButtonOnce);
            this.groupBoxReminder.Controls.Add(this.dateTimePickerOnce);
            this.groupBoxReminder.Location = new System.Drawing.Point(46, 336);
            this.groupBoxReminder.Name = "groupBoxReminder";
            this.groupBoxReminder.Size = new System.Drawing.Size(575, 213);
            this.groupBoxReminder.TabIndex = 13;
            this.groupBoxReminder.TabStop = false;
            // 
            // checkBoxEarlyRem
            // 
            this.checkBoxEarlyRem.AutoSize = true;
            this.checkBoxEarlyRem.Location = new System.Drawing.Point(305, 22);
            this.checkBoxEarlyRem.Name = "checkBoxEarlyRem";
            this.checkBoxEarlyRem.Size = new System.Drawing.Size(183, 21);
            this.checkBoxEarlyRem.TabIndex = 22;
            this.checkBoxEarlyRem.Text = "Early Reminder (15 Min)";
            this.checkBoxEarlyRem.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerDaily
            // 
            this.dateTimePickerDaily.CustomFormat = "HH:mm";
            this.dateTimePickerDaily.Enabled = false;
            this.dateTimePickerDaily.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerDaily.Location = new System.Drawing.Point(184, 49);
            this.dateTimePickerDaily.Name = "dateTimePickerDaily";
            this.dateTimePickerDaily.ShowCheckBox = true;
            this.dateTimePickerDaily.ShowUpDown = true;
            this.dateTimePickerDaily.Size = new System.Drawing.Size(115, 22);
            this.dateTimePickerDaily.TabIndex = 21;
            // 
            // radioButtonDaily
            // 
            this.radioButtonDaily.AutoSize = true;
            this.radioButtonDaily.Location = new System.Drawing.Point(7, 52);
            this.radioButtonDaily.Name = "radioButtonDaily";
            this.radioButtonDaily.Size = new System.Drawing.Size(80, 21);
            this.radioButtonDaily.TabIndex = 20;
            this.radioButtonDaily.TabStop = true;
            this.radioButtonDaily.Text = "Daily at ";
            this.radioButtonDaily.UseVisualStyleBackColor = true;
            this.radioButtonDaily.CheckedChanged += new System.EventHandler(this.radioButtonDaily_CheckedChanged);
            // 
            // groupDay
            // 
            this.groupDay.Controls.Add(this.dateTimePickerWeekly);
            this.groupDay.Controls.Add(this.checkBoxSun);
            this.groupDay.Controls.Add(this.checkBoxSat);
            this.groupDay.Controls.Add(this.checkBoxFri);
            this.groupDay.Controls.Add(this.checkBoxThu);
            this.groupDay.Controls.Add(this.checkBoxWen);
            this.groupDay.Controls.Add(this.checkBoxTue);
            this.groupDay.Controls.Add(this.checkBoxMon);
            this.groupDay.Enabled = false;
            this.groupDay.Location = new System.Drawing.Point(7, 110);
            this.groupDay.Name = "groupDay";
            this.groupDay.Size = new System.Drawing.Size(536, 93);
            this.groupDay.TabIndex = 19;
            this.groupDay.TabStop = false;
            this.groupDay.Text = "Day";
            // 
            // dateTimePickerWeekly
            // 
            this.dateTimePickerWeekly.CustomFormat = "HH:mm";
            this.dateTimePickerWeekly.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerWeekly.Location = new System.Drawing.Point(183, 52);
            this.dateTimePickerWeekly.Name = "dateTimePickerWeekly";
            this.dateTimePickerWeekly.ShowCheckBox = true;
            this.dateTimePickerWeekly.ShowUpDown = true;
            this.dateTimePickerWeekly.Size = new System.Drawing.Size(115, 22);
            this.dateTimePickerWeekly.TabIndex = 22;
            // 
            // checkBoxSun
            // 
            this.checkBoxSun.AutoSize = true;
            this.checkBoxSun.Location = new System.Drawing.Point(88, 52);
            this.checkBoxSun.Name = "checkBoxSun";
            this.checkBoxSun.Size = new System.Drawing.Size(78, 21);
            this.checkBoxSun.TabIndex = 6;
            this.checkBoxSun.Text = "Sunday";
            this.checkBoxSun.UseVisualStyleBackColor = true;
            // 
            // checkBoxSat
            // 
            this.checkBoxSat.AutoSize = true;
            this.checkBoxSat.Location = new System.Drawing.Point(7, 48);
            this.checkBoxSat.Name = "checkBoxSat";
            this.checkBoxSat.Size = new System.Drawing.Size(87, 21);
            this.checkBoxSat.TabIndex = 5;
            this.checkBoxSat.Text = "Saturday";
            this.checkBoxSat.UseVisualStyleBackColor = true;
            // 
            // checkBoxFri
            // 
            this.checkBoxFri.AutoSize = true;
            this.checkBoxFri.Location = new System.Drawing.Point(412, 21);
            this.checkBoxFri.Name = "checkBoxFri";
            this.checkBoxFri.Size = new System.Drawing.Size(69, 21);
            this.checkBoxFri.TabIndex = 4;
            this.checkBoxFri.Text = "Friday";
            this.checkBoxFri.UseVisualStyleBackColor = true;
            // 
            // checkBoxThu
            // 
            this.checkBoxThu.AutoSize = true;
            this.checkBoxThu.Location = new System.Drawing.Point(305, 21);
            this.checkBoxThu.Name = "checkBoxThu";
            this.checkBoxThu.Size = new System.Drawing.Size(90, 21);
            this.checkBoxThu.TabIndex = 3;
            this.checkBoxThu.Text = "Thursday";
            this.checkBoxThu.UseVisualStyleBackColor = true;
            // 
            // checkBoxWen
            // 
            this.checkBoxWen.AutoSize = true;
            this.checkBoxWen.Location = new System.Drawing.Point(183, 21);
            this.checkBoxWen.Name = "checkBoxWen";
            this.checkBoxWen.Size = new System.Drawing.Size(105, 21);
            this.checkBoxWen.TabIndex = 2;
            this.checkBoxWen.Text = "Wednesday";
            this.checkBoxWen.UseVisualStyleBackColor = true;
            // 
            // checkBoxTue
            // 
            this.checkBoxTue.AutoSize = true;
            this.checkBoxTue.Location = new System.Drawing.Point(88, 21);
            this.checkBoxTue.Name = "checkBoxTue";
            this.checkBoxTue.Size = new System.Drawing.Size(85, 21);
            this.checkBoxTue.TabIndex = 1;
            this.checkBoxTue.Text = "Tuesday";
            this.checkBoxTue.UseVisualStyleBackColor = true;
            // 
            // checkBoxMon
            // 
            this.checkBoxMon.AutoSize = true;
            this.checkBoxMon.Location = new System.Drawing.Point(7, 21);
            this.checkBoxMon.Name = "checkBoxMon";
            this.checkBoxMon.Size = new System.Drawing.Size(80, 21);
            this.checkBoxMon.TabIndex = 0;
            this.checkBoxMon.Text = "Monday";
            this.checkBoxMon.UseVisualStyleBackColor = true;
            // 
            // radioButtonWeekly
            // 
            this.radioButtonWeekly.AutoSize = true;
            this.radioButtonWeekly.Location = new System.Drawing.Point(6, 83);
            this.radioButtonWeekly.Name = "radioButtonWeekly";
            this.radioButtonWeekly.Size = new System.Drawing.Size(75, 21);
            this.radioButtonWeekly.TabIndex = 18;
            this.radioButtonWeekly.TabStop = true;
            this.radioButtonWeekly.Text = "Weekly";
            this.radioButtonWeekly.UseVisualStyleBackColor = true;
            this.radioButtonWeekly.CheckedChanged += new System.EventHandler(this.radioButtonWeekly_CheckedChanged);
            // 
            // radioButtonOnce
            // 
            this.radioButtonOnce.AutoSize = true;
            this.radioButtonOnce.Location = new System.Drawing.Point(6, 22);
            this.radioButtonOnce.Name = "radioButtonOnce";
            this.radioButtonOnce.Size = new System.Drawing.Size(163, 21);
            this.radioButtonOnce.TabIndex = 17;
            this.radioButtonOnce.TabStop = true;
            this.radioButtonOnce.Text = "Once on Due Date at";
            this.radioButtonOnce.UseVisualStyleBackColor = true;
            this.radioButtonOnce.CheckedChanged += new System.EventHandler(this.radioButtonOnce_CheckedChanged);
            // 
            // dateTimePickerOnce
            // 
            this.dateTimePickerOnce.CustomFormat = "HH:mm";
            this.dateTimePickerOnce.Enabled = false;
            this.dateTimePickerOnce.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerOnce.Location = new System.Drawing.Point(184, 21);
            this.dateTimePickerOnce.Name = "dateTimePickerOnce";
            this.dateTimePickerOnce.ShowCheckBox = true;
            this.dateTimePickerOnce.ShowUpDown = true;
            this.dateTimePickerOnce.Size = new System.Drawing.Size(115, 22);
            this.dateTimePickerOnce.TabIndex = 16;
            // 
            // dateTimePickerDueDate
            // 
            this.dateTimePickerDueDate.Location = new System.Drawing.Point(157, 289);
            this.dateTimePickerDueDate.Name = "dateTimePickerDueDate";
            this.dateTimePickerDueDate.Size = new System.Drawing.Size(241, 22);
            this.dateTimePickerDueDate.TabIndex = 14;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(547, 555);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 15;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(456, 555);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // comboProjects
            // 
            this.comboProjects.FormattingEnabled = true;
            this.comboProjects.Location = new System.Drawing.Point(151, 77);
            this.comboProjects.Name = "comboProjects";
            this.comboProjects.Size = new System.Drawing.Size(470, 24);
            this.comboProjects.TabIndex = 17;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(43, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 17);
            this.label3.TabIndex = 18;
            this.label3.Text = "Project Name";
            // 
            // checkEnableReminder
            // 
            this.checkEnableReminder.AutoSize = true;
            this.checkEnableReminder.Location = new System.Drawing.Point(44, 320);
            this.checkEnableReminder.Name = "checkEnableReminder";
            this.checkEnableReminder.Size = new System.Drawing.Size(91, 21);
            this.checkEnableReminder.TabIndex = 19;
            this.checkEnableReminder.Text = "Reminder";
            this.checkEnableReminder.UseVisualStyleBackColor = true;
            this.checkEnableReminder.CheckedChanged += new System.EventHandler(this.checkEnableReminder_CheckedChanged);
            // 
            // checkPriority
            // 
            this.checkPriority.AutoSize = true;
            this.checkPriority.Location = new System.Drawing.Point(305, 49);
            this.checkPriority.Name = "checkPriority";
            this.checkPriority.Size = new System.Drawing.Size(107, 21);
            this.checkPriority.TabIndex = 23;
            this.checkPriority.Text = "High Priority";
            this.checkPriority.UseVisualStyleBackColor = true;
            // 
            // AddTask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(670, 607);
            this.Controls.Add(this.checkEnableReminder);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboProjects);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dateTimePickerDueDate);
            this.Controls.Add(this.groupBoxReminder);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textDocDesc);
            this.Controls.Add(this.textBoxTaskName);
            this.Controls.Add(this.label1);
            this.Name = "AddTask";
            this.Text = "AddTask";
            this.Load += new System.EventHandler(this.AddTask_Load);
            this.groupBoxReminder.ResumeLayout(false);
            this.groupBoxReminder.PerformLayout();
            this.groupDay.ResumeLayout(false);
            this.groupDay.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTaskName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textDocDesc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxReminder;
        private System.Windows.Forms.DateTimePicker dateTimePickerDaily;
        private System.Windows.Forms.RadioButton radioButtonDaily;
        private System.Windows.Forms.GroupBox groupDay;
        private System.Windows.Forms.DateTimePicker dateTimePickerWeekly;
        private System.Windows.Forms.CheckBox checkBoxSun;
        private System.Windows.Forms.CheckBox checkBoxSat;
        private System.Windows.Forms.CheckBox checkBoxFri;
        private System.Windows.Forms.CheckBox checkBoxThu;
        private System.Windows.Forms.CheckBox checkBoxWen;
        private System.Windows.Forms.CheckBox checkBoxTue;
        private System.Windows.Forms.CheckBox checkBoxMon;
        private System.Windows.Forms.RadioButton radioButtonWeekly;
        private System.Windows.Forms.RadioButton radioButtonOnce;
        private System.Windows.Forms.DateTimePicker dateTimePickerOnce;
        private System.Windows.Forms.DateTimePicker dateTimePickerDueDate;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox comboProjects;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkEnableReminder;
        private System.Windows.Forms.CheckBox checkBoxEarlyRem;
        private System.Windows.Forms.CheckBox checkPriority;
    }
}
