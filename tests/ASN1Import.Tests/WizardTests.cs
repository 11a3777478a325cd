/*
 * Xunit tests that drive the import wizard form through its controls, found by name, and check
 * which step page is shown, what each page holds and the database written at the end. Each test
 * gets its own shown Form1, disposed afterwards; clicks and focus moves are followed by
 * Application.DoEvents so the form's handlers run before the asserts. Test parallelization is off
 * for the assembly, so the tests run one after another. Private members of Form1 are reached by
 * reflection where no control exposes them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using ASN1Import;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ASN1Import.Tests
{
    // Drives Form1 as Program creates it, by the names of its controls (run under Xvfb).
    public class WizardTests : IDisposable
    {
        /// <summary>
        /// Message and Body are complex and MsgId is an INTEGER, so the complex-only list shows two
        /// types and the full list three, in file order.
        /// </summary>
        const string Clean = "Demo DEFINITIONS ::= BEGIN\nMessage ::= SEQUENCE { id MsgId, body Body }\nBody ::= CHOICE { a BOOLEAN, b Message }\nMsgId ::= INTEGER\nEND\n";

        Form1 mForm = new Form1();
        string mSpecification;

        public WizardTests()
        {
            mForm.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            mForm.Dispose();
        }

        T Find<T>(string aName) where T : Control
        {
            // Searches all nested controls; Single fails the test unless exactly one control has
            // the name.
            return (T)mForm.Controls.Find(aName, true).Single();
        }

        string Page
        {
            // The current step is the one control inside the first panel of splitContainer1; its
            // Name identifies the page.
            get { return Find<SplitContainer>("splitContainer1").Panel1.Controls.Cast<Control>().Single().Name; }
        }

        void Click(string aButton)
        {
            Find<Button>(aButton).PerformClick();
            Application.DoEvents();
        }

        void MoveFocus(Control aFrom, Control aTo)
        {
            // Moving focus away raises the WinForms Leave and Validating events of the control
            // left; DoEvents lets each run.
            aFrom.Focus();
            Application.DoEvents();
            aTo.Focus();
            Application.DoEvents();
        }

        object Call(string aMethod)
        {
            // Invokes a private parameterless instance method of Form1 and returns its result.
            return typeof(Form1).GetMethod(aMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(mForm, null);
        }

        // Fills step 1 with a specification and a fresh import directory, and clicks Next.
        string Start(string aSpecification)
        {
            // A fresh empty directory keeps the databases of different tests apart.
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            mSpecification = ConverterTests.Spec(aSpecification);
            Find<TextBox>("mInputFilenameTxt").Text = mSpecification;
            Find<TextBox>("mImportDirectoryTxt").Text = directory;
            Click("mNext");
            return directory;
        }

        string[] Messages()
        {
            // Reads the list box of the warning page shown at the time.
            return Find<ListBox>("mMessagesLst").Items.Cast<string>().ToArray();
        }

        //-----------------------------------------------------------------------
        // Step 1

        [Fact]
        public void StartsAtTheFirstStep()
        {
            Assert.Equal("firstStepControl", Page);
            Assert.False(Find<Button>("mBack").Enabled);
            Assert.True(Find<Button>("mNext").Enabled);
            ComboBox encoding = Find<ComboBox>("mEncodingCBox");
            Assert.Equal(new[] { "per (unaligned)", "ber" }, encoding.Items.Cast<string>());
            // Both choice lists start at their first item, with the labels for wsmp.
            Assert.Equal(0, encoding.SelectedIndex);
            ComboBox protocol = Find<ComboBox>("mProtocolCbox");
            Assert.Equal(new[] { "wsmp", "udp", "ethernet" }, protocol.Items.Cast<string>());
            Assert.Equal(0, protocol.SelectedIndex);
            Assert.Equal("Message ID:", Find<Label>("mMultiplexer1Lbl").Text);
            Assert.Equal("PSID:", Find<Label>("mMultiplexer2Lbl").Text);
        }

        [Fact]
        public void ProtocolChoiceSetsTheMultiplexerFields()
        {
            ComboBox protocol = Find<ComboBox>("mProtocolCbox");
            ComboBox multiplexer1 = Find<ComboBox>("mMultiplexer1CBox");

            // Index 2 is ethernet: the second value is unused and its box disabled.
            protocol.SelectedIndex = 2;
            Assert.Equal("EtherType:", Find<Label>("mMultiplexer1Lbl").Text);
            Assert.Equal("unused", Find<Label>("mMultiplexer2Lbl").Text);
            Assert.False(Find<TextBox>("mMultiplexer2Txt").Enabled);

            protocol.SelectedIndex = 0;
            // Back on wsmp, the first list is refilled with 17 items and shows its first.
            Assert.Equal(17, multiplexer1.Items.Count);
            Assert.Equal("(0) Reserved", multiplexer1.Text);
            Assert.Equal("Message ID:", Find<Label>("mMultiplexer1Lbl").Text);
            Assert.True(Find<TextBox>("mMultiplexer2Txt").Enabled);
        }

        [Fact]
        public void SecondMultiplexerValueIsValidatedWhenLeft()
        {
            TextBox multiplexer2 = Find<TextBox>("mMultiplexer2Txt");
            TextBox file = Find<TextBox>("mInputFilenameTxt");
            ErrorProvider errors = (ErrorProvider)typeof(Form1).GetField("mErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mForm);

            foreach (string bad in new[] { "abc", "-1" })
            {
                multiplexer2.Text = bad;
                MoveFocus(multiplexer2, file);
                // An invalid value keeps the focus in the box and sets an error starting "Invalid
                // value!".
                Assert.StartsWith("Invalid value!", errors.GetError(multiplexer2));
                Assert.True(multiplexer2.Focused);
            }
            foreach (string good in new[] { "5", "*" })
            {
                multiplexer2.Text = good;
                MoveFocus(multiplexer2, file);
                // Valid values, "*" included, clear the error and let the focus move on.
                Assert.Equal("", errors.GetError(multiplexer2));
                Assert.True(file.Focused);
            }
        }

        [Fact]
        public void LeavingTheFileNameFillsAnEmptyImportDirectory()
        {
            TextBox file = Find<TextBox>("mInputFilenameTxt");
            file.Text = Path.Combine("/tmp", "specs", "x.asn");

            MoveFocus(file, Find<TextBox>("mImportDirectoryTxt"));

            // The directory part of the file name fills the empty import directory.
            Assert.Equal(Path.Combine("/tmp", "specs"), Find<TextBox>("mImportDirectoryTxt").Text);
        }

        [Fact]
        public void CancelClosesTheWizard()
        {
            Click("mCancel");

            Assert.True(mForm.IsDisposed);
        }

        [Fact]
        public void MissingInputOrSyntaxErrorsKeepTheFirstStep()
        {
            // CheckFirstStep returns a message naming the first missing input: the specification,
            // then the import directory.
            Assert.Contains("specification", (string)Call("CheckFirstStep"));
            Find<TextBox>("mInputFilenameTxt").Text = ConverterTests.Spec(Clean);
            Assert.Contains("import directory", (string)Call("CheckFirstStep"));

            Find<TextBox>("mInputFilenameTxt").Text = ConverterTests.Spec("M DEFINITIONS ::= BEGIN\nA ::= INTEGER INTEGER\nEND");
            // A syntax error comes back as text with its line, and the wizard stays on step 1.
            Assert.Contains("Line 2: unexpected 'INTEGER'", (string)Call("ParseSpecification"));
            Assert.Equal("firstStepControl", Page);
        }

        //-----------------------------------------------------------------------
        // The later steps

        [Fact]
        public void CleanSpecificationListsItsTypes()
        {
            Start(Clean);

            Assert.Equal("secondStepControl", Page);
            ComboBox chooser = Find<ComboBox>("mChooserCBox");
            Assert.Equal(new[] { "Demo.Message", "Demo.Body" }, chooser.Items.Cast<object>().Select(i => i.ToString()));
            // The designator follows the chosen type's name.
            Assert.Equal("Message", Find<TextBox>("mProtocolDesignator").Text);

            Find<CheckBox>("mShowComplexTypesOnly").Checked = false;
            Assert.Equal(new[] { "Demo.Message", "Demo.Body", "Demo.MsgId" }, chooser.Items.Cast<object>().Select(i => i.ToString()));
            chooser.SelectedIndex = 2;
            Assert.Equal("MsgId", Find<TextBox>("mProtocolDesignator").Text);
            // No selection clears the designator.
            chooser.SelectedIndex = -1; // as when typed text matches no type
            Assert.Equal("", Find<TextBox>("mProtocolDesignator").Text);
        }

        [Fact]
        public void ImportWritesTheDatabaseAndShowsTheDirectory()
        {
            // Step 1 values are set before Start, which moves on to step 2.
            Find<ComboBox>("mMultiplexer1CBox").SelectedIndex = 2;
            Find<TextBox>("mMultiplexer2Txt").Text = "32";
            string directory = Start(Clean);
            Find<ComboBox>("mChooserCBox").SelectedIndex = 1;

            Click("mNext");

            Assert.Equal("importSuccessControl", Page);
            // Back is disabled on the success page.
            Assert.False(Find<Button>("mBack").Enabled);
            Assert.Equal(directory, Find<TextBox>("txtGenDirectory").Text);
            XElement protocol = XDocument.Load(Path.Combine(directory, "ASNV_Configuration.xml")).Root.Element("Protocol");
            // The first six attributes in order; the seventh is the temporary specification path.
            // Index 2 of the first multiplexer list is expected to be written as "2".
            Assert.Equal(new[] { "Body", "Demo", "per (unaligned)", "wsmp", "2", "32" }, protocol.Attributes().Take(6).Select(a => a.Value));

            // The stubs directory goes first in PATH before mOutputDirBtn is clicked, so any
            // program looked up through PATH during the click is found there first; the test
            // passes if the click throws nothing.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            Click("mOutputDirBtn");
        }

        [Fact]
        public void WarningsAreListedBeforeTheSecondStep()
        {
            Start(Clean.Replace("END", "Param { T } ::= SEQUENCE { t T }\nEND"));

            Assert.Equal("warningStepControl", Page);
            Assert.Equal(new[] { "Line 5: parameterized type 'Param' skipped" }, Messages());
            // Next and Back pass through the warning page in both directions.
            Click("mNext");
            Assert.Equal("secondStepControl", Page);
            Click("mBack");
            Assert.Equal("warningStepControl", Page);
            Click("mBack");
            Assert.Equal("firstStepControl", Page);
        }

        [Fact]
        public void SemanticErrorsStopTheImport()
        {
            Start(Clean.Replace("END", "Param { T } ::= SEQUENCE { t T }\nBad ::= SEQUENCE { m Missing }\nEND"));
            Assert.Equal("warningStepControl", Page);
            Click("mNext");

            // With both warnings and semantic errors, Next from the warning page leads to the
            // error list instead of step 2; Next is then disabled, and Back returns to step 1.
            Assert.Equal(new[] { "Line 6: type 'Missing' is not defined" }, Messages());
            Assert.False(Find<Button>("mNext").Enabled);
            Click("mBack");
            Assert.Equal("firstStepControl", Page);
        }

        [Fact]
        public void NextOnTheSuccessPageStartsANewImport()
        {
            string directory = Start(Clean);
            Click("mNext");

            // A second Next on the success page starts over at step 1, keeping the specification
            // and the directory.
            Click("mNext");

            Assert.Equal("firstStepControl", Page);
            Assert.Equal(mSpecification, Find<TextBox>("mInputFilenameTxt").Text);
            Assert.Equal(directory, Find<TextBox>("mImportDirectoryTxt").Text);
        }
    }
}
