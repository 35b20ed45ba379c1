namespace DevDiaryControls
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainControl1 = new DevDiaryControls.MainControl();
            this.labelAIStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mainControl1
            // 
            this.mainControl1.Location = new System.Drawing.Point(1, 5);
            this.mainControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.mainControl1.Name = "mainControl1";
            this.mainControl1.Size = new System.Drawing.Size(1744, 937);
            this.mainControl1.TabIndex = 0;
            this.mainControl1.Load += new System.EventHandler(this.mainControl1_Load);
            // 
            // labelAIStatus
            // 
            this.labelAIStatus.AutoSize = true;
            this.labelAIStatus.Location = new System.Drawing.Point(739, 95);
            this.labelAIStatus.Name = "labelAIStatus";
            this.labelAIStatus.Size = new System.Drawing.Size(44, 16);
            this.labelAIStatus.TabIndex = 1;
            this.labelAIStatus.Text = "label1";
            this.labelAIStatus.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1440, 953);
            this.Controls.Add(this.labelAIStatus);
            this.Controls.Add(this.mainControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MainForm";
            this.Text = "Digital Brain";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MainControl mainControl1;
        private System.Windows.Forms.Label labelAIStatus;
    }
}
