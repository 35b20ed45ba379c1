using DevDiaryControls.Common;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace DevDiaryControls
{
    /// <summary>
    /// Dialog for one set of login details. openMode picks view, add or edit; view and edit load
    /// secretID on Load. The user and password fields hold ciphertext until decrypted with the key
    /// typed in the form.
    /// </summary>
    public class AddSecretForm : Form
    {
        DataManager dm = null;
        public enum OpenMode { view, add, edit };
        public string selectedItemTextProj = "General";
        string user;
        string fpPassword;
        string fpUser;
        string fpKey;
        string password;
        /// <summary>
        /// deCrypted starts true, so a new secret can't be saved until Encrypt has run at least
        /// once.
        /// </summary>
        bool enCrypted;
        bool deCrypted = true;
        public string secretID;
        public OpenMode openMode;
        private IContainer components = null;
        private TextBox textSecName;
        private Label label2;
        private ComboBox comboProjects;
        private Label label3;
        private TextBox textSecDesc;
        private Label label4;
        private Button btnSaveSecret;
        private Button btnCancel;
        private TextBox textBoxUser;
        private TextBox textBoxPass;
        private TextBox textBoxAppName;
        private Label label1;
        private Label label5;
        private Label label6;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label7;
        private Button buttonApply;
        private TextBox textBoxSecretKey;
        private Button buttonEnc;
        private CheckBox checkBoxPassword;
        private CheckBox checkBoxEnckey;
        private GroupBox groupBox3;
        private CheckBox checkBoxEdit;
        private Button buttonCopyPass;
        private Button buttonCopyIdentity;
        public AddSecretForm()
        {
            InitializeComponent();
            dm = new DataManager();
        }

        /// <summary>
        /// Reads the first row only; throws if the ID matches no row. The fields stay locked until
        /// decrypted and Edit is checked.
        /// </summary>
        public void FillSecretDetails(string secretID)
        {
            var dataSet = dm.getSecretByID(secretID);
            string secretName = dataSet.Tables[0].Rows[0]["SecretName"].ToString();
            string desc = dataSet.Tables[0].Rows[0]["Desc"].ToString();
            // Runs before FillProjectList in both view and edit, so the stored project is
            // preselected.
            this.selectedItemTextProj = dataSet.Tables[0].Rows[0]["ProjectName"].ToString();
            string appName = dataSet.Tables[0].Rows[0]["ApplicationURL"].ToString();
            this.user = dataSet.Tables[0].Rows[0]["Identity"].ToString();
            this.password = dataSet.Tables[0].Rows[0]["Password"].ToString();
            this.textSecName.Text = secretName;
            this.textSecDesc.Text = desc;
            this.textBoxAppName.Text = appName;

            this.textBoxUser.Text = user;
            this.textBoxUser.Enabled = false;
            this.textBoxPass.Text = password;
            this.textBoxPass.Enabled = false;
            this.checkBoxEdit.Checked = false;
        }



        private void FillProjectList()
        {
            try
            {
                DataSet ds = dm.getProjectsList(null, true);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {

                        int value;
                        int.TryParse(ds.Tables[0].Rows[i]["PojectID"].ToString(), out value);
                        ComboBoxItem item = new ComboBoxItem(ds.Tables[0].Rows[i]["ProjectName"].ToString(), value);
                        comboProjects.Items.Add(item);
                        if (item.Name.Equals(this.selectedItemTextProj))
                        {
                            comboProjects.SelectedItem = item;
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Decrypts the values held in the fields, not what is shown in the text boxes. A wrong key
        /// leaves them unchanged and shows the error instead.
        /// </summary>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                var key = this.textBoxSecretKey.Text;
                // Decrypting twice in a row applies the key to plaintext and fails.
                this.user = CryptHelper.DecryptString(key, this.user);
                this.password = CryptHelper.DecryptString(key, this.password);
                this.textBoxUser.Text = user;
                this.textBoxPass.Text = password;
                // Once decrypted, saving is refused until the text is encrypted again.
                this.deCrypted = true;
                checkBoxEdit.Enabled = true;
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to decrypt the data");
            }
        }

        /// <summary>
        /// Only the add and edit modes write anything; view has Save disabled. The success message
        /// is shown without checking the result of AddSecret.
        /// </summary>
        private void btnSaveSecret_Click(object sender, EventArgs e)
        {
            if (this.deCrypted == true)
            {
                MessageBox.Show("Encrypt before save", "Text Not encrypted", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            String secName = this.textSecName.Text;
            string desc = this.textSecDesc.Text;
            string appName = this.textBoxAppName.Text;
            string userName = this.textBoxUser.Text;
            string passWord = this.textBoxPass.Text;
            // With no project selected, the cast yields null: the user is asked to pick one.
            var selectedProject = (ComboBoxItem)comboProjects.SelectedItem;
            if (selectedProject == null)
            {
                MessageBox.Show("Select a project");
                return;
            }
            if (this.openMode == OpenMode.add)
            {
                this.dm.AddSecret(true, selectedProject.Value.ToString(), selectedProject.Name, secName, desc, "",
                appName, userName, passWord, null);
            }
            else if (this.openMode == OpenMode.edit)
            {
                this.dm.AddSecret(false, selectedProject.Value.ToString(), selectedProject.Name, secName, desc, "",
                appName, userName, passWord, this.secretID);
                // Marked changed, so the sync sends the edit to the sheet.
                this.dm.SetSecretUpdateFlag(Convert.ToInt32(this.secretID), 2);
            }
            MessageBox.Show("Successfully saved!!");
            this.Close();

        }

        /// <summary>
        /// Encrypts the current text box contents with the key. The user must retype the key in a
        /// prompt first, so a typo can't lock the secret behind an unknown key.
        /// </summary>
        private void buttonEnc_Click(object sender, EventArgs e)
        {
            String key = this.textBoxSecretKey.Text;
            this.user = this.textBoxUser.Text;
            this.password = this.textBoxPass.Text;
            Prompt prompt = new Prompt("Type Password again", "ReConfirm Password", true);
            // A mismatch returns before anything changes, so the fields stay plaintext and saving
            // stays blocked.
            if (!prompt.Result.Equals(key))
            {
                MessageBox.Show("Password Mismatch");
                return;
            }
            this.user = CryptHelper.EncryptString(key, this.user);
            this.password = CryptHelper.EncryptString(key, this.password);
            this.textBoxUser.Text = user;
            this.textBoxPass.Text = password;
            // The encrypted text is put back into the boxes, and Save reads it from there. The
            // boxes are locked so the ciphertext isn't edited by hand.
            this.deCrypted = false;
            this.checkBoxEdit.Enabled = false;
            this.textBoxUser.Enabled = false;
            this.textBoxPass.Enabled = false;

        }

        private void AddSecretForm_Load(object sender, EventArgs e)
        {
            if (this.openMode == OpenMode.view)
            {
                this.FillSecretDetails(this.secretID);
                this.btnSaveSecret.Enabled = false;
            }
            else if (this.openMode == OpenMode.edit)
            {
                this.FillSecretDetails(this.secretID);
                this.btnSaveSecret.Enabled = true;
            }
            FillProjectList();
        }

        /// <summary>
        /// An empty PasswordChar shows the key in clear text; '*' masks it again.
        /// </summary>
        private void checkBoxEnckey_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxEnckey.Checked)
            {
                textBoxSecretKey.PasswordChar = '\0';
            }
            else
            {
                textBoxSecretKey.PasswordChar = '*';
            }
        }

        private void checkBoxPassword_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxPassword.Checked)
            {
                textBoxPass.PasswordChar = '\0';
            }
            else
            {
                textBoxPass.PasswordChar = '*';
            }
        }

        /// <summary>
        /// Enabled only after a decrypt, so edits are made on plaintext.
        /// </summary>
        private void checkBoxEdit_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxEdit.Checked)
            {
                textBoxUser.Enabled = true;
                textBoxPass.Enabled = true;
            }
            else
            {
                textBoxUser.Enabled = false;
                textBoxPass.Enabled = false;
            }
        }

        private void buttonCopyIdentity_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textBoxUser.Text);
        }

        /// <summary>
        /// Copies whatever is shown, which is ciphertext if nothing has been decrypted.
        /// </summary>
        private void buttonCopyPass_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textBoxPass.Text);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            textSecName = new TextBox();
            label2 = new Label();
            comboProjects = new ComboBox();
            label3 = new Label();
            textSecDesc = new TextBox();
            label4 = new Label();
            btnSaveSecret = new Button();
            btnCancel = new Button();
            textBoxUser = new TextBox();
            textBoxPass = new TextBox();
            textBoxAppName = new TextBox();
            label1 = new Label();
            label5 = new Label();
            label6 = new Label();
            groupBox1 = new GroupBox();
            checkBoxPassword = new CheckBox();
            groupBox3 = new GroupBox();
            checkBoxEdit = new CheckBox();
            groupBox2 = new GroupBox();
            checkBoxEnckey = new CheckBox();
            buttonEnc = new Button();
            label7 = new Label();
            buttonApply = new Button();
            textBoxSecretKey = new TextBox();
            buttonCopyIdentity = new Button();
            buttonCopyPass = new Button();
            groupBox1.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox2.SuspendLayout();
            SuspendLayout();
            // 
            // textSecName
            // 
            textSecName.Location = new Point(204, 38);
            textSecName.Name = "textSecName";
            textSecName.Size = new Size(469, 22);
            textSecName.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(76, 38);
            label2.Name = "label2";
            label2.Size = new Size(86, 16);
            label2.TabIndex = 4;
            label2.Text = "Secret Name";
            // 
            // comboProjects
            // 
            comboProjects.FormattingEnabled = true;
            comboProjects.Location = new Point(204, 84);
            comboProjects.Name = "comboProjects";
            comboProjects.Size = new Size(469, 24);
            comboProjects.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(114, 91);
            label3.Name = "label3";
            label3.Size = new Size(49, 16);
            label3.TabIndex = 6;
            label3.Text = "Project";
            // 
            // textSecDesc
            // 
            textSecDesc.Location = new Point(204, 139);
            textSecDesc.Multiline = true;
            textSecDesc.Name = "textSecDesc";
            textSecDesc.Size = new Size(469, 70);
            textSecDesc.TabIndex = 7;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(121, 142);
            label4.Name = "label4";
            label4.Size = new Size(43, 16);
            label4.TabIndex = 8;
            label4.Text = "Notes";
            // 
            // btnSaveSecret
            // 
            btnSaveSecret.Location = new Point(663, 543);
            btnSaveSecret.Name = "btnSaveSecret";
            btnSaveSecret.Size = new Size(75, 23);
            btnSaveSecret.TabIndex = 11;
            btnSaveSecret.Text = "Save";
            btnSaveSecret.UseVisualStyleBackColor = true;
            btnSaveSecret.Click += new EventHandler(btnSaveSecret_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(570, 543);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 12;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // textBoxUser
            // 
            textBoxUser.Location = new Point(177, 110);
            textBoxUser.Name = "textBoxUser";
            textBoxUser.Size = new Size(469, 22);
            textBoxUser.TabIndex = 13;
            // 
            // textBoxPass
            // 
            textBoxPass.Location = new Point(177, 155);
            textBoxPass.Name = "textBoxPass";
            textBoxPass.PasswordChar = '*';
            textBoxPass.Size = new Size(406, 22);
            textBoxPass.TabIndex = 14;
            // 
            // textBoxAppName
            // 
            textBoxAppName.Location = new Point(177, 38);
            textBoxAppName.Name = "textBoxAppName";
            textBoxAppName.Size = new Size(469, 22);
            textBoxAppName.TabIndex = 15;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(49, 41);
            label1.Name = "label1";
            label1.Size = new Size(105, 16);
            label1.TabIndex = 16;
            label1.Text = "Application/URL";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(69, 115);
            label5.Name = "label5";
            label5.Size = new Size(82, 16);
            label5.TabIndex = 17;
            label5.Text = "User/Identity";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(87, 160);
            label6.Name = "label6";
            label6.Size = new Size(67, 16);
            label6.TabIndex = 18;
            label6.Text = "Password";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(checkBoxPassword);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(textBoxUser);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(textBoxPass);
            groupBox1.Controls.Add(textBoxAppName);
            groupBox1.Controls.Add(groupBox3);
            groupBox1.Location = new Point(34, 299);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(710, 218);
            groupBox1.TabIndex = 19;
            groupBox1.TabStop = false;
            groupBox1.Text = "Encrypted";
            // 
            // checkBoxPassword
            // 
            checkBoxPassword.AutoSize = true;
            checkBoxPassword.Location = new Point(589, 156);
            checkBoxPassword.Name = "checkBoxPassword";
            checkBoxPassword.Size = new Size(62, 20);
            checkBoxPassword.TabIndex = 5;
            checkBoxPassword.Text = "Show";
            checkBoxPassword.UseVisualStyleBackColor = true;
            checkBoxPassword.CheckedChanged += new EventHandler(checkBoxPassword_CheckedChanged);
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(buttonCopyPass);
            groupBox3.Controls.Add(buttonCopyIdentity);
            groupBox3.Controls.Add(checkBoxEdit);
            groupBox3.Location = new Point(9, 87);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(695, 114);
            groupBox3.TabIndex = 20;
            groupBox3.TabStop = false;
            // 
            // checkBoxEdit
            // 
            checkBoxEdit.AutoSize = true;
            checkBoxEdit.Location = new Point(6, 0);
            checkBoxEdit.Name = "checkBoxEdit";
            checkBoxEdit.Size = new Size(52, 20);
            checkBoxEdit.TabIndex = 19;
            checkBoxEdit.Text = "Edit";
            checkBoxEdit.UseVisualStyleBackColor = true;
            checkBoxEdit.CheckedChanged += new EventHandler(checkBoxEdit_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(checkBoxEnckey);
            groupBox2.Controls.Add(buttonEnc);
            groupBox2.Controls.Add(label7);
            groupBox2.Controls.Add(buttonApply);
            groupBox2.Controls.Add(textBoxSecretKey);
            groupBox2.Location = new Point(43, 226);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(701, 67);
            groupBox2.TabIndex = 20;
            groupBox2.TabStop = false;
            groupBox2.Text = "Secret Key";
            // 
            // checkBoxEnckey
            // 
            checkBoxEnckey.AutoSize = true;
            checkBoxEnckey.Location = new Point(473, 31);
            checkBoxEnckey.Name = "checkBoxEnckey";
            checkBoxEnckey.Size = new Size(62, 20);
            checkBoxEnckey.TabIndex = 4;
            checkBoxEnckey.Text = "Show";
            checkBoxEnckey.UseVisualStyleBackColor = true;
            checkBoxEnckey.CheckedChanged += new EventHandler(checkBoxEnckey_CheckedChanged);
            // 
            // buttonEnc
            // 
            buttonEnc.Location = new Point(620, 29);
            buttonEnc.Name = "buttonEnc";
            buttonEnc.Size = new Size(75, 23);
            buttonEnc.TabIndex = 3;
            buttonEnc.Text = "Encrypt";
            buttonEnc.UseVisualStyleBackColor = true;
            buttonEnc.Click += new EventHandler(buttonEnc_Click);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(36, 29);
            label7.Name = "label7";
            label7.Size = new Size(118, 16);
            label7.TabIndex = 2;
            label7.Text = "Key to View Secret";
            // 
            // buttonApply
            // 
            buttonApply.Location = new Point(539, 29);
            buttonApply.Name = "buttonApply";
            buttonApply.Size = new Size(75, 23);
            buttonApply.TabIndex = 1;
            buttonApply.Text = "Decrypt";
            buttonApply.UseVisualStyleBackColor = true;
            buttonApply.Click += new EventHandler(buttonApply_Click);
            // 
            // textBoxSecretKey
            // 
            textBoxSecretKey.Location = new Point(168, 30);
            textBoxSecretKey.Name = "textBoxSecretKey";
            textBoxSecretKey.PasswordChar = '*';
            textBoxSecretKey.Size = new Size(298, 22);
            textBoxSecretKey.TabIndex = 0;
            // 
            // buttonCopyIdentity
            // 
            buttonCopyIdentity.Location = new Point(643, 25);
            buttonCopyIdentity.Name = "buttonCopyIdentity";
            buttonCopyIdentity.Size = new Size(52, 23);
            buttonCopyIdentity.TabIndex = 20;
            buttonCopyIdentity.Text = "Copy";
            buttonCopyIdentity.UseVisualStyleBackColor = true;
            buttonCopyIdentity.Click += new EventHandler(buttonCopyIdentity_Click);
            // 
            // buttonCopyPass
            // 
            buttonCopyPass.Location = new Point(643, 66);
            buttonCopyPass.Name = "buttonCopyPass";
            buttonCopyPass.Size = new Size(52, 23);
            buttonCopyPass.TabIndex = 21;
            buttonCopyPass.Text = "Copy";
            buttonCopyPass.UseVisualStyleBackColor = true;
            buttonCopyPass.Click += new EventHandler(buttonCopyPass_Click);
            // 
            // AddSecretForm
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(790, 578);
            Controls.Add(groupBox2);
            Controls.Add(btnCancel);
            Controls.Add(btnSaveSecret);
            Controls.Add(label4);
            Controls.Add(textSecDesc);
            Controls.Add(label3);
            Controls.Add(comboProjects);
            Controls.Add(label2);
            Controls.Add(textSecName);
            Controls.Add(groupBox1);
            Name = "AddSecretForm";
            Text = "AddSecretForm";
            Load += new EventHandler(AddSecretForm_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


    }
}
