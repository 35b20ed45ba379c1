namespace DevDiaryControls
{
    partial class Documents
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
            this.buttonAddDocument = new System.Windows.Forms.Button();
            this.dataGridViewProjects = new System.Windows.Forms.DataGridView();
            this.contextMenuStripDocuments = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyPathToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripAddToLLM = new System.Windows.Forms.ToolStripMenuItem();
            this.cancelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.categorizeDocumentMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonAddToLLM = new System.Windows.Forms.Button();
            this.progressBarLLM = new System.Windows.Forms.ProgressBar();
            this.buttonGo = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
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
            this.textBoxQuery.Size = new System.Drawing.Size(800, 29);
            this.textBoxQuery.TabIndex = 2;
            this.textBoxQuery.TextChanged += new System.EventHandler(this.textBoxQuery_TextChanged);
            // 
            // buttonAddDocument
            // 
            this.buttonAddDocument.Location = new System.Drawing.Point(5, 96);
            this.buttonAddDocument.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonAddDocument.Name = "buttonAddDocument";
            this.buttonAddDocument.Size = new System.Drawing.Size(100, 30);
            this.buttonAddDocument.TabIndex = 3;
            this.buttonAddDocument.Text = "Add";
            this.buttonAddDocument.UseVisualStyleBackColor = true;
            this.buttonAddDocument.Click += new System.EventHandler(this.buttonAddDocument_Click);
            // 
            // dataGridViewProjects
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dataGridViewProjects.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewProjects.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProjects.ContextMenuStrip = this.contextMenuStripDocuments;
            this.dataGridViewProjects.Location = new System.Drawing.Point(5, 130);
            this.dataGridViewProjects.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridViewProjects.Name = "dataGridViewProjects";
            this.dataGridViewProjects.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            this.dataGridViewProjects.RowHeadersWidth = 51;
            this.dataGridViewProjects.RowTemplate.Height = 26;
            this.dataGridViewProjects.ShowCellToolTips = false;
            this.dataGridViewProjects.Size = new System.Drawing.Size(1415, 554);
            this.dataGridViewProjects.TabIndex = 5;
            this.dataGridViewProjects.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellDoubleClick);
            this.dataGridViewProjects.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellEnter);
            this.dataGridViewProjects.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_CellMouseDown);
            this.dataGridViewProjects.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellMouseEnter);
            this.dataGridViewProjects.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewProjects_CellMouseLeave);
            this.dataGridViewProjects.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_CellMouseMove);
            this.dataGridViewProjects.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewProjects_RowHeaderMouseClick);
            // 
            // contextMenuStripDocuments
            // 
            this.contextMenuStripDocuments.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStripDocuments.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.copyPathToolStripMenuItem,
            this.copyOutMenuItem,
            this.toolStripAddToLLM,
            this.categorizeDocumentMenu,
            this.cancelToolStripMenuItem});
            this.contextMenuStripDocuments.Name = "contextMenuStripDocuments";
            this.contextMenuStripDocuments.Size = new System.Drawing.Size(211, 200);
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
            // copyPathToolStripMenuItem
            // 
            this.copyPathToolStripMenuItem.Name = "copyPathToolStripMenuItem";
            this.copyPathToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.copyPathToolStripMenuItem.Text = "Copy Path";
            this.copyPathToolStripMenuItem.Click += new System.EventHandler(this.copyPathToolStripMenuItem_Click);
            // 
            // copyOutMenuItem
            // 
            this.copyOutMenuItem.Name = "copyOutMenuItem";
            this.copyOutMenuItem.Size = new System.Drawing.Size(210, 24);
            this.copyOutMenuItem.Text = "Copy Out";
            this.copyOutMenuItem.Click += new System.EventHandler(this.copyOutMenuItem_Click);
            // 
            // toolStripAddToLLM
            // 
            this.toolStripAddToLLM.Name = "toolStripAddToLLM";
            this.toolStripAddToLLM.Size = new System.Drawing.Size(210, 24);
            this.toolStripAddToLLM.Text = "Add To LLM";
            this.toolStripAddToLLM.Click += new System.EventHandler(this.toolStripAddToLLM_Click);
            // 
            // cancelToolStripMenuItem
            // 
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new System.Drawing.Size(210, 24);
            this.cancelToolStripMenuItem.Text = "Cancel";
            this.cancelToolStripMenuItem.Click += new System.EventHandler(this.cancelToolStripMenuItem_Click);
            // 
            // categorizeDocumentMenu
            // 
            this.categorizeDocumentMenu.Name = "categorizeDocumentMenu";
            this.categorizeDocumentMenu.Size = new System.Drawing.Size(210, 24);
            this.categorizeDocumentMenu.Text = "ReCategorize";
            this.categorizeDocumentMenu.Click += new System.EventHandler(this.categorizeDocumentMenu_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.buttonAddToLLM);
            this.groupBox1.Controls.Add(this.progressBarLLM);
            this.groupBox1.Controls.Add(this.buttonGo);
            this.groupBox1.Controls.Add(this.buttonClear);
            this.groupBox1.Controls.Add(this.dataGridViewProjects);
            this.groupBox1.Controls.Add(this.buttonAddDocument);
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
            this.groupBox1.Text = "Documents";
            this.groupBox1.Enter += new System.EventHandler(this.groupBox1_Enter);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(274, 96);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(182, 30);
            this.button1.TabIndex = 10;
            this.button1.Text = "Collect Gdrive Files";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonAddToLLM
            // 
            this.buttonAddToLLM.Location = new System.Drawing.Point(111, 95);
            this.buttonAddToLLM.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonAddToLLM.Name = "buttonAddToLLM";
            this.buttonAddToLLM.Size = new System.Drawing.Size(157, 30);
            this.buttonAddToLLM.TabIndex = 9;
            this.buttonAddToLLM.Text = "Add Docs to AI";
            this.buttonAddToLLM.UseVisualStyleBackColor = true;
            this.buttonAddToLLM.Click += new System.EventHandler(this.buttonAddToLLM_Click);
            // 
            // progressBarLLM
            // 
            this.progressBarLLM.Location = new System.Drawing.Point(579, 102);
            this.progressBarLLM.Name = "progressBarLLM";
            this.progressBarLLM.Size = new System.Drawing.Size(521, 23);
            this.progressBarLLM.TabIndex = 8;
            this.progressBarLLM.Visible = false;
            // 
            // buttonGo
            // 
            this.buttonGo.Location = new System.Drawing.Point(884, 50);
            this.buttonGo.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new System.Drawing.Size(100, 31);
            this.buttonGo.TabIndex = 7;
            this.buttonGo.Text = "Go";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(989, 50);
            this.buttonClear.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(100, 31);
            this.buttonClear.TabIndex = 6;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // Documents
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBox1);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "Documents";
            this.Size = new System.Drawing.Size(1431, 718);
            this.ParentChanged += new System.EventHandler(this.Documents_ParentChanged);
            this.Enter += new System.EventHandler(this.Documents_Enter);
            this.Validated += new System.EventHandler(this.Documents_Validated);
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
        private System.Windows.Forms.DataGridView dataGridViewProjects;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonGo;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripDocuments;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cancelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyPathToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyOutMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripAddToLLM;
        private System.Windows.Forms.ProgressBar progressBarLLM;
        private System.Windows.Forms.Button buttonAddToLLM;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ToolStripMenuItem categorizeDocumentMenu;
    }
}
