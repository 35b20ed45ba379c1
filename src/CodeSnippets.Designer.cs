namespace DevDiaryControls
{
    partial class CodeSnippets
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
            this.dataGridViewCode = new System.Windows.Forms.DataGridView();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonAddFile = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCode)).BeginInit();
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
            // dataGridViewCode
            //
            this.dataGridViewCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.dataGridViewCode.Location = new System.Drawing.Point(12, 40);
            this.dataGridViewCode.Name = "dataGridViewCode";
            this.dataGridViewCode.Size = new System.Drawing.Size(1000, 530);
            this.dataGridViewCode.AllowUserToAddRows = false;
            this.dataGridViewCode.AllowUserToDeleteRows = false;
            this.dataGridViewCode.ReadOnly = true;
            this.dataGridViewCode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewCode.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            //
            // buttonNew
            //
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.buttonNew.Location = new System.Drawing.Point(12, 585);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(110, 25);
            this.buttonNew.Text = "New Snippet";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            //
            // buttonOpen
            //
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.buttonOpen.Location = new System.Drawing.Point(132, 585);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(100, 25);
            this.buttonOpen.Text = "Open";
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            //
            // buttonAddFile
            //
            this.buttonAddFile.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.buttonAddFile.Location = new System.Drawing.Point(242, 585);
            this.buttonAddFile.Name = "buttonAddFile";
            this.buttonAddFile.Size = new System.Drawing.Size(120, 25);
            this.buttonAddFile.Text = "Add Code File";
            this.buttonAddFile.Click += new System.EventHandler(this.buttonAddFile_Click);
            //
            // CodeSnippets
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxQuery);
            this.Controls.Add(this.dataGridViewCode);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonAddFile);
            this.Name = "CodeSnippets";
            this.Size = new System.Drawing.Size(1030, 630);
            this.ParentChanged += new System.EventHandler(this.CodeSnippets_ParentChanged);
            this.Validated += new System.EventHandler(this.CodeSnippets_Validated);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxQuery;
        private System.Windows.Forms.DataGridView dataGridViewCode;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonAddFile;
    }
}
