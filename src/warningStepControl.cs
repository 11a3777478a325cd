/*
 * A wizard page showing a caption over a list of messages, filled once from the constructor's
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ASN1Import
{
    //-----------------------------------------------------------------------
    // A page that lists the converter's warnings or semantic errors under a caption.

    public class warningStepControl : UserControl
    {
        private Label mCaptionLbl;
        private ListBox mMessagesLst;

        //-----------------------------------------------------------------------
        // CTOR

        public warningStepControl(string aCaption, List<string> aMessages)
        {
            InitializeComponent();
            mCaptionLbl.Text = aCaption;
            // ToArray copies the messages, so later changes to the list don't reach the page.
            mMessagesLst.Items.AddRange(aMessages.ToArray());
        }

        private void InitializeComponent()
        {
            this.mCaptionLbl = new System.Windows.Forms.Label();
            this.mMessagesLst = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // mCaptionLbl
            // 
            this.mCaptionLbl.AutoSize = true;
            this.mCaptionLbl.Location = new System.Drawing.Point(3, 10);
            this.mCaptionLbl.Name = "mCaptionLbl";
            this.mCaptionLbl.TabIndex = 0;
            // 
            // mMessagesLst
            // 
            this.mMessagesLst.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mMessagesLst.HorizontalScrollbar = true;
            this.mMessagesLst.Location = new System.Drawing.Point(6, 30);
            this.mMessagesLst.Name = "mMessagesLst";
            this.mMessagesLst.Size = new System.Drawing.Size(434, 186);
            this.mMessagesLst.TabIndex = 1;
            // 
            // warningStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMessagesLst);
            this.Controls.Add(this.mCaptionLbl);
            this.Name = "warningStepControl";
            this.Size = new System.Drawing.Size(446, 224);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
