namespace DevDiaryControls
{
    partial class URLs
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
            this.textBoxQuery = new System.Windows.Forms.TextBox();
            this.dataGridViewUrls = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxNotes = new System.Windows.Forms.TextBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUrls)).BeginInit();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Search";
            this.label1.AutoSize = true;
            //
            // textBoxQuery
            //
            this.textBoxQuery.Location = new System.Drawing.Point(70, 12);
            this.textBoxQuery.Name = "textBoxQuery";
            this.textBoxQuery.Size = new System.Drawing.Size(300, 20);
            this.textBoxQuery.TextChanged += new System.EventHandler(this.textBoxQuery_TextChanged);
            //
            // dataGridViewUrls
            //
            this.dataGridViewUrls.Location = new System.Drawing.Point(12, 40);
            this.dataGridViewUrls.Name = "dataGridViewUrls";
            this.dataGridViewUrls.Size = new System.Drawing.Size(1000, 450);
            this.dataGridViewUrls.AllowUserToAddRows = false;
            this.dataGridViewUrls.AllowUserToDeleteRows = false;
            this.dataGridViewUrls.ReadOnly = true;
            this.dataGridViewUrls.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewUrls.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewUrls.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewUrls_CellClick);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(12, 505);
            this.label2.Name = "label2";
            this.label2.Text = "Name";
            this.label2.AutoSize = true;
            //
            // textBoxName
            //
            this.textBoxName.Location = new System.Drawing.Point(80, 502);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(300, 20);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(12, 535);
            this.label3.Name = "label3";
            this.label3.Text = "Address";
            this.label3.AutoSize = true;
            //
            // textBoxUrl
            //
            this.textBoxUrl.Location = new System.Drawing.Point(80, 532);
            this.textBoxUrl.Name = "textBoxUrl";
            this.textBoxUrl.Size = new System.Drawing.Size(600, 20);
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(12, 565);
            this.label4.Name = "label4";
            this.label4.Text = "Notes";
            this.label4.AutoSize = true;
            //
            // textBoxNotes
            //
            this.textBoxNotes.Location = new System.Drawing.Point(80, 562);
            this.textBoxNotes.Name = "textBoxNotes";
            this.textBoxNotes.Size = new System.Drawing.Size(600, 20);
            //
            // buttonAdd
            //
            this.buttonAdd.Location = new System.Drawing.Point(12, 595);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(100, 25);
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            //
            // buttonSave
            //
            this.buttonSave.Location = new System.Drawing.Point(122, 595);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 25);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            //
            // buttonDelete
            //
            this.buttonDelete.Location = new System.Drawing.Point(232, 595);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(100, 25);
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            //
            // buttonOpen
            //
            this.buttonOpen.Location = new System.Drawing.Point(342, 595);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(100, 25);
            this.buttonOpen.Text = "Open";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            //
            // URLs
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxQuery);
            this.Controls.Add(this.dataGridViewUrls);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxUrl);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxNotes);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonOpen);
            this.Name = "URLs";
            this.Size = new System.Drawing.Size(1030, 630);
            this.ParentChanged += new System.EventHandler(this.URLs_ParentChanged);
            this.Validated += new System.EventHandler(this.URLs_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUrls)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxQuery;
        private System.Windows.Forms.DataGridView dataGridViewUrls;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxUrl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxNotes;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonOpen;
    }
}
