/*
 * Drives Form1 against a board program run by Board, covering finding and opening the port,
 * loading a .bin file and checking its flash table, and downloading the file. Each test runs
 * inside Ui.Run on the shared UI thread and wraps its steps in a Board, so the port file exists
 * only for that test. MakeBin builds files whose table is valid or off by a chosen amount.
 * StartWithPort brings a form to the point of choosing a file, and LoadFile answers the file
 * dialog and any message box that loading raises. Results are read from private controls and
 * fields through Ui.Get.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace DotNetLegacyFlashProgrammer.Tests
{
    // Runs the board stand-in, stubs/board.py, as port COM1 of the working directory.
    sealed class Board : IDisposable
    {
        /// <summary>
        /// This is also the name of the file the board program creates in the working directory;
        /// the constructor waits for that file to appear and Dispose removes it.
        /// </summary>
        public const string Port = "COM1";
        readonly Process process;

        public Board()
        {
            // Climbs from the folder of the test binaries through its parents until one holds
            // stubs/board.py.
            var root = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(root.FullName, "stubs", "board.py"))) root = root.Parent;
            // The arguments are the quoted script path, the working directory "." and the port
            // name; the quotes keep a path with spaces as one argument.
            var start = new ProcessStartInfo("python3", "\"" + Path.Combine(root.FullName, "stubs", "board.py") + "\" . " + Port);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Returns only once the board has created the port file, so a following port search or
            // port choice sees COM1. WaitFor pumps the UI thread, so the constructor must run on
            // it.
            Ui.WaitFor(() => File.Exists(Port));
        }

        public void Dispose()
        {
            // Waiting for exit before deleting means the process no longer holds the port file;
            // deleting it leaves the next test with no port to find.
            process.Kill();
            process.WaitForExit();
            File.Delete(Port);
        }
    }

    public class BoardTests
    {
        // A .bin of `length` bytes whose table at 54..67 sums to 0x55 + `sumOff`, with the last
        // byte address `lastByte` in bytes 59 and 60 and `baud` in byte 62.
        static string MakeBin(int length, int lastByte, byte baud, int sumOff = 0)
        {
            // The length must be at least 68, or the writes into the table run past the array.
            var data = new byte[length];
            // The bytes follow a pattern rather than a constant, so a shifted or misplaced byte in
            // a downloaded copy shows up when the copies are compared.
            for (int i = 0; i < length; i++) data[i] = (byte)(i * 7 + 3);
            // Example: lastByte 299 is 0x012B, which gives 0x01 in byte 59 and 0x2B in byte 60.
            data[59] = (byte)(lastByte >> 8);
            data[60] = (byte)lastByte;
            data[62] = baud;
            // Bytes 55 to 67 are summed after bytes 59, 60 and 62 are set, so those bytes count in
            // the sum.
            int sum = Enumerable.Range(55, 13).Sum(i => data[i]);
            // Byte 54 takes whatever makes the table from 54 to 67 add up to 0x55 + sumOff modulo
            // 256. With sumOff 1 the total is 0x56, which the form is expected to reject.
            data[54] = (byte)(0x55 + sumOff - sum);
            // A new GUID name for each call keeps apart the files of one test, such as a held copy
            // and a loaded copy.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bin");
            File.WriteAllBytes(path, data);
            return path;
        }

        /// <summary>
        /// The Board must already be running. The test expects COM1 in the port list without a
        /// click on Find Ports, so the form lists the ports as it starts; choosing COM1 then opens
        /// the port.
        /// </summary>
        static Form1 StartWithPort()
        {
            var form = Ui.StartForm1();
            Ui.Get<ComboBox>(form, "SelectBoardDropDown").SelectedIndex = 0;
            Ui.Get<ComboBox>(form, "SpCombo").SelectedItem = Board.Port;
            return form;
        }

        // Chooses the file in the file dialog, or cancels it when path is null. Gives the text of a
        // message box that loading shows, or null.
        static string LoadFile(Form1 form, string path)
        {
            // Keeps the text of the last message box that is answered. When only the file dialog
            // appears, the result stays null.
            string message = null;
            Ui.Answering(dialog =>
            {
                // The file dialog is told apart from a message box by its Open button.
                if (dialog.Controls.OfType<Button>().Any(b => b.Text == "Open"))
                {
                    if (path == null) dialog.Controls.OfType<Button>().Single(b => b.Text == "Cancel").PerformClick();
                    else Ui.ChooseFile(dialog, path);
                }
                else
                {
                    // msgbox_text is a private field of the message box form. Closing the box lets
                    // the form's code go on past the call that showed it.
                    message = Ui.Get<string>(dialog, "msgbox_text");
                    dialog.Close();
                }
            }, Ui.Get<Button>(form, "FileButton").PerformClick);
            return message;
        }

        [Fact]
        public void FindPortsListsTheBoardsPort()
        {
            Ui.Run(() =>
            {
                var form = Ui.StartForm1();
                Ui.Get<ComboBox>(form, "SelectBoardDropDown").SelectedIndex = 0;
                var ports = Ui.Get<ComboBox>(form, "SpCombo");
                // With no board running no port file exists, so the list stays empty even after a
                // target is chosen.
                Assert.Empty(ports.Items);
                using (new Board())
                {
                    // The list is rebuilt from the ports that exist now, and the test expects
                    // exactly COM1.
                    Ui.Get<Button>(form, "FindPortsButton").PerformClick();
                    Assert.Equal(new object[] { Board.Port }, ports.Items.Cast<object>());
                }
            });
        }

        [Fact]
        public void SelectingThePortOpensItAndAsksForTheFile()
        {
            Ui.Run(() =>
            {
                using (new Board())
                {
                    var form = StartWithPort();
                    // Choosing the port in StartWithPort is enough to open it. The status may
                    // change to step 2 only on a later timer tick, which is why the test waits for
                    // it.
                    Assert.True(Ui.Get<SerialPort>(form, "sp").IsOpen);
                    Assert.True(Ui.Get<Button>(form, "FileButton").Enabled);
                    Ui.WaitFor(() => Ui.Status(form) == "STEP 2: Please Select Binary File");
                }
            });
        }

        [Fact]
        public void APortThatWillNotOpenSaysSo()
        {
            Ui.Run(() =>
            {
                Form1 form;
                // The form starts while the port exists, so COM1 is in its list. The board stops
                // before the port is chosen, so opening the port fails.
                using (new Board()) form = Ui.StartForm1();
                string message = null;
                // The message box raised by the selection is answered and its text kept. The test
                // then checks the status and that the port is closed.
                Ui.Answering(box => { message = Ui.Get<string>(box, "msgbox_text"); box.Close(); },
                    () => Ui.Get<ComboBox>(form, "SpCombo").SelectedItem = Board.Port);
                Assert.Equal("Could not open selected serial port.  Try another.", message);
                Assert.Equal("Could not open " + Board.Port, Ui.Status(form));
                Assert.False(Ui.Get<SerialPort>(form, "sp").IsOpen);
            });
        }

        [Fact]
        public void LoadingAFileChecksItsFlashTable()
        {
            Ui.Run(() =>
            {
                using (new Board())
                {
                    var form = StartWithPort();
                    // Cancelling the dialog loads nothing.
                    Assert.Null(LoadFile(form, null));
                    Assert.Equal("None Selected", Ui.Get<TextBox>(form, "FileTextBox").Text);

                    // A file of 300 bytes with last address 299 covers the whole file. The test
                    // expects a value of 0x64 in byte 62 to set the port to 2400 baud.
                    LoadFile(form, MakeBin(300, 299, 0x64));
                    Assert.Equal("Flash table is valid", Ui.Status(form));
                    Assert.Equal("300 Bytes Read", Ui.Get<Label>(form, "bytesReadLabel").Text);
                    Assert.Equal(2400, Ui.Get<SerialPort>(form, "sp").BaudRate);
                    // The program button may be enabled only on a later tick, so the test waits
                    // for it.
                    Ui.WaitFor(() => Ui.Get<Button>(form, "ProgramButton").Enabled);

                    // A file that another program holds open can't be read. Nothing of the file
                    // loaded before is checked or can be programmed in its place.
                    var held = MakeBin(300, 299, 0x64);
                    // FileShare.None makes any other open of the file fail until the using block
                    // ends, so the form's read raises its error message.
                    using (new FileStream(held, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                        Assert.Equal("Could not open: " + held, LoadFile(form, held));
                    Assert.Equal("Flash table is invalid", Ui.Status(form));
                    Assert.False(Ui.Get<Button>(form, "ProgramButton").Enabled);
                    // The next case uses a new form, so no valid table loaded before can affect
                    // it.
                    form.Dispose();

                    form = StartWithPort();
                    // sumOff 1 makes the table sum 0x56, one past the value the form accepts.
                    LoadFile(form, MakeBin(300, 299, 0x64, 1));
                    // Pumps for 1.5 s so that the form's timer ticks run. The status must still
                    // read invalid after them, and the program button must stay off.
                    var ticked = DateTime.Now.AddSeconds(1.5);
                    Ui.WaitFor(() => DateTime.Now > ticked);
                    Assert.Equal("Flash table is invalid", Ui.Status(form));
                    Assert.False(Ui.Get<Button>(form, "ProgramButton").Enabled);
                }
            });
        }

        [Fact]
        public void ClickingTheFileBoxShowsTheFlashTable()
        {
            Ui.Run(() =>
            {
                using (new Board())
                {
                    var form = StartWithPort();
                    var bin = MakeBin(300, 299, 0xB2);
                    LoadFile(form, bin);
                    var box = Ui.Get<TextBox>(form, "FileTextBox");
                    // TextBox has no PerformClick, so its protected OnClick is called through
                    // reflection, which raises Click as a mouse click would.
                    typeof(TextBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { EventArgs.Empty });
                    // The table opens in a window titled Flash Table, which shows a FlashTable in
                    // a PropertyGrid.
                    var window = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Flash Table");
                    var table = (FlashTable)window.Controls.OfType<PropertyGrid>().Single().SelectedObject;
                    var data = File.ReadAllBytes(bin);
                    // IdNumber is byte 54, the byte that MakeBin sets to balance the sum.
                    // CheckSumAdder is byte 67, the last byte of the table.
                    Assert.Equal(data[54], table.IdNumber);
                    Assert.Equal(data[59], table.LastByteHigh);
                    Assert.Equal(data[60], table.LastByteLow);
                    Assert.Equal(0xB2, table.BaudRateLow);
                    Assert.Equal(data[67], table.CheckSumAdder);
                    // CheckSum is expected to hold the sum of the table, which is 0x55 for a file
                    // made with sumOff 0.
                    Assert.Equal(0x55, table.CheckSum);
                }
            });
        }

        [Fact]
        public void ProgrammingDownloadsTheTableLengthToTheBoardAgainAndAgain()
        {
            Ui.Run(() =>
            {
                using (new Board())
                {
                    var form = StartWithPort();
                    // The file has 700 bytes and a last address of 599. Only bytes 0 to 599, 600
                    // of them, are expected on the board, so the 100 trailing bytes must not be
                    // sent.
                    var bin = MakeBin(700, 599, 0x00);
                    LoadFile(form, bin);
                    var program = Ui.Get<Button>(form, "ProgramButton");
                    Ui.WaitFor(() => program.Enabled);
                    for (int run = 0; run < 2; run++)
                    {
                        // The second run starts only after the form is back to waiting, which
                        // shows that the form can program again without a restart.
                        if (run > 0) Ui.WaitFor(() => Ui.Status(form) == "Waiting to Program Target...");
                        // The test reads what the board received from COM1.flash. Deleting that
                        // file first means each run's comparison sees only that run's bytes.
                        File.Delete(Board.Port + ".flash");
                        // Every message box raised while programming starts, such as a prompt to
                        // connect the cables, is closed at once.
                        Ui.Answering(box => box.Close(), program.PerformClick);
                        // The download is given up to 30 s to finish.
                        Ui.WaitFor(() => Ui.Status(form) == "Download Complete and OK", 30);
                        Assert.Equal(File.ReadAllBytes(bin).Take(600), File.ReadAllBytes(Board.Port + ".flash"));
                    }
                }
            });
        }

        [Fact]
        public void ACheckSumFromTheBoardThatDiffersEndsTheDownloadWithAnError()
        {
            Ui.Run(() =>
            {
                using (new Board())
                {
                    var form = StartWithPort();
                    LoadFile(form, MakeBin(700, 599, 0x00));
                    var program = Ui.Get<Button>(form, "ProgramButton");
                    Ui.WaitFor(() => program.Enabled);
                    Ui.Answering(box => box.Close(), program.PerformClick);
                    // The extra byte is written only once the status says programming has begun,
                    // so it lands inside the download.
                    Ui.WaitFor(() => Ui.Status(form) == "Programming Target", 10);
                    // A byte of line noise before the last packet: the board sums it in place of
                    // the file's last byte, 0x64.
                    Ui.Get<SerialPort>(form, "sp").Write(new byte[] { 0 }, 0, 1);
                    string message = null;
                    // The test waits inside Answering so that the error box is caught and closed
                    // while the form keeps running.
                    Ui.Answering(box => { message = Ui.Get<string>(box, "msgbox_text"); box.Close(); },
                        () => Ui.WaitFor(() => message != null, 10));
                    Assert.Equal("CheckSum error.  Cycle power & retry.", message);
                    // After the error the form returns to waiting to program.
                    Ui.WaitFor(() => Ui.Status(form) == "Waiting to Program Target...");
                }
            });
        }

        [Fact]
        public void ProgrammingWithThePortClosedSaysSoOnce()
        {
            Ui.Run(() =>
            {
                using (new Board())
                {
                    var form = StartWithPort();
                    LoadFile(form, MakeBin(300, 299, 0x64));
                    var program = Ui.Get<Button>(form, "ProgramButton");
                    Ui.WaitFor(() => program.Enabled);
                    // Finding ports again leaves the port closed.
                    Ui.Get<Button>(form, "FindPortsButton").PerformClick();
                    // Every box text is kept in order, so a repeated message would show up as an
                    // extra entry.
                    var messages = new List<string>();
                    Ui.Answering(box => { messages.Add(Ui.Get<string>(box, "msgbox_text")); box.Close(); }, () =>
                    {
                        program.PerformClick();
                        // Pumps for 2 s after the click, so any further box the form raises has
                        // time to appear and be recorded.
                        var end = DateTime.Now.AddSeconds(2);
                        Ui.WaitFor(() => DateTime.Now > end);
                    });
                    // The test expects exactly these two messages, in this order: the prompt
                    // first, then the port error once.
                    Assert.Equal(new[] { "Connect cables.  Apply power.",
                        "Serial port did not open.  Trying to send constant frequency to serial port. Cycle power & retry." },
                        messages);
                }
            });
        }
    }
}
