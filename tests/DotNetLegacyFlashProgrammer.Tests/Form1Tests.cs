/*
 * Checks Form1's own controls without a board: the state at start, how choosing a target enables
 * the port controls, the window that picks a target by its pictures, the change history file of a
 * target, and the web link. Each test runs through Ui.Run, which disposes the forms after the test
 * and resets Form1.TargetType. Private members are read through Ui.Get.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DotNetLegacyFlashProgrammer.Tests
{
    public class Form1Tests
    {
        [Fact]
        public void StartsAndWaitsToProgram()
        {
            Ui.Run(() =>
            {
                var form = Ui.StartForm1();
                Assert.Equal("IXTADOR Legacy Flash Programmer  V1.00", form.Text);
                // The status may be set only on a timer tick after the form is shown, so the test
                // waits for it.
                Ui.WaitFor(() => Ui.Status(form) == "Waiting to Program Target...");
            });
        }

        [Fact]
        public void ChoosingATargetEnablesThePortControls()
        {
            Ui.Run(() =>
            {
                var form = Ui.StartForm1();
                // Choosing a target, here index 3, is expected to enable the port list and both
                // buttons.
                Ui.Get<ComboBox>(form, "SelectBoardDropDown").SelectedIndex = 3;
                Assert.True(Ui.Get<ComboBox>(form, "SpCombo").Enabled);
                Assert.True(Ui.Get<Button>(form, "FindPortsButton").Enabled);
                Assert.True(Ui.Get<Button>(form, "ShowTextFileButton").Enabled);
            });
        }

        [Fact]
        public void IDontKnowPutsTheTargetChosenByPictureIntoTheDropDown()
        {
            Ui.Run(() =>
            {
                var form = Ui.StartForm1();
                Ui.Get<Button>(form, "SelectTargetButton").PerformClick();
                // The test goes on while the window is open, so the window is shown without
                // blocking and is found among the open forms.
                var select = Application.OpenForms.OfType<SelectTarget>().Single();
                var targets = Ui.Get<ComboBox>(select, "TargetDropDown");
                // Series 2000 Topdry is index 5. Choosing it shows its own picture and sets
                // Form1.TargetType to 5.
                targets.SelectedItem = "Series 2000 Topdry";
                Assert.NotNull(Ui.Get<PictureBox>(select, "FrontPictureBox").Image);

                var boards = Ui.Get<ComboBox>(form, "SelectBoardDropDown");
                // Form1 copies TargetType into its drop-down on a tick, so the test pumps until
                // index 5 appears.
                Ui.WaitFor(() => boards.SelectedIndex == 5);
                Assert.Equal("Series 2000 Topdry", boards.Text);

                Ui.Get<Button>(select, "OkButton").PerformClick();
                // Ui.Run does not reset this static flag; it resets only TargetType.
                Assert.True(Form1.TargetSelectionComplete);
                Assert.DoesNotContain(select, Application.OpenForms.Cast<Form>());
            });
        }
    
        [Fact]
        public void ShowChangeHistoryListsTheTargetsFile()
        {
            Ui.Run(() =>
            {
                var form = Ui.StartForm1();
                var boards = Ui.Get<ComboBox>(form, "SelectBoardDropDown");
                // Index 6 is Network Fan/Heater Portable. The test expects its history file to
                // list one entry that covers the Network Portable boards.
                boards.SelectedIndex = 6;
                Ui.Get<Button>(form, "ShowTextFileButton").PerformClick();
                var history = Application.OpenForms.Cast<Form>().Single(f => f != form);
                Assert.Equal(new object[] { "Network Portable firmware (Fan/Heater, Display and IO), version 119" },
                    history.Controls.OfType<ListBox>().Single().Items.Cast<object>());
                history.Dispose();

                // The file is looked up in the working directory of the moment the target is chosen.
                var installFolder = Directory.GetCurrentDirectory();
                // The working directory is changed only around the selection and restored in
                // finally, so later steps, and the Board's port file, keep using the install
                // folder.
                Directory.SetCurrentDirectory(Path.GetTempPath());
                try { boards.SelectedIndex = 5; }
                finally { Directory.SetCurrentDirectory(installFolder); }
                string message = null;
                Ui.Answering(box => { message = Ui.Get<string>(box, "msgbox_text"); box.Close(); },
                    Ui.Get<Button>(form, "ShowTextFileButton").PerformClick);
                // GetTempPath ends in a separator. Trimming it lets the prefix match whatever path
                // the form builds inside that folder.
                Assert.StartsWith("Could not open: " + Path.GetTempPath().TrimEnd('/'), message);
            });
        }
    
        [Fact]
        public void WebSiteLinkStartsTheRegisteredBrowserWithTheVendorPage()
        {
            Ui.Run(() =>
            {
                // A log left by an earlier run would satisfy the wait at once, so it is removed
                // first.
                File.Delete("browser.log");
                var form = Ui.StartForm1();
                var link = Ui.Get<LinkLabel>(form, "IxtadorLink");
                // LinkLabel's protected OnLinkClicked is called through reflection with the first
                // link, which raises LinkClicked as a user's click would.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                // The log appears only after the started program writes it, so the test waits for
                // it.
                Ui.WaitFor(() => File.Exists("browser.log"));
                Assert.Equal("http://www.vendor.example/progs/index.html", File.ReadAllText("browser.log").Trim());
            });
        }
    }
}
