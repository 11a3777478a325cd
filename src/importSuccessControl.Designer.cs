using System;
using System.Drawing;
using System.Windows.Forms;

namespace ASN1Import
{
    public partial class importSuccessControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox mSuccessPic;
        private System.Windows.Forms.Label mSuccessLbl;
        private System.Windows.Forms.PictureBox mAttentionPic;
        private System.Windows.Forms.Label mAttentionLbl;
        private System.Windows.Forms.Label mOutputDirLbl;
        private System.Windows.Forms.TextBox mOutputDirTxt;
        private System.Windows.Forms.Button mOutputDirBtn;
        private System.Windows.Forms.ToolTip toolTip;


        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(aDisposing);
        }


        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(importSuccessControl));
            this.mOutputDirBtn = new System.Windows.Forms.Button();
            this.mOutputDirTxt = new System.Windows.Forms.TextBox();
            this.mOutputDirLbl = new System.Windows.Forms.Label();
            this.mSuccessPic = new System.Windows.Forms.PictureBox();
            this.mSuccessLbl = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mAttentionPic = new System.Windows.Forms.PictureBox();
            this.mAttentionLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mSuccessPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttentionPic)).BeginInit();
            this.SuspendLayout();
            // 
            // mOutputDirBtn
            // 
            this.mOutputDirBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mOutputDirBtn.Image = ((System.Drawing.Image)(resources.GetObject("mOutputDirBtn.Image")));
            this.mOutputDirBtn.Location = new System.Drawing.Point(407, 120);
            this.mOutputDirBtn.Name = "mOutputDirBtn";
            this.mOutputDirBtn.Size = new System.Drawing.Size(30, 23);
            this.mOutputDirBtn.TabIndex = 22;
            this.mOutputDirBtn.UseVisualStyleBackColor = true;
            this.mOutputDirBtn.Click += new System.EventHandler(this.OpenOutputDirectory_Click);
            // 
            // mOutputDirTxt
            // 
            this.mOutputDirTxt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mOutputDirTxt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.mOutputDirTxt.Location = new System.Drawing.Point(13, 122);
            this.mOutputDirTxt.Name = "txtGenDirectory";
            this.mOutputDirTxt.ReadOnly = true;
            this.mOutputDirTxt.Size = new System.Drawing.Size(389, 20);
            this.mOutputDirTxt.TabIndex = 21;
            // 
            // mOutputDirLbl
            // 
            this.mOutputDirLbl.AutoSize = true;
            this.mOutputDirLbl.Location = new System.Drawing.Point(10, 103);
            this.mOutputDirLbl.Name = "lblCAPLPath";
            this.mOutputDirLbl.Size = new System.Drawing.Size(133, 13);
            this.mOutputDirLbl.TabIndex = 20;
            this.mOutputDirLbl.Text = "Directory to generated files";
            // 
            // mSuccessPic
            // 
            this.mSuccessPic.Image = ((System.Drawing.Image)(resources.GetObject("mSuccessPic.Image")));
            this.mSuccessPic.Location = new System.Drawing.Point(13, 16);
            this.mSuccessPic.Name = "mSuccessPic";
            this.mSuccessPic.Size = new System.Drawing.Size(17, 18);
            this.mSuccessPic.TabIndex = 16;
            this.mSuccessPic.TabStop = false;
            // 
            // mSuccessLbl
            // 
            this.mSuccessLbl.AutoSize = true;
            this.mSuccessLbl.Location = new System.Drawing.Point(36, 18);
            this.mSuccessLbl.Name = "label1";
            this.mSuccessLbl.Size = new System.Drawing.Size(141, 13);
            this.mSuccessLbl.TabIndex = 15;
            this.mSuccessLbl.Text = "ASN.1 imported successfully";
            // 
            // mAttentionPic
            // 
            this.mAttentionPic.Image = ((System.Drawing.Image)(resources.GetObject("mAttentionPic.Image")));
            this.mAttentionPic.Location = new System.Drawing.Point(13, 39);
            this.mAttentionPic.Name = "mAttentionPic";
            this.mAttentionPic.Size = new System.Drawing.Size(17, 18);
            this.mAttentionPic.TabIndex = 24;
            this.mAttentionPic.TabStop = false;
            // 
            // mAttentionLbl
            // 
            this.mAttentionLbl.AutoSize = true;
            this.mAttentionLbl.Location = new System.Drawing.Point(36, 41);
            this.mAttentionLbl.Name = "lblConfigReloadMsg";
            this.mAttentionLbl.Size = new System.Drawing.Size(321, 26);
            this.mAttentionLbl.TabIndex = 23;
            this.mAttentionLbl.Text = "Please add the generated database ASNV_Configuration.xml to an\r\n Ath channel in t" +
                "he CANoe / CANalyzer configuration";
            // 
            // importSuccessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mAttentionPic);
            this.Controls.Add(this.mAttentionLbl);
            this.Controls.Add(this.mOutputDirBtn);
            this.Controls.Add(this.mOutputDirTxt);
            this.Controls.Add(this.mOutputDirLbl);
            this.Controls.Add(this.mSuccessPic);
            this.Controls.Add(this.mSuccessLbl);
            this.Name = "importSuccessControl";
            this.Size = new System.Drawing.Size(440, 224);
            ((System.ComponentModel.ISupportInitialize)(this.mSuccessPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAttentionPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
