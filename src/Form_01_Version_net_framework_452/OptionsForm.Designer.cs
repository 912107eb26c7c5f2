namespace Hamqusharot
{
    partial class OptionsForm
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
            this.lblStopAfter = new System.Windows.Forms.Label();
            this.txtStopAfter = new System.Windows.Forms.TextBox();
            this.lblWordsForwards = new System.Windows.Forms.Label();
            this.txtWordsForwards = new System.Windows.Forms.TextBox();
            this.lblWordLetterRun = new System.Windows.Forms.Label();
            this.cbWordLetterRun = new System.Windows.Forms.ComboBox();
            this.cbSkipPrevDibbur = new System.Windows.Forms.CheckBox();
            this.cbIgnoreVavYod = new System.Windows.Forms.CheckBox();
            this.cbWordBeforeTab = new System.Windows.Forms.CheckBox();
            this.lblPutKishur = new System.Windows.Forms.Label();
            this.rbPutInStartOfDibbur = new System.Windows.Forms.RadioButton();
            this.rbPutInEndOfDibbur = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lblStopAfter
            // 
            this.lblStopAfter.AutoSize = true;
            this.lblStopAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblStopAfter.Location = new System.Drawing.Point(12, 15);
            this.lblStopAfter.Name = "lblStopAfter";
            this.lblStopAfter.Size = new System.Drawing.Size(150, 13);
            this.lblStopAfter.TabIndex = 0;
            this.lblStopAfter.Text = "עצור אחרי קישורים חסרים ברצף:";
            // 
            // txtStopAfter
            // 
            this.txtStopAfter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtStopAfter.Location = new System.Drawing.Point(196, 12);
            this.txtStopAfter.Name = "txtStopAfter";
            this.txtStopAfter.Size = new System.Drawing.Size(50, 20);
            this.txtStopAfter.TabIndex = 1;
            this.txtStopAfter.Text = "5";
            // 
            // lblWordsForwards
            // 
            this.lblWordsForwards.AutoSize = true;
            this.lblWordsForwards.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblWordsForwards.Location = new System.Drawing.Point(12, 41);
            this.lblWordsForwards.Name = "lblWordsForwards";
            this.lblWordsForwards.Size = new System.Drawing.Size(150, 13);
            this.lblWordsForwards.TabIndex = 2;
            this.lblWordsForwards.Text = "מספר המילים לחיפוש קדימה:";
            // 
            // txtWordsForwards
            // 
            this.txtWordsForwards.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.txtWordsForwards.Location = new System.Drawing.Point(196, 38);
            this.txtWordsForwards.Name = "txtWordsForwards";
            this.txtWordsForwards.Size = new System.Drawing.Size(50, 20);
            this.txtWordsForwards.TabIndex = 3;
            this.txtWordsForwards.Text = "100";
            // 
            // lblWordLetterRun
            // 
            this.lblWordLetterRun.AutoSize = true;
            this.lblWordLetterRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblWordLetterRun.Location = new System.Drawing.Point(12, 67);
            this.lblWordLetterRun.Name = "lblWordLetterRun";
            this.lblWordLetterRun.Size = new System.Drawing.Size(100, 13);
            this.lblWordLetterRun.TabIndex = 4;
            this.lblWordLetterRun.Text = "השוואה לפי:";
            // 
            // cbWordLetterRun
            // 
            this.cbWordLetterRun.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWordLetterRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cbWordLetterRun.Items.AddRange(new object[] {
            "מילה",
            "אות"});
            this.cbWordLetterRun.Location = new System.Drawing.Point(176, 64);
            this.cbWordLetterRun.Name = "cbWordLetterRun";
            this.cbWordLetterRun.Size = new System.Drawing.Size(70, 21);
            this.cbWordLetterRun.TabIndex = 5;
            // 
            // cbSkipPrevDibbur
            // 
            this.cbSkipPrevDibbur.AutoSize = true;
            this.cbSkipPrevDibbur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cbSkipPrevDibbur.Location = new System.Drawing.Point(12, 94);
            this.cbSkipPrevDibbur.Name = "cbSkipPrevDibbur";
            this.cbSkipPrevDibbur.Size = new System.Drawing.Size(130, 17);
            this.cbSkipPrevDibbur.TabIndex = 6;
            this.cbSkipPrevDibbur.Text = "דלג על הדיבור הקודם";
            // 
            // cbIgnoreVavYod
            // 
            this.cbIgnoreVavYod.AutoSize = true;
            this.cbIgnoreVavYod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cbIgnoreVavYod.Location = new System.Drawing.Point(12, 117);
            this.cbIgnoreVavYod.Name = "cbIgnoreVavYod";
            this.cbIgnoreVavYod.Size = new System.Drawing.Size(160, 17);
            this.cbIgnoreVavYod.TabIndex = 7;
            this.cbIgnoreVavYod.Text = "התעלם מו' ומי' בסוף המילה";
            // 
            // cbWordBeforeTab
            // 
            this.cbWordBeforeTab.AutoSize = true;
            this.cbWordBeforeTab.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.cbWordBeforeTab.Location = new System.Drawing.Point(12, 140);
            this.cbWordBeforeTab.Name = "cbWordBeforeTab";
            this.cbWordBeforeTab.Size = new System.Drawing.Size(130, 17);
            this.cbWordBeforeTab.TabIndex = 8;
            this.cbWordBeforeTab.Text = "המילה שלפני הטאב";
            // 
            // lblPutKishur
            // 
            this.lblPutKishur.AutoSize = true;
            this.lblPutKishur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblPutKishur.Location = new System.Drawing.Point(12, 166);
            this.lblPutKishur.Name = "lblPutKishur";
            this.lblPutKishur.Size = new System.Drawing.Size(100, 13);
            this.lblPutKishur.TabIndex = 9;
            this.lblPutKishur.Text = "מקום הקישור:";
            // 
            // rbPutInStartOfDibbur
            // 
            this.rbPutInStartOfDibbur.AutoSize = true;
            this.rbPutInStartOfDibbur.Checked = true;
            this.rbPutInStartOfDibbur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbPutInStartOfDibbur.Location = new System.Drawing.Point(12, 185);
            this.rbPutInStartOfDibbur.Name = "rbPutInStartOfDibbur";
            this.rbPutInStartOfDibbur.Size = new System.Drawing.Size(100, 17);
            this.rbPutInStartOfDibbur.TabIndex = 10;
            this.rbPutInStartOfDibbur.Text = "בתחילת הדיבור";
            // 
            // rbPutInEndOfDibbur
            // 
            this.rbPutInEndOfDibbur.AutoSize = true;
            this.rbPutInEndOfDibbur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.rbPutInEndOfDibbur.Location = new System.Drawing.Point(130, 185);
            this.rbPutInEndOfDibbur.Name = "rbPutInEndOfDibbur";
            this.rbPutInEndOfDibbur.Size = new System.Drawing.Size(90, 17);
            this.rbPutInEndOfDibbur.TabIndex = 11;
            this.rbPutInEndOfDibbur.Text = "בסוף הדיבור";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(260, 215);
            this.Controls.Add(this.rbPutInEndOfDibbur);
            this.Controls.Add(this.rbPutInStartOfDibbur);
            this.Controls.Add(this.lblPutKishur);
            this.Controls.Add(this.cbWordBeforeTab);
            this.Controls.Add(this.cbIgnoreVavYod);
            this.Controls.Add(this.cbSkipPrevDibbur);
            this.Controls.Add(this.cbWordLetterRun);
            this.Controls.Add(this.lblWordLetterRun);
            this.Controls.Add(this.txtWordsForwards);
            this.Controls.Add(this.lblWordsForwards);
            this.Controls.Add(this.txtStopAfter);
            this.Controls.Add(this.lblStopAfter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.RightToLeftLayout = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "אפשרויות";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionsForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label lblStopAfter;
        internal System.Windows.Forms.TextBox txtStopAfter;
        private System.Windows.Forms.Label lblWordsForwards;
        internal System.Windows.Forms.TextBox txtWordsForwards;
        private System.Windows.Forms.Label lblWordLetterRun;
        internal System.Windows.Forms.ComboBox cbWordLetterRun;
        internal System.Windows.Forms.CheckBox cbSkipPrevDibbur;
        internal System.Windows.Forms.CheckBox cbIgnoreVavYod;
        internal System.Windows.Forms.CheckBox cbWordBeforeTab;
        private System.Windows.Forms.Label lblPutKishur;
        internal System.Windows.Forms.RadioButton rbPutInStartOfDibbur;
        private System.Windows.Forms.RadioButton rbPutInEndOfDibbur;
    }
}
