using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASN1Import
{
    partial class Form1
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mNextBtn = new System.Windows.Forms.Button();
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.mHelpBtn = new System.Windows.Forms.Button();
            this.mSplitContainer = new System.Windows.Forms.SplitContainer();
            this.mBackBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).BeginInit();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mNextBtn
            // 
            this.mNextBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mNextBtn.Location = new System.Drawing.Point(228, 11);
            this.mNextBtn.Name = "mNext";
            this.mNextBtn.Size = new System.Drawing.Size(75, 23);
            this.mNextBtn.TabIndex = 0;
            this.mNextBtn.Text = "Next >>";
            this.mNextBtn.UseVisualStyleBackColor = true;
            this.mNextBtn.Click += new System.EventHandler(this.mNext_Click);
            // 
            // mCancelBtn
            // 
            this.mCancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mCancelBtn.CausesValidation = false;
            this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelBtn.Location = new System.Drawing.Point(309, 11);
            this.mCancelBtn.Name = "mCancel";
            this.mCancelBtn.Size = new System.Drawing.Size(75, 23);
            this.mCancelBtn.TabIndex = 14;
            this.mCancelBtn.Text = "Cancel";
            this.mCancelBtn.UseVisualStyleBackColor = true;
            this.mCancelBtn.Click += new System.EventHandler(this.mClose_Click);
            // 
            // mHelpBtn
            // 
            this.mHelpBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mHelpBtn.Location = new System.Drawing.Point(390, 11);
            this.mHelpBtn.Name = "mHelp";
            this.mHelpBtn.Size = new System.Drawing.Size(75, 23);
            this.mHelpBtn.TabIndex = 15;
            this.mHelpBtn.Text = "Help";
            this.mHelpBtn.UseVisualStyleBackColor = true;
            this.mHelpBtn.Click += new System.EventHandler(this.mHelp_Click);
            // 
            // mSplitContainer
            // 
            this.mSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplitContainer.IsSplitterFixed = true;
            this.mSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.mSplitContainer.Name = "splitContainer1";
            this.mSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mSplitContainer.Panel1
            // 
            this.mSplitContainer.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.mSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(6);
            // 
            // mSplitContainer.Panel2
            // 
            this.mSplitContainer.Panel2.Controls.Add(this.mBackBtn);
            this.mSplitContainer.Panel2.Controls.Add(this.mCancelBtn);
            this.mSplitContainer.Panel2.Controls.Add(this.mHelpBtn);
            this.mSplitContainer.Panel2.Controls.Add(this.mNextBtn);
            this.mSplitContainer.Panel2MinSize = 30;
            this.mSplitContainer.Size = new System.Drawing.Size(472, 298);
            this.mSplitContainer.SplitterDistance = 249;
            this.mSplitContainer.TabIndex = 16;
            // 
            // mBackBtn
            // 
            this.mBackBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mBackBtn.Enabled = false;
            this.mBackBtn.Location = new System.Drawing.Point(147, 11);
            this.mBackBtn.Name = "mBack";
            this.mBackBtn.Size = new System.Drawing.Size(75, 23);
            this.mBackBtn.TabIndex = 16;
            this.mBackBtn.Text = "<< Back";
            this.mBackBtn.UseVisualStyleBackColor = true;
            this.mBackBtn.Click += new System.EventHandler(this.mBack_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 288);
            this.Controls.Add(this.mSplitContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(478, 326);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(478, 326);
            this.Name = "Form1";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Northbridge ASN.1 Import Wizard";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Form1_HelpRequested);
            this.mSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mSplitContainer)).EndInit();
            this.mSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
