namespace Hamqusharot
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btnMefaresh = new System.Windows.Forms.Button();
            this.btnMain = new System.Windows.Forms.Button();
            this.txtMefareshText = new System.Windows.Forms.TextBox();
            this.txtMainText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dlgMefaresh = new System.Windows.Forms.OpenFileDialog();
            this.dlgMain = new System.Windows.Forms.OpenFileDialog();
            this.btnOpenFiles = new System.Windows.Forms.Button();
            this.gbFiles = new System.Windows.Forms.GroupBox();
            this.gbStyle = new System.Windows.Forms.GroupBox();
            this.cbAllStyles = new System.Windows.Forms.ComboBox();
            this.btnPutKishurim = new System.Windows.Forms.Button();
            this.lblInMefaresh = new System.Windows.Forms.Label();
            this.lblInMain = new System.Windows.Forms.Label();
            this.lblBamefaresh = new System.Windows.Forms.Label();
            this.lblBarashi = new System.Windows.Forms.Label();
            this.gbMissing = new System.Windows.Forms.GroupBox();
            this.clbMissingKishurim = new System.Windows.Forms.CheckedListBox();
            this.gbSwitch = new System.Windows.Forms.GroupBox();
            this.txtCodeToSwitch = new System.Windows.Forms.TextBox();
            this.btnSwitchCode = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.אפשרויותToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gbFiles.SuspendLayout();
            this.gbStyle.SuspendLayout();
            this.gbMissing.SuspendLayout();
            this.gbSwitch.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnMefaresh
            // 
            this.btnMefaresh.Image = ((System.Drawing.Image)(resources.GetObject("btnMefaresh.Image")));
            this.btnMefaresh.Location = new System.Drawing.Point(5, 75);
            this.btnMefaresh.Name = "btnMefaresh";
            this.btnMefaresh.Size = new System.Drawing.Size(32, 26);
            this.btnMefaresh.TabIndex = 11;
            this.btnMefaresh.UseVisualStyleBackColor = true;
            this.btnMefaresh.Click += new System.EventHandler(this.btnMefaresh_Click);
            // 
            // btnMain
            // 
            this.btnMain.Image = ((System.Drawing.Image)(resources.GetObject("btnMain.Image")));
            this.btnMain.Location = new System.Drawing.Point(5, 11);
            this.btnMain.Name = "btnMain";
            this.btnMain.Size = new System.Drawing.Size(32, 26);
            this.btnMain.TabIndex = 10;
            this.btnMain.UseVisualStyleBackColor = true;
            this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
            // 
            // txtMefareshText
            // 
            this.txtMefareshText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtMefareshText.Location = new System.Drawing.Point(5, 104);
            this.txtMefareshText.Name = "txtMefareshText";
            this.txtMefareshText.Size = new System.Drawing.Size(155, 20);
            this.txtMefareshText.TabIndex = 9;
            // 
            // txtMainText
            // 
            this.txtMainText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtMainText.Location = new System.Drawing.Point(5, 40);
            this.txtMainText.Name = "txtMainText";
            this.txtMainText.Size = new System.Drawing.Size(155, 20);
            this.txtMainText.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(116, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(39, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "מפרש:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(86, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "טקסט ראשי:";
            // 
            // dlgMefaresh
            // 
            this.dlgMefaresh.Filter = "קבצי וורד|*.doc*|טקסט עשיר|*.rtf|כל הקבצים|*.doc*;*.rtf";
            this.dlgMefaresh.FilterIndex = 3;
            // 
            // dlgMain
            // 
            this.dlgMain.Filter = "קבצי וורד|*.doc*|טקסט עשיר|*.rtf|כל הקבצים|*.doc*;*.rtf";
            this.dlgMain.FilterIndex = 3;
            // 
            // btnOpenFiles
            // 
            this.btnOpenFiles.Enabled = false;
            this.btnOpenFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnOpenFiles.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpenFiles.Location = new System.Drawing.Point(5, 141);
            this.btnOpenFiles.Name = "btnOpenFiles";
            this.btnOpenFiles.Size = new System.Drawing.Size(75, 23);
            this.btnOpenFiles.TabIndex = 12;
            this.btnOpenFiles.Text = "פתח";
            this.btnOpenFiles.UseVisualStyleBackColor = true;
            this.btnOpenFiles.Click += new System.EventHandler(this.btnOpenFiles_Click);
            // 
            // gbFiles
            // 
            this.gbFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbFiles.Controls.Add(this.txtMefareshText);
            this.gbFiles.Controls.Add(this.label1);
            this.gbFiles.Controls.Add(this.btnOpenFiles);
            this.gbFiles.Controls.Add(this.label2);
            this.gbFiles.Controls.Add(this.btnMefaresh);
            this.gbFiles.Controls.Add(this.txtMainText);
            this.gbFiles.Controls.Add(this.btnMain);
            this.gbFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.gbFiles.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbFiles.Location = new System.Drawing.Point(3, 26);
            this.gbFiles.Name = "gbFiles";
            this.gbFiles.Size = new System.Drawing.Size(166, 170);
            this.gbFiles.TabIndex = 14;
            this.gbFiles.TabStop = false;
            this.gbFiles.Text = "קבצים";
            // 
            // gbStyle
            // 
            this.gbStyle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbStyle.Controls.Add(this.cbAllStyles);
            this.gbStyle.Controls.Add(this.btnPutKishurim);
            this.gbStyle.Enabled = false;
            this.gbStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.gbStyle.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbStyle.Location = new System.Drawing.Point(3, 202);
            this.gbStyle.Name = "gbStyle";
            this.gbStyle.Size = new System.Drawing.Size(166, 77);
            this.gbStyle.TabIndex = 15;
            this.gbStyle.TabStop = false;
            this.gbStyle.Text = "סגנון";
            // 
            // cbAllStyles
            // 
            this.cbAllStyles.DropDownWidth = 150;
            this.cbAllStyles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cbAllStyles.FormattingEnabled = true;
            this.cbAllStyles.Location = new System.Drawing.Point(5, 19);
            this.cbAllStyles.Name = "cbAllStyles";
            this.cbAllStyles.Size = new System.Drawing.Size(155, 21);
            this.cbAllStyles.TabIndex = 14;
            this.cbAllStyles.SelectedIndexChanged += new System.EventHandler(this.cbAllStyles_SelectedIndexChanged);
            // 
            // btnPutKishurim
            // 
            this.btnPutKishurim.Enabled = false;
            this.btnPutKishurim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnPutKishurim.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnPutKishurim.Location = new System.Drawing.Point(5, 48);
            this.btnPutKishurim.Name = "btnPutKishurim";
            this.btnPutKishurim.Size = new System.Drawing.Size(90, 23);
            this.btnPutKishurim.TabIndex = 13;
            this.btnPutKishurim.Text = "שתול קישורים";
            this.btnPutKishurim.UseVisualStyleBackColor = true;
            this.btnPutKishurim.Click += new System.EventHandler(this.btnPutKishurim_Click);
            // 
            // lblInMefaresh
            // 
            this.lblInMefaresh.AutoSize = true;
            this.lblInMefaresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblInMefaresh.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInMefaresh.Location = new System.Drawing.Point(82, 299);
            this.lblInMefaresh.Name = "lblInMefaresh";
            this.lblInMefaresh.Size = new System.Drawing.Size(9, 13);
            this.lblInMefaresh.TabIndex = 18;
            this.lblInMefaresh.Text = "l";
            this.lblInMefaresh.Visible = false;
            // 
            // lblInMain
            // 
            this.lblInMain.AutoSize = true;
            this.lblInMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblInMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblInMain.Location = new System.Drawing.Point(82, 282);
            this.lblInMain.Name = "lblInMain";
            this.lblInMain.Size = new System.Drawing.Size(9, 13);
            this.lblInMain.TabIndex = 17;
            this.lblInMain.Text = "l";
            this.lblInMain.Visible = false;
            // 
            // lblBamefaresh
            // 
            this.lblBamefaresh.AutoSize = true;
            this.lblBamefaresh.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblBamefaresh.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBamefaresh.Location = new System.Drawing.Point(6, 298);
            this.lblBamefaresh.Name = "lblBamefaresh";
            this.lblBamefaresh.Size = new System.Drawing.Size(46, 13);
            this.lblBamefaresh.TabIndex = 16;
            this.lblBamefaresh.Text = "במפרש:";
            this.lblBamefaresh.Visible = false;
            // 
            // lblBarashi
            // 
            this.lblBarashi.AutoSize = true;
            this.lblBarashi.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblBarashi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBarashi.Location = new System.Drawing.Point(9, 282);
            this.lblBarashi.Name = "lblBarashi";
            this.lblBarashi.Size = new System.Drawing.Size(43, 13);
            this.lblBarashi.TabIndex = 15;
            this.lblBarashi.Text = "בראשי:";
            this.lblBarashi.Visible = false;
            // 
            // gbMissing
            // 
            this.gbMissing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMissing.Controls.Add(this.clbMissingKishurim);
            this.gbMissing.Enabled = false;
            this.gbMissing.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.gbMissing.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbMissing.Location = new System.Drawing.Point(3, 314);
            this.gbMissing.Name = "gbMissing";
            this.gbMissing.Size = new System.Drawing.Size(166, 134);
            this.gbMissing.TabIndex = 16;
            this.gbMissing.TabStop = false;
            this.gbMissing.Text = "הכנס חסרים";
            // 
            // clbMissingKishurim
            // 
            this.clbMissingKishurim.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.clbMissingKishurim.FormattingEnabled = true;
            this.clbMissingKishurim.Location = new System.Drawing.Point(5, 15);
            this.clbMissingKishurim.Name = "clbMissingKishurim";
            this.clbMissingKishurim.Size = new System.Drawing.Size(155, 109);
            this.clbMissingKishurim.TabIndex = 0;
            this.clbMissingKishurim.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbMissingKishurim_ItemCheck);
            this.clbMissingKishurim.SelectedIndexChanged += new System.EventHandler(this.clbMissingKishurim_SelectedIndexChanged);
            // 
            // gbSwitch
            // 
            this.gbSwitch.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.gbSwitch.Controls.Add(this.txtCodeToSwitch);
            this.gbSwitch.Controls.Add(this.btnSwitchCode);
            this.gbSwitch.Enabled = false;
            this.gbSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.gbSwitch.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.gbSwitch.Location = new System.Drawing.Point(3, 454);
            this.gbSwitch.Name = "gbSwitch";
            this.gbSwitch.Size = new System.Drawing.Size(166, 45);
            this.gbSwitch.TabIndex = 17;
            this.gbSwitch.TabStop = false;
            this.gbSwitch.Text = "החלף בקוד";
            // 
            // txtCodeToSwitch
            // 
            this.txtCodeToSwitch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtCodeToSwitch.Location = new System.Drawing.Point(104, 18);
            this.txtCodeToSwitch.Name = "txtCodeToSwitch";
            this.txtCodeToSwitch.Size = new System.Drawing.Size(56, 20);
            this.txtCodeToSwitch.TabIndex = 1;
            this.txtCodeToSwitch.Text = "@01";
            // 
            // btnSwitchCode
            // 
            this.btnSwitchCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnSwitchCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSwitchCode.Location = new System.Drawing.Point(5, 16);
            this.btnSwitchCode.Name = "btnSwitchCode";
            this.btnSwitchCode.Size = new System.Drawing.Size(75, 23);
            this.btnSwitchCode.TabIndex = 0;
            this.btnSwitchCode.Text = "החלף";
            this.btnSwitchCode.UseVisualStyleBackColor = true;
            this.btnSwitchCode.Click += new System.EventHandler(this.btnSwitchCode_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.אפשרויותToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(172, 24);
            this.menuStrip1.TabIndex = 19;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // אפשרויותToolStripMenuItem
            // 
            this.אפשרויותToolStripMenuItem.Name = "אפשרויותToolStripMenuItem";
            this.אפשרויותToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.אפשרויותToolStripMenuItem.Text = "אפשרויות";
            this.אפשרויותToolStripMenuItem.Click += new System.EventHandler(this.אפשרויותToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(172, 503);
            this.Controls.Add(this.lblInMefaresh);
            this.Controls.Add(this.lblInMain);
            this.Controls.Add(this.gbSwitch);
            this.Controls.Add(this.gbMissing);
            this.Controls.Add(this.lblBamefaresh);
            this.Controls.Add(this.lblBarashi);
            this.Controls.Add(this.gbStyle);
            this.Controls.Add(this.gbFiles);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(188, 2000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(188, 410);
            this.Name = "Form1";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "המקושרות";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.gbFiles.ResumeLayout(false);
            this.gbFiles.PerformLayout();
            this.gbStyle.ResumeLayout(false);
            this.gbMissing.ResumeLayout(false);
            this.gbSwitch.ResumeLayout(false);
            this.gbSwitch.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnMefaresh;
        private System.Windows.Forms.Button btnMain;
        private System.Windows.Forms.TextBox txtMefareshText;
        private System.Windows.Forms.TextBox txtMainText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog dlgMefaresh;
        private System.Windows.Forms.OpenFileDialog dlgMain;
        private System.Windows.Forms.Button btnOpenFiles;
        private System.Windows.Forms.GroupBox gbFiles;
        private System.Windows.Forms.GroupBox gbStyle;
        private System.Windows.Forms.ComboBox cbAllStyles;
        private System.Windows.Forms.Button btnPutKishurim;
        private System.Windows.Forms.GroupBox gbMissing;
        private System.Windows.Forms.CheckedListBox clbMissingKishurim;
        private System.Windows.Forms.GroupBox gbSwitch;
        private System.Windows.Forms.TextBox txtCodeToSwitch;
        private System.Windows.Forms.Button btnSwitchCode;
        private System.Windows.Forms.Label lblInMefaresh;
        private System.Windows.Forms.Label lblInMain;
        private System.Windows.Forms.Label lblBamefaresh;
        private System.Windows.Forms.Label lblBarashi;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem אפשרויותToolStripMenuItem;
    }
}
