/*
 * Collects the inputs for the first step: an ASN.1 specification file, an import directory, an
 * encoding, an underlying protocol and up to two multiplexer values. The constructor builds a
 * table from each protocol to its multiplexer names and fills the protocol list from its keys, and
 * on load the first encoding and protocol are selected. A protocol change, by selection or by
 * leaving the box with a different text, runs the refresh. The refresh relabels, enables or
 * disables the two multiplexer fields and switches the first between a fixed pick list and free
 * text. Picking an input file fills an empty import directory with that file's folder, and both
 * paths are mirrored into tooltips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ASN1Import
{
    public class firstStepControl : UserControl
    {
        private GroupBox mInputGrp;
        private Label mInputFilenameLbl;
        public TextBox mInputFilenameTxt;
        private Button mInputFilenameBtn;
        private Label mImportDirectoryLbl;
        public TextBox mImportDirectoryTxt;
        private Button mImportDirectoryBtn;

        private GroupBox mOptionsGrp;
        private Label mEncodingLbl;
        public ComboBox mEncodingCBox;
        private Label mProtocolLbl;
        public ComboBox mProtocolCbox;
        private Label mMultiplexer1Lbl;
        public ComboBox mMultiplexer1CBox;
        private Label mMultiplexer2Lbl;
        public TextBox mMultiplexer2Txt;
        private ErrorProvider mErrorProvider;

        private OpenFileDialog mInputFilenameDlg;
        private FolderBrowserDialog mImportDirectoryDlg;
        private ToolTip mToolTip;

        private IContainer mComponents;
        /// <summary>
        /// Maps each protocol key to the labels of its first and second multiplexer value; the
        /// refresh disables a field whose label here is empty and shows "unused" for it.
        /// </summary>
        private Dictionary<string, System.Tuple<string, string>> mProtocolMultiplexer;
        private string mShownProtocol; // the protocol whose multiplexer fields are shown

        //-----------------------------------------------------------------------
        // CTOR: each underlying protocol with the names of its first and second multiplexer
        // value; "" where the protocol leaves that value unused.

        public firstStepControl(ErrorProvider aErrorProvider)
        {
            // Must run first, because the protocol box filled at the end of the constructor is
            // created there.
            InitializeComponent();
            mErrorProvider = aErrorProvider;
            mProtocolMultiplexer = new Dictionary<string, Tuple<string, string>>();
            mProtocolMultiplexer.Add("wsmp", Tuple.Create("Message ID", "PSID"));
            mProtocolMultiplexer.Add("udp", Tuple.Create("Source Port", "Destination Port"));
            mProtocolMultiplexer.Add("ethernet", Tuple.Create("EtherType", ""));
            // The protocol box lists exactly these keys in drop-down list style, so its Text is
            // only ever empty or one of them, and the dictionary lookup in the refresh cannot
            // miss.
            mProtocolCbox.Items.AddRange(mProtocolMultiplexer.Keys.ToArray());
        }

        // This method is invoked from standard Dispose function
        private void deletecomponents()
        {
            
            // dispose all components
            if (mComponents != null) { mComponents.Dispose(); }
            
        }

        /// <summary>
        /// Disposes the container, which owns the tooltip, and then the base control. The finally
        /// block runs the base dispose even if the container's disposal throws. The error provider
        /// comes from the caller and is not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    deletecomponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /*
            render the model of this Control
        */
        private void InitializeComponent() {
            this.mComponents = new System.ComponentModel.Container();
            this.mOptionsGrp = new System.Windows.Forms.GroupBox();
            this.mMultiplexer1CBox = new System.Windows.Forms.ComboBox();
            this.mMultiplexer2Txt = new System.Windows.Forms.TextBox();
            this.mMultiplexer2Lbl = new System.Windows.Forms.Label();
            this.mMultiplexer1Lbl = new System.Windows.Forms.Label();
            this.mProtocolCbox = new System.Windows.Forms.ComboBox();
            this.mProtocolLbl = new System.Windows.Forms.Label();
            this.mEncodingLbl = new System.Windows.Forms.Label();
            this.mEncodingCBox = new System.Windows.Forms.ComboBox();
            this.mImportDirectoryBtn = new System.Windows.Forms.Button();
            this.mImportDirectoryTxt = new System.Windows.Forms.TextBox();
            this.mImportDirectoryLbl = new System.Windows.Forms.Label();
            this.mInputGrp = new System.Windows.Forms.GroupBox();
            this.mInputFilenameLbl = new System.Windows.Forms.Label();
            this.mInputFilenameTxt = new System.Windows.Forms.TextBox();
            this.mInputFilenameBtn = new System.Windows.Forms.Button();
            this.mInputFilenameDlg = new System.Windows.Forms.OpenFileDialog();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.mComponents);
            this.mImportDirectoryDlg = new System.Windows.Forms.FolderBrowserDialog();
            this.mOptionsGrp.SuspendLayout();
            this.mInputGrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOptionsGrp
            // 
            this.mOptionsGrp.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mOptionsGrp.Controls.Add(this.mMultiplexer1CBox);
            this.mOptionsGrp.Controls.Add(this.mMultiplexer2Txt);
            this.mOptionsGrp.Controls.Add(this.mMultiplexer2Lbl);
            this.mOptionsGrp.Controls.Add(this.mMultiplexer1Lbl);
            this.mOptionsGrp.Controls.Add(this.mProtocolCbox);
            this.mOptionsGrp.Controls.Add(this.mProtocolLbl);
            this.mOptionsGrp.Controls.Add(this.mEncodingLbl);
            this.mOptionsGrp.Controls.Add(this.mEncodingCBox);
            this.mOptionsGrp.Location = new System.Drawing.Point(3, 106);
            this.mOptionsGrp.Name = "mOptionsGrp";
            this.mOptionsGrp.Size = new System.Drawing.Size(487, 120);
            this.mOptionsGrp.TabIndex = 19;
            this.mOptionsGrp.TabStop = false;
            this.mOptionsGrp.Text = "Options";
            // 
            // mMultiplexer1CBox
            // 
            this.mMultiplexer1CBox.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mMultiplexer1CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.mMultiplexer1CBox.FormattingEnabled = true;
            this.mMultiplexer1CBox.Location = new System.Drawing.Point(191, 67);
            this.mMultiplexer1CBox.Name = "mMultiplexer1CBox";
            this.mMultiplexer1CBox.Size = new System.Drawing.Size(185, 21);
            this.mMultiplexer1CBox.TabIndex = 5;
            this.mMultiplexer1CBox.Text = "*";
            // 
            // mMultiplexer2Txt
            // 
            this.mMultiplexer2Txt.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mMultiplexer2Txt.Location = new System.Drawing.Point(191, 91);
            this.mMultiplexer2Txt.Name = "mMultiplexer2Txt";
            this.mMultiplexer2Txt.Size = new System.Drawing.Size(185, 20);
            this.mMultiplexer2Txt.TabIndex = 7;
            this.mMultiplexer2Txt.Text = "*";
            this.mMultiplexer2Txt.Validating += new System.ComponentModel.CancelEventHandler(this.mMultiplexer2Val_Validating);
            // 
            // mMultiplexer2Lbl
            // 
            this.mMultiplexer2Lbl.AutoSize = true;
            this.mMultiplexer2Lbl.Location = new System.Drawing.Point(6, 94);
            this.mMultiplexer2Lbl.Name = "mMultiplexer2Lbl";
            this.mMultiplexer2Lbl.Size = new System.Drawing.Size(156, 13);
            this.mMultiplexer2Lbl.TabIndex = 6;
            this.mMultiplexer2Lbl.Text = "2. Multiplexer-Value of Protocol:";
            // 
            // mMultiplexer1Lbl
            // 
            this.mMultiplexer1Lbl.AutoSize = true;
            this.mMultiplexer1Lbl.Location = new System.Drawing.Point(6, 70);
            this.mMultiplexer1Lbl.Name = "mMultiplexer1Lbl";
            this.mMultiplexer1Lbl.Size = new System.Drawing.Size(156, 13);
            this.mMultiplexer1Lbl.TabIndex = 4;
            this.mMultiplexer1Lbl.Text = "1. Multiplexer-Value of Protocol:";
            // 
            // mProtocolCbox
            // 
            this.mProtocolCbox.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mProtocolCbox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mProtocolCbox.FormattingEnabled = true;
            this.mProtocolCbox.Location = new System.Drawing.Point(191, 42);
            this.mProtocolCbox.Name = "mProtocolCbox";
            this.mProtocolCbox.Size = new System.Drawing.Size(185, 21);
            this.mProtocolCbox.TabIndex = 3;
            this.mProtocolCbox.SelectedIndexChanged += new System.EventHandler(this.mProtocolCbox_SelectedIndexChanged);
            this.mProtocolCbox.Leave += new System.EventHandler(this.mProtocolCbox_Leave_1);
            // 
            // mProtocolLbl
            // 
            this.mProtocolLbl.AutoSize = true;
            this.mProtocolLbl.Location = new System.Drawing.Point(6, 45);
            this.mProtocolLbl.Name = "mProtocolLbl";
            this.mProtocolLbl.Size = new System.Drawing.Size(102, 13);
            this.mProtocolLbl.TabIndex = 2;
            this.mProtocolLbl.Text = "Underlying Protocol:";
            // 
            // mEncodingLbl
            // 
            this.mEncodingLbl.AutoSize = true;
            this.mEncodingLbl.Location = new System.Drawing.Point(6, 21);
            this.mEncodingLbl.Name = "mEncodingLbl";
            this.mEncodingLbl.Size = new System.Drawing.Size(55, 13);
            this.mEncodingLbl.TabIndex = 0;
            this.mEncodingLbl.Text = "Encoding:";
            // 
            // mEncodingCBox
            // 
            this.mEncodingCBox.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mEncodingCBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mEncodingCBox.FormattingEnabled = true;
            this.mEncodingCBox.Items.AddRange(new object[] {
            "per (unaligned)",
            "ber"});
            this.mEncodingCBox.Location = new System.Drawing.Point(191, 18);
            this.mEncodingCBox.Name = "mEncodingCBox";
            this.mEncodingCBox.Size = new System.Drawing.Size(185, 21);
            this.mEncodingCBox.TabIndex = 1;
            // 
            // mImportDirectoryBtn
            // 
            this.mImportDirectoryBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mImportDirectoryBtn.Location = new System.Drawing.Point(443, 51);
            this.mImportDirectoryBtn.Name = "mImportDirectoryBtn";
            this.mImportDirectoryBtn.Size = new System.Drawing.Size(38, 23);
            this.mImportDirectoryBtn.TabIndex = 9;
            this.mImportDirectoryBtn.Text = "...";
            this.mImportDirectoryBtn.UseVisualStyleBackColor = true;
            this.mImportDirectoryBtn.Click += new System.EventHandler(this.OpenImportDirectory_Click);
            // 
            // mImportDirectoryTxt
            // 
            this.mImportDirectoryTxt.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mImportDirectoryTxt.Location = new System.Drawing.Point(191, 53);
            this.mImportDirectoryTxt.Name = "mImportDirectoryTxt";
            this.mImportDirectoryTxt.Size = new System.Drawing.Size(246, 20);
            this.mImportDirectoryTxt.TabIndex = 8;
            this.mImportDirectoryTxt.TextChanged += new System.EventHandler(this.mImportDirectoryTxt_TextChanged);
            // 
            // mImportDirectoryLbl
            // 
            this.mImportDirectoryLbl.AutoSize = true;
            this.mImportDirectoryLbl.Location = new System.Drawing.Point(6, 56);
            this.mImportDirectoryLbl.Name = "mImportDirectoryLbl";
            this.mImportDirectoryLbl.Size = new System.Drawing.Size(82, 13);
            this.mImportDirectoryLbl.TabIndex = 7;
            this.mImportDirectoryLbl.Text = "Import directory:";
            // 
            // mInputGrp
            // 
            this.mInputGrp.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mInputGrp.Controls.Add(this.mImportDirectoryBtn);
            this.mInputGrp.Controls.Add(this.mInputFilenameLbl);
            this.mInputGrp.Controls.Add(this.mImportDirectoryTxt);
            this.mInputGrp.Controls.Add(this.mImportDirectoryLbl);
            this.mInputGrp.Controls.Add(this.mInputFilenameTxt);
            this.mInputGrp.Controls.Add(this.mInputFilenameBtn);
            this.mInputGrp.Location = new System.Drawing.Point(3, 9);
            this.mInputGrp.Name = "mInputGrp";
            this.mInputGrp.Size = new System.Drawing.Size(487, 91);
            this.mInputGrp.TabIndex = 17;
            this.mInputGrp.TabStop = false;
            this.mInputGrp.Text = "Input";
            // 
            // mInputFilenameLbl
            // 
            this.mInputFilenameLbl.AutoSize = true;
            this.mInputFilenameLbl.Location = new System.Drawing.Point(6, 26);
            this.mInputFilenameLbl.Name = "mInputFilenameLbl";
            this.mInputFilenameLbl.Size = new System.Drawing.Size(105, 13);
            this.mInputFilenameLbl.TabIndex = 3;
            this.mInputFilenameLbl.Text = "ASN.1-Specification:";
            // 
            // mInputFilenameTxt
            // 
            this.mInputFilenameTxt.Anchor = ((((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left))
            | System.Windows.Forms.AnchorStyles.Right));
            this.mInputFilenameTxt.Location = new System.Drawing.Point(191, 26);
            this.mInputFilenameTxt.Name = "mInputFilenameTxt";
            this.mInputFilenameTxt.Size = new System.Drawing.Size(246, 20);
            this.mInputFilenameTxt.TabIndex = 1;
            this.mInputFilenameTxt.TextChanged += new System.EventHandler(this.mInputFilename_TextChanged);
            this.mInputFilenameTxt.Leave += new System.EventHandler(this.mInputFilename_Leave);
            // 
            // mInputFilenameBtn
            // 
            this.mInputFilenameBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mInputFilenameBtn.Location = new System.Drawing.Point(443, 24);
            this.mInputFilenameBtn.Name = "mInputFilenameBtn";
            this.mInputFilenameBtn.Size = new System.Drawing.Size(38, 23);
            this.mInputFilenameBtn.TabIndex = 2;
            this.mInputFilenameBtn.Text = "...";
            this.mInputFilenameBtn.UseVisualStyleBackColor = true;
            this.mInputFilenameBtn.Click += new System.EventHandler(this.OpenInputFilename_Click);
            // 
            // mInputFilenameDlg
            // 
            this.mInputFilenameDlg.FileName = "*.asn1; *.asn";
            this.mInputFilenameDlg.Filter = "ASN.1 files (*.asn1,*.asn)|*.asn;*.asn1|All files (*.*)|*.*";
            // 
            // firstStepControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mOptionsGrp);
            this.Controls.Add(this.mInputGrp);
            this.Name = "firstStepControl";
            this.Size = new System.Drawing.Size(493, 251);
            this.Load += new System.EventHandler(this.firstStepControl_Load);
            this.mOptionsGrp.ResumeLayout(false);
            this.mOptionsGrp.PerformLayout();
            this.mInputGrp.ResumeLayout(false);
            this.mInputGrp.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Leaving the protocol box refreshes too, in addition to the selection change, but only
        /// for another protocol, so that the values entered are kept.
        /// </summary>
        private void mProtocolCbox_Leave_1(object sender, EventArgs e)
        {
            // SelectedIndexChanged already refreshes on a real change, so this only catches a
            // protocol text that differs from the one whose fields are shown. Refreshing for the
            // same protocol would reset the first value to "*" or rebind its list, and the entry
            // would be lost.
            if (!mProtocolCbox.Text.Equals(mShownProtocol))
                this.firstStepControl_RefreshMultiplexerNames();
        }


        private void mProtocolCbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.firstStepControl_RefreshMultiplexerNames();
        }

        /// <summary>
        /// Accepts any value int.TryParse reads, negatives included, or the literal "*". For
        /// example, "-5" and "*" pass, while "abc" sets the error on the first multiplexer box and
        /// cancels, which keeps focus in the control.
        /// </summary>
        private void mMultiplexer1Val_Validating(object sender, CancelEventArgs e)
        {
            int num;
            if (!int.TryParse(((TextBox)sender).Text, out num) && !((TextBox)sender).Text.Equals("*"))
            {
                this.mErrorProvider.SetError(this.mMultiplexer1CBox, "Invalid value! Please enter a number or \"*\".");
                e.Cancel = true;
            }
            else
            {
                this.mErrorProvider.SetError(this.mMultiplexer1CBox, "");
            }
        }



        private void mMultiplexer2Val_Validating(object sender, CancelEventArgs e)
        {
            uint num;
            // Only unsigned integers or "*" pass. "80" and "*" clear the error, while "-1" or "x"
            // set it on the second field and cancel validation, so focus stays there until the
            // value is fixed.
            if (!uint.TryParse(((TextBox)sender).Text, out num) && !((TextBox)sender).Text.Equals("*"))
            {
                this.mErrorProvider.SetError(this.mMultiplexer2Txt, "Invalid value! Please enter a number or \"*\".");
                e.Cancel = true;
            }
            else
            {
                this.mErrorProvider.SetError(this.mMultiplexer2Txt, "");
            }
        }

        private void firstStepControl_Load(object sender, EventArgs e)
        {
            // The guards keep SelectedIndex from being set to 0 on an empty list, which would
            // throw.
            if (mEncodingCBox.Items.Count > 0)
            {
                mEncodingCBox.SelectedIndex = 0;
            }

            if (mProtocolCbox.Items.Count > 0)
            {
                mProtocolCbox.SelectedIndex = 0;
            }

            // Setting the protocol index above already raises SelectedIndexChanged and refreshes.
            // This call also covers an empty protocol list, where the refresh restores the generic
            // labels and enables both fields.
            firstStepControl_RefreshMultiplexerNames();
        }

        private void firstStepControl_RefreshMultiplexerNames()
        {
            // Recorded before any return so that the Leave handler can compare against it.
            mShownProtocol = mProtocolCbox.Text;
            if (!mProtocolCbox.Text.Equals(""))
            {
                Tuple<string, string> tuple = mProtocolMultiplexer[mProtocolCbox.Text];
                if (mProtocolCbox.Text.Equals("wsmp"))
                {
                    // For "wsmp" the first value is picked from a fixed list of 17 message
                    // entries, each numbered by its array index. DropDownList style, set after
                    // binding, limits input to those entries.
                    mMultiplexer1CBox.DropDownStyle = ComboBoxStyle.DropDown;
                    String[] datasource = new string[17];
					datasource[0] = "(0) Reserved";
					datasource[1] = "(1) AlaCarte";
					datasource[2] = "(2) BasicSafetyMessage";
					datasource[3] = "(3) BasicSafetyMessageVerbose";
					datasource[4] = "(4) CommonSafetyRequest";
					datasource[5] = "(5) EmergencyVehicleAlert";
					datasource[6] = "(6) IntersectionCollisionAlert";
					datasource[7] = "(7) MapData";
					datasource[8] = "(8) NMEA-Corrections";
					datasource[9] = "(9) ProbeDataManagement";
					datasource[10]= "(10) ProbeVehicleData";
					datasource[11]= "(11) RoadSideAlert";
					datasource[12]= "(12) RTCM-Corrections";
					datasource[13]= "(13) SignalPhaseAndTime";
					datasource[14]= "(14) SignalRequestMessage";
					datasource[15]= "(15) SignalStatusMessage";
					datasource[16]= "(16) TravelerInformation";
					
					mMultiplexer1CBox.DataSource = datasource;
                    mMultiplexer1CBox.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                else
                {
                    // Simple style lets the user type any value; the pick list set for "wsmp" is
                    // unbound first.
                    mMultiplexer1CBox.DataSource = null;
                    mMultiplexer1CBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
                    mMultiplexer1CBox.Text = "*";
                }
                // For example, "ethernet" maps to ("EtherType", ""), so the first label reads
                // "EtherType:" and is enabled, while the second field and label are disabled and
                // read "unused"; "udp" enables both.
                if (tuple.Item1.Equals(""))
                {
                    mMultiplexer1CBox.Enabled = false;
                    mMultiplexer1Lbl.Text = "unused";
                    mMultiplexer1Lbl.Enabled = false;
                }
                else
                {
                    mMultiplexer1CBox.Enabled = true;
                    mMultiplexer1Lbl.Text = tuple.Item1 + ":";
                    mMultiplexer1Lbl.Enabled = true;
                }
                if (tuple.Item2.Equals(""))
                {
                    mMultiplexer2Txt.Enabled = false;
                    mMultiplexer2Lbl.Text = "unused";
                    mMultiplexer2Lbl.Enabled = false;
                    return;
                }
                else
                {
                    mMultiplexer2Txt.Enabled = true;
                    mMultiplexer2Lbl.Text = tuple.Item2 + ":";
                    mMultiplexer2Lbl.Enabled = true;
                    return;
                }
            }
            // Reached only when no protocol is selected: both fields are enabled and the labels
            // return to their generic numbered text.
            mMultiplexer1CBox.Enabled = true;
            mMultiplexer1Lbl.Enabled = true;
            mMultiplexer2Txt.Enabled = true;
            mMultiplexer2Lbl.Enabled = true;
            mMultiplexer1Lbl.Text = "1. Multiplexer-Wert des Protokolls";
            mMultiplexer2Lbl.Text = "2. Multiplexer-Wert des Protokolls";
        }

        /// <summary>
        /// Copies the chosen file into the text box. Only when the import directory is still empty
        /// is it filled with that file's folder, so C:\specs\a.asn gives C:\specs; a null or empty
        /// folder result leaves the box untouched.
        /// </summary>
        private void OpenInputFilename_Click(object sender, EventArgs e)
        {
            if (mInputFilenameDlg.ShowDialog() == DialogResult.OK)
            {
                mInputFilenameTxt.Text = mInputFilenameDlg.FileName;
                // set same directory as import directory if of the textbox is empty
                if (mImportDirectoryTxt.Text.Length == 0)
                {
                    var inputDirectory = System.IO.Path.GetDirectoryName(mInputFilenameTxt.Text);
                    if (!(string.IsNullOrEmpty(inputDirectory)))
                    {
                        mImportDirectoryTxt.Text = inputDirectory;
                    }
                }
            }
        }

        private void OpenImportDirectory_Click(object sender, EventArgs e)
        {
            // The dialog starts at the typed directory when one is present; cancelling leaves the
            // text unchanged.
            if (!string.IsNullOrEmpty(mImportDirectoryTxt.Text))
            {
                mImportDirectoryDlg.SelectedPath = mImportDirectoryTxt.Text;
            }
            if (mImportDirectoryDlg.ShowDialog() == DialogResult.OK)
            {
                mImportDirectoryTxt.Text = mImportDirectoryDlg.SelectedPath;                
            }
        }

        private void mInputFilename_TextChanged(object sender, EventArgs e)
        {
            // The tooltip shows the full path, which can be longer than the box displays.
            mToolTip.SetToolTip(mInputFilenameTxt, mInputFilenameTxt.Text);
        }

        private void mInputFilename_Leave(object sender, EventArgs e)
        {
            // Does the same fill-in as picking a file, but for a typed name. It runs on leaving
            // the box, and only when a name exists and the directory box is empty, so a directory
            // already set is not overwritten.
            if (mImportDirectoryTxt.Text.Length == 0 && mInputFilenameTxt.Text.Length > 0)
            {
                // set same directory as the input filename if of the textbox is empty
                var inputDirectory = System.IO.Path.GetDirectoryName(mInputFilenameTxt.Text);
                if (!(string.IsNullOrEmpty(inputDirectory)))
                {
                    mImportDirectoryTxt.Text = inputDirectory;
                }
            }
        }

        private void mImportDirectoryTxt_TextChanged(object sender, EventArgs e)
        {
            // Keeps the tooltip in step with the directory text, as for the input file.
            mToolTip.SetToolTip(mImportDirectoryTxt, mImportDirectoryTxt.Text);
        }
    }
}
