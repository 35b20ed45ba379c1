namespace DevDiaryControls
{
    partial class Tasks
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxQuery = new System.Windows.Forms.TextBox();
            this.dataGridViewProjects = new System.Windows.Forms.DataGridView();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.contextMenuStripDocuments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.todayStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.closeStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.moveUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDueTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBoxReminders = new System.Windows.Forms.GroupBox();
            this.radioReminderAll = new System.Windows.Forms.RadioButton();
            this.radioRemindersDue = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonReminders = new System.Windows.Forms.RadioButton();
            this.radioPreviousDays = new System.Windows.Forms.RadioButton();
            this.radioTodays = new System.Windows.Forms.RadioButton();
            this.radioCompleted = new System.Windows.Forms.RadioButton();
            this.radioAll = new System.Windows.Forms.RadioButton();
            this.buttonNewTask = new System.Windows.Forms.Button();
            this.buttonGo = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this.scheduleForADayStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).BeginInit();
            this.contextMenuStripDocuments.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxReminders.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 34);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 22);
            this.label1.TabIndex = 1;
            this.label1.Text = "Search";
            // 
            // textBoxQuery
            // 
            this.textBoxQuery.Location = new System.Drawing.Point(75, 28);
            this.textBoxQuery.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.textBoxQuery.Name = "textBoxQuery";
            this.textBoxQuery.Size = new System.Drawing.Size(800, 29);
            this.textBoxQuery.TabIndex = 2;
            this.textBoxQuery.TextChanged += new System.EventHandler(this.textBoxQuery_TextChanged);
            // 
            // dataGridViewProjects
            // 
            this.dataGridViewProjects.AllowDrop = true;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.dataGridViewProjects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProjects.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select});
            this.dataGridViewProjects.ContextMenuStrip = this.contextMenuStripDocuments;
            this.dataGridViewProjects.Location = new System.Drawing.Point(5, 130);
            this.dataGridViewProjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewProjects.Name = "dataGridViewProjects";
            this.dataGridViewProjects.RowHeadersWidth = 51;
            this.dataGridViewProjects.RowTemplate.Height = 26;
            this.dataGridViewProjects.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewProjects.Size = new System.Drawing.Size(1415, 554);
            this.dataGridViewProjects.TabIndex = 5;
            this.dataGridViewProjects.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellDoubleClick);
            this.dataGridViewProjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellEnter);
            this.dataGridViewProjects.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_RowHeaderMouseClick);
            this.dataGridViewProjects.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewProjects_RowsAdded);
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.MinimumWidth = 6;
            this.Select.Name = "Select";
            this.Select.Width = 125;
            // 
            // contextMenuStripDocuments
            // 
            this.contextMenuStripDocuments.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.openToolStripMenuItem,
            this.todayStripMenuItem,
            this.scheduleForADayStripMenuItem,
            this.toolStripMenuRemove,
            this.closeStripMenuItem,
            this.cancelToolStripMenuItem,
            this.moveUpToolStripMenuItem,
            this.setDueTimeToolStripMenuItem});
            this.contextMenuStripDocuments.Name = "contextMenuStripDocuments";
            this.contextMenuStripDocuments.Size = new System.Drawing.Size(239, 248);
            this.contextMenuStripDocuments.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDocuments_Opening);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.editToolStripMenuItem.Text = "Edit";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.openToolStripMenuItem.Text = "Open";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // todayStripMenuItem
            // 
            this.todayStripMenuItem.Name = "todayStripMenuItem";
            this.todayStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.todayStripMenuItem.Text = "Add to Today";
            this.todayStripMenuItem.Click += new System.EventHandler(this.todayStripMenuItem_Click);
            // 
            // toolStripMenuRemove
            // 
            this.toolStripMenuRemove.Name = "toolStripMenuRemove";
            this.toolStripMenuRemove.Size = new System.Drawing.Size(238, 24);
            this.toolStripMenuRemove.Text = "Remove From Today";
            this.toolStripMenuRemove.Click += new System.EventHandler(this.toolStripMenuRemove_Click);
            // 
            // closeStripMenuItem
            // 
            this.closeStripMenuItem.Name = "closeStripMenuItem";
            this.closeStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.closeStripMenuItem.Text = "Close";
            this.closeStripMenuItem.Click += new System.EventHandler(this.closeStripMenuItem_Click);
            // 
            // cancelToolStripMenuItem
            // 
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.cancelToolStripMenuItem.Text = "Cancel";
            // 
            // moveUpToolStripMenuItem
            // 
            this.moveUpToolStripMenuItem.Name = "moveUpToolStripMenuItem";
            this.moveUpToolStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.moveUpToolStripMenuItem.Text = "MoveUp";
            this.moveUpToolStripMenuItem.Click += new System.EventHandler(this.moveUpToolStripMenuItem_Click);
            // 
            // setDueTimeToolStripMenuItem
            // 
            this.setDueTimeToolStripMenuItem.Name = "setDueTimeToolStripMenuItem";
            this.setDueTimeToolStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.setDueTimeToolStripMenuItem.Text = "SetDueTime";
            this.setDueTimeToolStripMenuItem.Click += new System.EventHandler(this.setDueTimeToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.groupBoxReminders);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.buttonNewTask);
            this.groupBox1.Controls.Add(this.buttonGo);
            this.groupBox1.Controls.Add(this.buttonClear);
            this.groupBox1.Controls.Add(this.dataGridViewProjects);
            this.groupBox1.Controls.Add(this.textBoxQuery);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Modern No. 20", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(3, 2);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(1425, 714);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Tasks";
            // 
            // groupBoxReminders
            // 
            this.groupBoxReminders.Controls.Add(this.radioReminderAll);
            this.groupBoxReminders.Controls.Add(this.radioRemindersDue);
            this.groupBoxReminders.Enabled = false;
            this.groupBoxReminders.Location = new System.Drawing.Point(772, 65);
            this.groupBoxReminders.Name = "groupBoxReminders";
            this.groupBoxReminders.Size = new System.Drawing.Size(168, 61);
            this.groupBoxReminders.TabIndex = 13;
            this.groupBoxReminders.TabStop = false;
            this.groupBoxReminders.Text = "Reminders";
            // 
            // radioReminderAll
            // 
            this.radioReminderAll.AutoSize = true;
            this.radioReminderAll.Location = new System.Drawing.Point(90, 25);
            this.radioReminderAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioReminderAll.Name = "radioReminderAll";
            this.radioReminderAll.Size = new System.Drawing.Size(62, 26);
            this.radioReminderAll.TabIndex = 14;
            this.radioReminderAll.Text = "All ";
            this.radioReminderAll.UseVisualStyleBackColor = true;
            this.radioReminderAll.CheckedChanged += new System.EventHandler(this.radioReminderAll_CheckedChanged);
            // 
            // radioRemindersDue
            // 
            this.radioRemindersDue.AutoSize = true;
            this.radioRemindersDue.Location = new System.Drawing.Point(6, 25);
            this.radioRemindersDue.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioRemindersDue.Name = "radioRemindersDue";
            this.radioRemindersDue.Size = new System.Drawing.Size(64, 26);
            this.radioRemindersDue.TabIndex = 13;
            this.radioRemindersDue.Text = "Due";
            this.radioRemindersDue.UseVisualStyleBackColor = true;
            this.radioRemindersDue.CheckedChanged += new System.EventHandler(this.radioReminders_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonReminders);
            this.groupBox2.Controls.Add(this.radioPreviousDays);
            this.groupBox2.Controls.Add(this.radioTodays);
            this.groupBox2.Controls.Add(this.radioCompleted);
            this.groupBox2.Controls.Add(this.radioAll);
            this.groupBox2.Location = new System.Drawing.Point(140, 64);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(606, 62);
            this.groupBox2.TabIndex = 12;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tasks";
            // 
            // radioButtonReminders
            // 
            this.radioButtonReminders.AutoSize = true;
            this.radioButtonReminders.Location = new System.Drawing.Point(475, 26);
            this.radioButtonReminders.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonReminders.Name = "radioButtonReminders";
            this.radioButtonReminders.Size = new System.Drawing.Size(118, 26);
            this.radioButtonReminders.TabIndex = 13;
            this.radioButtonReminders.Text = "Reminders";
            this.radioButtonReminders.UseVisualStyleBackColor = true;
            this.radioButtonReminders.CheckedChanged += new System.EventHandler(this.radioButtonReminders_CheckedChanged);
            // 
            // radioPreviousDays
            // 
            this.radioPreviousDays.AutoSize = true;
            this.radioPreviousDays.Location = new System.Drawing.Point(138, 26);
            this.radioPreviousDays.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioPreviousDays.Name = "radioPreviousDays";
            this.radioPreviousDays.Size = new System.Drawing.Size(146, 26);
            this.radioPreviousDays.TabIndex = 12;
            this.radioPreviousDays.Text = "Previous Days";
            this.radioPreviousDays.UseVisualStyleBackColor = true;
            this.radioPreviousDays.CheckedChanged += new System.EventHandler(this.radioPreviousDays_CheckedChanged);
            // 
            // radioTodays
            // 
            this.radioTodays.AutoSize = true;
            this.radioTodays.Checked = true;
            this.radioTodays.Location = new System.Drawing.Point(5, 26);
            this.radioTodays.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioTodays.Name = "radioTodays";
            this.radioTodays.Size = new System.Drawing.Size(126, 26);
            this.radioTodays.TabIndex = 9;
            this.radioTodays.TabStop = true;
            this.radioTodays.Text = "TodaysTask";
            this.radioTodays.UseVisualStyleBackColor = true;
            this.radioTodays.CheckedChanged += new System.EventHandler(this.radioTodays_CheckedChanged);
            // 
            // radioCompleted
            // 
            this.radioCompleted.AutoSize = true;
            this.radioCompleted.Location = new System.Drawing.Point(355, 26);
            this.radioCompleted.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioCompleted.Name = "radioCompleted";
            this.radioCompleted.Size = new System.Drawing.Size(114, 26);
            this.radioCompleted.TabIndex = 11;
            this.radioCompleted.Text = "Completed";
            this.radioCompleted.UseVisualStyleBackColor = true;
            this.radioCompleted.CheckedChanged += new System.EventHandler(this.radioCompleted_CheckedChanged);
            // 
            // radioAll
            // 
            this.radioAll.AutoSize = true;
            this.radioAll.Location = new System.Drawing.Point(291, 26);
            this.radioAll.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioAll.Name = "radioAll";
            this.radioAll.Size = new System.Drawing.Size(57, 26);
            this.radioAll.TabIndex = 10;
            this.radioAll.Text = "All";
            this.radioAll.UseVisualStyleBackColor = true;
            this.radioAll.CheckedChanged += new System.EventHandler(this.radioAll_CheckedChanged);
            // 
            // buttonNewTask
            // 
            this.buttonNewTask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewTask.Location = new System.Drawing.Point(8, 95);
            this.buttonNewTask.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonNewTask.Name = "buttonNewTask";
            this.buttonNewTask.Size = new System.Drawing.Size(97, 31);
            this.buttonNewTask.TabIndex = 8;
            this.buttonNewTask.Text = "New ";
            this.buttonNewTask.UseVisualStyleBackColor = true;
            this.buttonNewTask.Click += new System.EventHandler(this.buttonNewTask_Click);
            // 
            // buttonGo
            // 
            this.buttonGo.Location = new System.Drawing.Point(884, 28);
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
            this.buttonClear.Location = new System.Drawing.Point(965, 28);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(75, 30);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // scheduleForADayStripMenuItem
            // 
            this.scheduleForADayStripMenuItem.Name = "scheduleForADayStripMenuItem";
            this.scheduleForADayStripMenuItem.Size = new System.Drawing.Size(238, 24);
            this.scheduleForADayStripMenuItem.Text = "ScheduleForAnotherDay";
            this.scheduleForADayStripMenuItem.Click += new System.EventHandler(this.scheduleForADayStripMenuItem_Click);
            // 
            // Tasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "Tasks";
            this.Size = new System.Drawing.Size(1431, 719);
            this.ParentChanged += new System.EventHandler(this.Tasks_ParentChanged);
            this.Enter += new System.EventHandler(this.Documents_Enter);
            this.Validated += new System.EventHandler(this.Tasks_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewProjects)).EndInit();
            this.contextMenuStripDocuments.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxReminders.ResumeLayout(false);
            this.groupBoxReminders.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxQuery;
        private System.Windows.Forms.DataGridView dataGridViewProjects;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonGo;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDocuments;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
        private System.Windows.Forms.Button buttonNewTask;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioTodays;
        private System.Windows.Forms.RadioButton radioCompleted;
        private System.Windows.Forms.RadioButton radioAll;
        private System.Windows.Forms.RadioButton radioPreviousDays;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Select;
        private System.Windows.Forms.ToolStripMenuItem closeStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem todayStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuRemove;
        private System.Windows.Forms.RadioButton radioRemindersDue;
        private System.Windows.Forms.GroupBox groupBoxReminders;
        private System.Windows.Forms.RadioButton radioReminderAll;
        private System.Windows.Forms.RadioButton radioButtonReminders;
        private System.Windows.Forms.ToolStripMenuItem moveUpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDueTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem scheduleForADayStripMenuItem;
    }
}
