/*
 * Runs a step-driven import wizard: mStep selects which user control fills the top panel of the
 * split container, and the Next and Back handlers move between steps. Step 1 takes a specification
 * file and an import directory; Next parses the file with a VConverter and goes to the warnings
 * (3), the semantic errors (4) or the type chooser (2). Next on step 2 generates output and shows
 * the success page (5), whose Next restarts at step 1 with the last file and directory filled in.
 * ShowStep is the shared path that sets mStep, swaps the panel content and sets the buttons, and
 * mConverter, made at each parse, is used by both the second step and Import.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ASN1Import
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set at each parse and copied into the rebuilt first step by InitFirstStep, so a new
        /// import starts from the previous choices.
        /// </summary>
        public string mLastASN1;
        public string mLastDirectory;

        VConverter  mConverter;
        /// <summary>
        /// Step numbers: 1 input, 2 type chooser, 3 warnings, 4 semantic errors, 5 success.
        /// </summary>
        int         mStep;
        /// <summary>
        /// True when the last parse found semantic errors; Next on the warnings page uses it to
        /// choose between step 4 and step 2.
        /// </summary>
        bool        mSemanticErrors;

        // GUI controls

        firstStepControl        mFirstStepControl;
        secondStepControl       mSecondStepControl;
        /// <summary>
        /// Each page is null when its list was empty, and the Back handler tests for null to know
        /// whether the warnings step exists.
        /// </summary>
        warningStepControl      mWarningStepControl;
        warningStepControl      mSemanticErrorsStepControl;
        importSuccessControl    mImportSuccessControl;

        SplitContainer      mSplitContainer;
        Button              mBackBtn;
        Button              mNextBtn;
        Button              mCancelBtn;
        Button              mHelpBtn;
        ErrorProvider       mErrorProvider;

        System.ComponentModel.Container components;
        

        // Implementation


        //-----------------------------------------------------------------------
        // DTOR

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        //-----------------------------------------------------------------------
        // CTOR

        public Form1()
        {
            InitializeComponent();

            // One ErrorProvider is handed to both the first and second step controls.
            mErrorProvider = new ErrorProvider();
            mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            mLastASN1 = "";
            mLastDirectory = "";

	        // Needs the buttons and split container from InitializeComponent, so it must run after
	        // it.
	        InitFirstStep();
	        mSemanticErrors = false;
        }

        #region Event handlers

        //-----------------------------------------------------------------------
        // Back: for changing things

        Form mHelpForm = null;

        /// <summary>
        /// The first switch picks the target step and the second shows it; from step 2 with
        /// warnings, mStep becomes 3 and the existing warning page is shown again, without warnings
        /// it becomes 1.
        /// </summary>
        void mBack_Click(object sender, EventArgs e)
        {
            switch (mStep)
            {
                case 2: // back to the warnings if there were any,
                        // otherwise to the first step
                    if (mWarningStepControl == null)
                        mStep = 1;
                    else
                        mStep = 3;
                    break;
                case 1: // already at the first step
                    mBackBtn.Enabled = false;
                    break;
                case 3: // from the warnings back to the first step
                    mSemanticErrors = false;
                    mStep = 1;
                    break;
                case 4: // from the semantic errors back to the first step
                    mStep = 1;
                    break;
            }
            // Case 1 re-adds the existing first step control rather than building a new one, so
            // the entered paths stay.
            mSplitContainer.Panel1.Controls.Clear();
            switch (mStep)
            {
                case 1: // first step
                    if (mWarningStepControl != null)
                        mWarningStepControl = null;

                    mNextBtn.Text = "Next >>";
                    mNextBtn.Enabled = true;
                    mBackBtn.Enabled = false;
                    mSplitContainer.Panel1.Controls.Add(mFirstStepControl);
                    break;
                case 2: // second step
                    // The semantic errors page is only reached from the warnings step, which a
                    // return to step 2 leaves behind.
                    if (mSemanticErrorsStepControl != null)
                        mSemanticErrorsStepControl = null;
                    mSplitContainer.Panel1.Controls.Add(mSecondStepControl);
                    // Puts the keyboard focus on the type chooser.
                    mSecondStepControl.mChooserCBox.Focus();
                    break;
                case 3: // warnings
                    mSplitContainer.Panel1.Controls.Add(mWarningStepControl);
                    break;
            }
        }

        //-----------------------------------------------------------------------
        // Next: on to the following step

        void mNext_Click(object sender, EventArgs e)
        {
            string message;
            // Step 4 has no case here; ShowStep disables Next there.
            switch (mStep)
            {
                case 1: // read the specification
                    // A missing file or directory gets a warning box and a syntax error an error
                    // box; in both cases the wizard stays on step 1.
                    message = CheckFirstStep();
                    if (message != null)
                        ShowWarning(message);
                    else if ((message = ParseSpecification()) != null)
                        ShowError(message);
                    break;
                case 3: // from the warnings to the semantic errors if there are any,
                        // otherwise to the second step
                    if (mSemanticErrors)
                        ShowStep(4, mSemanticErrorsStepControl);
                    else
                        ShowSecondStep();
                    break;
                case 2: // import
                    // On failure the wizard stays on step 2 so another type can be chosen.
                    message = Import();
                    if (message != null)
                        ShowError(message);
                    break;
                case 5: // success: a new import
                    // Starts a fresh first step, prefilled from mLastASN1 and mLastDirectory.
                    InitFirstStep();
                    break;
            }
        }

        //-----------------------------------------------------------------------

        void mClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        //-----------------------------------------------------------------------

        void mHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        //-----------------------------------------------------------------------

        void Form1_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        #endregion

        //-----------------------------------------------------------------------
        // Display a message box with error styling.
        
        void ShowError(string message)
        {
            MessageBox.Show(message, "Northbridge ASN.1 Import Wizard", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //-----------------------------------------------------------------------
        // Display a message box with warning styling.

        void ShowWarning(string message)
        {
            MessageBox.Show(message, "Northbridge ASN.1 Import Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        //-----------------------------------------------------------------------
        // Show the online HTML help file, if it exists.

        void ShowHelp()
        {
            string helpFile = null;

		    // Locate the help file.

            String exeDir = Assembly.GetExecutingAssembly().Location;
		    // Keeps the part of the assembly path before an Exec32 or Exec64 folder, ignoring
		    // case; for C:\App\Exec64\tool.dll the group is C:\App. Without such a folder helpFile
		    // stays null and no help is shown, with no message.
		    Match match = new System.Text.RegularExpressions.Regex(@"(.+)\\Exec(?:32|64)", RegexOptions.IgnoreCase).Match(exeDir);
		    if (match.Success)
            {
			    exeDir = match.Groups[1].Value;
                String help = String.Format("{0}\\Help{1}\\CANoeCANalyzer.chm", exeDir, "01");
                if (File.Exists(help))
                {
                    helpFile = help;
                }
                else
                {
                    help = String.Format("{0}\\Help{1}\\CANoeCANalyzer.chm", exeDir, "01");
                    if (File.Exists(help))
                    {
                        helpFile = help;
                    }
                }
            
            }
            if (helpFile != null)
			{
				// Use a hidden dummy form as the parent of the help window.
				if (mHelpForm == null)
				{
					mHelpForm = new Form();
					mHelpForm.CreateControl();
				}
			
                // Opens the help file at a fixed topic id.
                Help.ShowHelp(mHelpForm, helpFile, HelpNavigator.TopicId, "287");
			}
        }

        //-----------------------------------------------------------------------
        // The warning to show when the first step lacks its file or directory, else null.

        string CheckFirstStep()
        {
            // The file is checked before the directory, so only the first problem is reported; an
            // empty text box fails its check.
            if (!File.Exists(mFirstStepControl.mInputFilenameTxt.Text))
                return "Please choose an existing ASN.1 specification.";
            if (!Directory.Exists(mFirstStepControl.mImportDirectoryTxt.Text))
                return "Please choose an existing import directory.";
            return null;
        }

        //-----------------------------------------------------------------------
        // Parses the specification and goes to the step that its findings lead to; gives the
        // syntax errors to show, else null.

        string ParseSpecification()
        {
            // The paths are stored before parsing, so they are kept for the next first step even
            // when parsing fails.
            mLastASN1 = mFirstStepControl.mInputFilenameTxt.Text;
            mLastDirectory = mFirstStepControl.mImportDirectoryTxt.Text;
            // A new converter per parse drops all results of the previous one.
            mConverter = new VConverter(mLastASN1);
            // Syntax errors end the parse here, one error per line in the message, and no step
            // pages are built.
            if (mConverter.mSyntaxErrors.Count > 0)
                return "The ASN.1 specification has syntax errors:\n" + String.Join("\n", mConverter.mSyntaxErrors);

            mSemanticErrors = mConverter.mSemanticErrors.Count > 0;
            // A page is only built when its list has entries.
            mWarningStepControl = mConverter.mWarnings.Count > 0 ? new warningStepControl("Warnings:", mConverter.mWarnings) : null;
            mSemanticErrorsStepControl = mSemanticErrors ? new warningStepControl("Semantic errors (nothing can be generated):", mConverter.mSemanticErrors) : null;
            // Warnings come first, then semantic errors, then the type chooser; with both warnings
            // and semantic errors the wizard goes to 3, and Next there leads to 4.
            if (mWarningStepControl != null)
                ShowStep(3, mWarningStepControl);
            else if (mSemanticErrors)
                ShowStep(4, mSemanticErrorsStepControl);
            else
                ShowSecondStep();
            return null;
        }

        void ShowSecondStep()
        {
            // The second step is rebuilt on each visit from steps 1 and 3, so a type chosen
            // earlier is not kept.
            mSecondStepControl = new secondStepControl(mConverter, mConverter.mTypeList, mErrorProvider);
            ShowStep(2, mSecondStepControl);
        }

        //-----------------------------------------------------------------------
        // Puts aPage alone into the panel as step aStep (5 is the success page).

        void ShowStep(int aStep, Control aPage)
        {
            mStep = aStep;
            mSplitContainer.Panel1.Controls.Clear();
            mSplitContainer.Panel1.Controls.Add(aPage);
            // Back is enabled on every step shown here; Import disables it again for the success
            // page.
            mBackBtn.Enabled = true;
            // Step 4 disables Next, as nothing can be generated with semantic errors.
            mNextBtn.Enabled = aStep != 4;
        }

        //-----------------------------------------------------------------------
        // Generates the database for the chosen type with the first step's options and shows the
        // success page; gives the message to show on failure, else null.

        string Import()
        {
            // Null when nothing is chosen, which gives the message below.
            secondStepControl.VTypeListItem item = mSecondStepControl.mChooserCBox.SelectedItem as secondStepControl.VTypeListItem;
            if (item == null)
                return "Please choose the data type of the protocol data.";
            firstStepControl first = mFirstStepControl;
            // wsmp's entries are listed in the order of their numbers
            string multiplexer1 = first.mProtocolCbox.Text == "wsmp" ? first.mMultiplexer1CBox.SelectedIndex.ToString() : first.mMultiplexer1CBox.Text;
            // A disabled multiplexer field is passed as null; a non-null result is the failure
            // message.
            string message = mConverter.Generate(mLastDirectory, item.mKey, first.mEncodingCBox.Text, first.mProtocolCbox.Text,
                first.mMultiplexer1CBox.Enabled ? multiplexer1 : null, first.mMultiplexer2Txt.Enabled ? first.mMultiplexer2Txt.Text : null);
            if (message != null)
                return message;

            mImportSuccessControl = new importSuccessControl();
            mImportSuccessControl.Configure(mLastDirectory);
            ShowStep(5, mImportSuccessControl);
            // Must follow ShowStep, which enables Back; the success page offers only a new import,
            // which step 5 in mNext_Click handles.
            mBackBtn.Enabled = false;
            mNextBtn.Text = "New Import";
            return null;
        }

        // Set up the GUI to show the directory chooser.
        void InitFirstStep()
        {
	        mNextBtn.Text = "Next >>";
	        mNextBtn.Enabled = true;
	        mBackBtn.Enabled = false;

	        mStep = 1;

            /*  intialize user controls */

	        mFirstStepControl = new firstStepControl(mErrorProvider);
            mFirstStepControl.mInputFilenameTxt.Text = mLastASN1;
            mFirstStepControl.mImportDirectoryTxt.Text = mLastDirectory;
            mSplitContainer.Panel1.Controls.Clear();
            mSplitContainer.Panel1.Controls.Add(mFirstStepControl);
        }
    }
}
