namespace DevDiaryControls
{
    partial class AddDocumentFrm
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
            label1 = new System.Windows.Forms.Label();
            textDocPath = new System.Windows.Forms.TextBox();
            btnBrowse = new System.Windows.Forms.Button();
            textDocName = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            comboProjects = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            textDocDesc = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            comboDocType = new System.Windows.Forms.ComboBox();
            label5 = new System.Windows.Forms.Label();
            btnAddDocument = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            radioButtonDocument = new System.Windows.Forms.RadioButton();
            radioButtonUrl = new System.Windows.Forms.RadioButton();
            groupBox1 = new System.Windows.Forms.GroupBox();
            radioButtonEnc = new System.Windows.Forms.RadioButton();
            textBoxPassword = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            groupBoxEnc = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            groupBoxEnc.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(36, 52);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(116, 16);
            label1.TabIndex = 0;
            label1.Text = "Document To Add";
            // 
            // textDocPath
            // 
            textDocPath.Location = new System.Drawing.Point(197, 52);
            textDocPath.Name = "textDocPath";
            textDocPath.ReadOnly = true;
            textDocPath.Size = new System.Drawing.Size(469, 22);
            textDocPath.TabIndex = 1;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new System.Drawing.Point(698, 52);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new System.Drawing.Size(75, 23);
            btnBrowse.TabIndex = 2;
            btnBrowse.Text = "Browse";
            btnBrowse.UseVisualStyleBackColor = true;
            btnBrowse.Click += btnBrowse_Click;
            // 
            // textDocName
            // 
            textDocName.Location = new System.Drawing.Point(197, 95);
            textDocName.Name = "textDocName";
            textDocName.Size = new System.Drawing.Size(469, 22);
            textDocName.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(39, 99);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(108, 16);
            label2.TabIndex = 4;
            label2.Text = "Document Name";
            // 
            // comboProjects
            // 
            comboProjects.FormattingEnabled = true;
            comboProjects.Location = new System.Drawing.Point(197, 141);
            comboProjects.Name = "comboProjects";
            comboProjects.Size = new System.Drawing.Size(469, 24);
            comboProjects.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(100, 148);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(49, 16);
            label3.TabIndex = 6;
            label3.Text = "Project";
            // 
            // textDocDesc
            // 
            textDocDesc.Location = new System.Drawing.Point(197, 255);
            textDocDesc.Multiline = true;
            textDocDesc.Name = "textDocDesc";
            textDocDesc.Size = new System.Drawing.Size(469, 109);
            textDocDesc.TabIndex = 7;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(113, 255);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(43, 16);
            label4.TabIndex = 8;
            label4.Text = "Notes";
            // 
            // comboDocType
            // 
            comboDocType.FormattingEnabled = true;
            comboDocType.Location = new System.Drawing.Point(197, 198);
            comboDocType.Name = "comboDocType";
            comboDocType.Size = new System.Drawing.Size(469, 24);
            comboDocType.TabIndex = 9;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(50, 198);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(103, 16);
            label5.TabIndex = 10;
            label5.Text = "Document Type";
            // 
            // btnAddDocument
            // 
            btnAddDocument.Location = new System.Drawing.Point(592, 479);
            btnAddDocument.Name = "btnAddDocument";
            btnAddDocument.Size = new System.Drawing.Size(74, 23);
            btnAddDocument.TabIndex = 11;
            btnAddDocument.Text = "Add";
            btnAddDocument.UseVisualStyleBackColor = true;
            btnAddDocument.Click += btnAddDocument_Click;
            // 
            // btnCancel
            // 
            btnCancel.Location = new System.Drawing.Point(512, 479);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(74, 23);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // radioButtonDocument
            // 
            radioButtonDocument.AutoSize = true;
            radioButtonDocument.Checked = true;
            radioButtonDocument.Location = new System.Drawing.Point(19, 11);
            radioButtonDocument.Name = "radioButtonDocument";
            radioButtonDocument.Size = new System.Drawing.Size(89, 20);
            radioButtonDocument.TabIndex = 13;
            radioButtonDocument.TabStop = true;
            radioButtonDocument.Text = "Document";
            radioButtonDocument.UseVisualStyleBackColor = true;
            radioButtonDocument.CheckedChanged += radioButtonDocument_CheckedChanged;
            // 
            // radioButtonUrl
            // 
            radioButtonUrl.AutoSize = true;
            radioButtonUrl.Location = new System.Drawing.Point(130, 12);
            radioButtonUrl.Name = "radioButtonUrl";
            radioButtonUrl.Size = new System.Drawing.Size(45, 20);
            radioButtonUrl.TabIndex = 14;
            radioButtonUrl.Text = "Url";
            radioButtonUrl.UseVisualStyleBackColor = true;
            radioButtonUrl.CheckedChanged += radioButtonUrl_CheckedChanged;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(radioButtonDocument);
            groupBox1.Controls.Add(radioButtonUrl);
            groupBox1.Location = new System.Drawing.Point(197, 1);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(275, 45);
            groupBox1.TabIndex = 15;
            groupBox1.TabStop = false;
            // 
            // radioButtonEnc
            // 
            radioButtonEnc.AutoSize = true;
            radioButtonEnc.Enabled = false;
            radioButtonEnc.Location = new System.Drawing.Point(74, 365);
            radioButtonEnc.Name = "radioButtonEnc";
            radioButtonEnc.Size = new System.Drawing.Size(73, 20);
            radioButtonEnc.TabIndex = 16;
            radioButtonEnc.TabStop = true;
            radioButtonEnc.Text = "Encrypt";
            radioButtonEnc.UseVisualStyleBackColor = true;
            radioButtonEnc.CheckedChanged += radioButtonEnc_CheckedChanged;
            // 
            // textBoxPassword
            // 
            textBoxPassword.Location = new System.Drawing.Point(122, 28);
            textBoxPassword.Name = "textBoxPassword";
            textBoxPassword.PasswordChar = '*';
            textBoxPassword.Size = new System.Drawing.Size(468, 22);
            textBoxPassword.TabIndex = 17;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(19, 28);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(67, 16);
            label6.TabIndex = 18;
            label6.Text = "Password";
            // 
            // groupBoxEnc
            // 
            groupBoxEnc.Controls.Add(textBoxPassword);
            groupBoxEnc.Controls.Add(label6);
            groupBoxEnc.Enabled = false;
            groupBoxEnc.Location = new System.Drawing.Point(70, 382);
            groupBoxEnc.Name = "groupBoxEnc";
            groupBoxEnc.Size = new System.Drawing.Size(596, 75);
            groupBoxEnc.TabIndex = 19;
            groupBoxEnc.TabStop = false;
            // 
            // AddDocumentFrm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 514);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(radioButtonEnc);
            Controls.Add(btnAddDocument);
            Controls.Add(label5);
            Controls.Add(comboDocType);
            Controls.Add(label4);
            Controls.Add(textDocDesc);
            Controls.Add(label3);
            Controls.Add(comboProjects);
            Controls.Add(label2);
            Controls.Add(textDocName);
            Controls.Add(btnBrowse);
            Controls.Add(textDocPath);
            Controls.Add(label1);
            Controls.Add(groupBoxEnc);
            Name = "AddDocumentFrm";
            Text = "AddDocumentFrm";
            Load += AddDocumentFrm_Load;
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBoxEnc.ResumeLayout(false);
            groupBoxEnc.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textDocPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox textDocName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboProjects;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textDocDesc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboDocType;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnAddDocument;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radioButtonDocument;
        private System.Windows.Forms.RadioButton radioButtonUrl;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButtonEnc;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBoxEnc;
    }
}
