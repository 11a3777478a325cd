/*
 * Lets the user pick the data type of the protocol data from a type list and shows the resulting
 * protocol designator. The constructor fills the chooser once, and toggling the complex-only box
 * rebuilds the list. Each rebuild or selection change rewrites the read-only designator from the
 * selected entry.
 */
using System;

namespace ASN1Import
{
    public partial class secondStepControl : System.Windows.Forms.UserControl
    {
		private VConverter mConverter;
		public VTypeList mTypeList;
		private System.Windows.Forms.Label mChooserLbl1;
		private System.Windows.Forms.Label mChooserLbl2;
		public System.Windows.Forms.ComboBox mChooserCBox;
		private System.Windows.Forms.CheckBox mChooserChkBox;
		private System.Windows.Forms.Label mProtocolDesignatorLbl1;
		private System.Windows.Forms.TextBox mProtocolDesignatorTxt;
		private System.Windows.Forms.Label mProtocolDesignatorLbl2;
		private System.Windows.Forms.ErrorProvider mErrorProvider;

        private System.ComponentModel.Container components = null;

		//-----------------------------------------------------------------------
		// CTOR

		public secondStepControl(VConverter aConverter, VTypeList aTypeList, System.Windows.Forms.ErrorProvider aErrorProvider)
		{
			// Must come before the refresh below, which reads the checkbox and fills the combo box
			// created here; the checkbox starts ticked, so the first list shows complex types
			// only.
			InitializeComponent();
			mConverter = aConverter;
			mTypeList = aTypeList;
			mErrorProvider = aErrorProvider;
			mChooserCBoxRefresh();
		}

		// Lists the types, only the complex ones while the box is ticked, and selects the first.
		private void mChooserCBoxRefresh()
		{
			mChooserCBox.Items.Clear();
			foreach (VTypeList.Entry type in mTypeList)
				if (type.mComplex || !mChooserChkBox.Checked)
					mChooserCBox.Items.Add(new VTypeListItem(type.mModule, type.mName, type.mKey));
			// Selecting index 0 fires SelectedIndexChanged, which refreshes the designator; the
			// explicit call after it also clears the designator when no type passed the filter.
			if (mChooserCBox.Items.Count > 0)
				mChooserCBox.SelectedIndex = 0;
			mProtocolDesignatorRefresh();
		}

		// This method is invoked from standard Dispose function
		private void deletecomponents()
		{
			if (components != null)
				components.Dispose();
		}

        private void InitializeComponent()
        {
			this.mChooserCBox = new System.Windows.Forms.ComboBox();
			this.mChooserLbl1 = new System.Windows.Forms.Label();
			this.mChooserChkBox = new System.Windows.Forms.CheckBox();
			this.mProtocolDesignatorLbl2 = new System.Windows.Forms.Label();
			this.mChooserLbl2 = new System.Windows.Forms.Label();
			this.mProtocolDesignatorLbl1 = new System.Windows.Forms.Label();
			this.mProtocolDesignatorTxt = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// mChooserCBox
			// 
			this.mChooserCBox.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.mChooserCBox.FormattingEnabled = true;
			this.mChooserCBox.Location = new System.Drawing.Point(8, 45);
			this.mChooserCBox.Name = "mChooserCBox";
			this.mChooserCBox.Size = new System.Drawing.Size(414, 21);
			this.mChooserCBox.TabIndex = 4;
			this.mChooserCBox.SelectedIndexChanged += new System.EventHandler(this.mChooserCBox_SelectedIndexChanged);
			// 
			// mChooserLbl1
			// 
			this.mChooserLbl1.AutoSize = true;
			this.mChooserLbl1.Location = new System.Drawing.Point(3, 10);
			this.mChooserLbl1.Name = "label1";
			this.mChooserLbl1.Size = new System.Drawing.Size(158, 13);
			this.mChooserLbl1.TabIndex = 3;
			this.mChooserLbl1.Text = "Data Type of the Protocol Data:";
			// 
			// mChooserChkBox
			// 
			this.mChooserChkBox.AutoSize = true;
			this.mChooserChkBox.Checked = true;
			this.mChooserChkBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mChooserChkBox.Location = new System.Drawing.Point(8, 72);
			this.mChooserChkBox.Name = "mShowComplexTypesOnly";
			this.mChooserChkBox.Size = new System.Drawing.Size(255, 17);
			this.mChooserChkBox.TabIndex = 5;
			this.mChooserChkBox.Text = "Show Complex Types only (no Integer, String, ...)";
			this.mChooserChkBox.UseVisualStyleBackColor = true;
			this.mChooserChkBox.CheckedChanged += new System.EventHandler(this.mShowComplexTypesOnly_CheckedChanged);
			// 
			// mProtocolDesignatorLbl2
			// 
			this.mProtocolDesignatorLbl2.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.mProtocolDesignatorLbl2.Location = new System.Drawing.Point(5, 143);
			this.mProtocolDesignatorLbl2.Name = "label3";
			this.mProtocolDesignatorLbl2.Size = new System.Drawing.Size(414, 43);
			this.mProtocolDesignatorLbl2.TabIndex = 7;
			this.mProtocolDesignatorLbl2.Text = "The designator is used in CAPL functions to access the protocol and it is shown in" +
				" the Trace Window.";
			// 
			// mChooserLbl2
			// 
			this.mChooserLbl2.AutoSize = true;
			this.mChooserLbl2.Location = new System.Drawing.Point(3, 25);
			this.mChooserLbl2.Name = "label5";
			this.mChooserLbl2.Size = new System.Drawing.Size(220, 13);
			this.mChooserLbl2.TabIndex = 9;
			this.mChooserLbl2.Text = "(the data type that contains all protocol fields)";
			// 
			// mProtocolDesignatorLbl1
			// 
			this.mProtocolDesignatorLbl1.AutoSize = true;
			this.mProtocolDesignatorLbl1.Location = new System.Drawing.Point(5, 114);
			this.mProtocolDesignatorLbl1.Name = "label6";
			this.mProtocolDesignatorLbl1.Size = new System.Drawing.Size(154, 13);
			this.mProtocolDesignatorLbl1.TabIndex = 10;
			this.mProtocolDesignatorLbl1.Text = "The protocol designator will be:";
			// 
			// mProtocolDesignatorTxt
			// 
			this.mProtocolDesignatorTxt.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
			this.mProtocolDesignatorTxt.Location = new System.Drawing.Point(161, 111);
			this.mProtocolDesignatorTxt.Name = "mProtocolDesignator";
			this.mProtocolDesignatorTxt.ReadOnly = true;
			this.mProtocolDesignatorTxt.Size = new System.Drawing.Size(259, 20);
			this.mProtocolDesignatorTxt.TabIndex = 11;
			// 
			// secondStepControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mProtocolDesignatorTxt);
			this.Controls.Add(this.mProtocolDesignatorLbl1);
			this.Controls.Add(this.mChooserLbl2);
			this.Controls.Add(this.mProtocolDesignatorLbl2);
			this.Controls.Add(this.mChooserChkBox);
			this.Controls.Add(this.mChooserCBox);
			this.Controls.Add(this.mChooserLbl1);
			this.Name = "secondStepControl";
			this.Size = new System.Drawing.Size(440, 200);
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        private void mShowComplexTypesOnly_CheckedChanged(object sender, EventArgs e)
        {
            this.mChooserCBoxRefresh();
        }

		private void mProtocolDesignatorRefresh()
		{
			string datatype;
			// No selection (an empty type list, or typed text that matches no type) yields an
			// empty designator.
			if (mChooserCBox.SelectedIndex >= 0)
			{
				// The designator is the bare type name without its module, so an item shown as
				// "M.Msg" yields "Msg".
				VTypeListItem l = (VTypeListItem)mChooserCBox.Items[mChooserCBox.SelectedIndex];
				datatype = l.mDatatype;
			}
			else
			{
				datatype = "";
			}
			mProtocolDesignatorTxt.Text = datatype;
		}

		private void mChooserCBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.mProtocolDesignatorRefresh();
		}

		/// <summary>
		/// Disposes the local container first and then the base control, running the base dispose
		/// even if the container's disposal throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.deletecomponents();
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
		
		public class VTypeListItem 
		{
			public string mModule;
			public string mDatatype;
			public Int32 mKey;

			public VTypeListItem(string module, string  datatype, Int32 key)
			{
				mModule = module;
				mDatatype = datatype;
				mKey = key;
			}

			/// <summary>
			/// Gives the chooser's display text: "Module.Type" when a module name exists, otherwise
			/// just the type name, so a null or empty module shows no leading dot.
			/// </summary>
			public override string ToString()
			{
				if (mModule != null && ! mModule.Equals(""))
				{
					return mModule + "." + mDatatype;
				}
				else
				{
					return mDatatype;
				}
			}
		}
    }
}
