/*
 * Downloads a .bin image to a target board over serial, with a WinForms timer that steps a state
 * machine held in programmingState. The user first picks a target, which sets the file dialog's
 * folder and a change-history text file. Next the user picks a COM port, which is opened and left
 * open, then a .bin file. The file's 14-byte table at offsets 54 to 67 must sum to 0x55 in its low
 * byte, and that table sets the baud rate. Pressing Program starts the run, and each tick then
 * does one step: raise RTS, send 0x55 bytes until the target answers 0x12 0x34, send the table
 * constants until 0x56 0x78, erase until 0xEF, send the image in 255-byte packets, then compare
 * the target's two checksum bytes with the low byte of the sum sent. fileData, fileSize,
 * FileOffset, FileCheckSum and the port sp are shared by these steps, so they only give a correct
 * download when run in that order, one per tick.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace DotNetLegacyFlashProgrammer
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// PortNames has to be allocated before FindSerialPorts fills it, so the allocation comes
        /// first; the scan runs here once and again on each Find Ports press.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            PortNames = new string[NUMBER_OF_PORTS];
            FindSerialPorts();
        }

        // Target numbers
        private const byte TARGET_EMCS_PORTABLE_DRYER = 0;
        /// <summary>
        /// These values equal the item positions in SelectBoardDropDown, and UpdateTargetInfo maps
        /// each one to the same SelectedIndex, so the list order and these numbers must change
        /// together.
        /// </summary>
        private const byte TARGET_EMCS_TOWER_DRYER = 1;
        private const byte TARGET_EMCS_AUTOFLOW = 2;
        private const byte TARGET_COMPETITOR_PORTABLE = 3;
        private const byte TARGET_COMPETITOR_BATCH_PORTABLE = 4;
        private const byte TARGET_TOPDRY = 5;
        private const byte TARGET_NETWORK_PORTABLE_FH = 6;
        private const byte TARGET_NETWORK_AUTOFLOW_FH = 7;
        private const byte TARGET_NETWORK_PORTABLE_DISPLAY = 8;
        private const byte TARGET_NETWORK_AUTOFLOW_DISPLAY = 9;
        private const byte TARGET_NETWORK_PORTABLE_IO = 10;
        private const byte TARGET_NETWORK_AUTOFLOW_IO = 11;

        /// <summary>
        /// Bytes per packet in ProgramTarget; a file of fileSize bytes goes out as fileSize / 255
        /// full packets plus one shorter packet when there is a remainder.
        /// </summary>
        private const int BUFFER_LENGTH = 255;
        
        /// <summary>
        /// Set by SelectBoardDropDown_SelectedIndexChanged and read by ShowTextFileButton_Click;
        /// null until a target index from 0 to 11 is chosen.
        /// </summary>
        private string TextFileName;

        //10-2011 define the progrmmer state machine states
        private const byte STATE_NOT_STARTED = 0;   // startup
        /// <summary>
        /// The state values are only compared for equality, in stateTimer_Tick's switch and in
        /// EraseTarget and ProgramTarget, so their size and the gaps between them carry no meaning;
        /// a state with no case in the switch is left as it is by a tick.
        /// </summary>
        private const byte STATE_PORT_SELECTED = 5;
        private const byte STATE_FLASH_TABLE_BAD = 10; // bad button press
        private const byte STATE_FLASH_TABLE_OK = 20;
        private const byte STATE_CABLES_CONNECTED = 25;
        private const byte STATE_POWER_TURNED_ON = 26;
        private const byte STATE_START_PROGRAMMING = 27;
        private const byte STATE_CONNECTING_TO_TARGET = 30;
        private const byte STATE_CONNECTED_TO_TARGET = 40;
        private const byte STATE_SENDING_FLASH_CONSTANTS = 50;
        private const byte STATE_FLASH_CONSTANTS_SENT = 51;
        private const byte STATE_ERASING_TARGET = 61;
        private const byte STATE_FLASH_ERASED = 62;
        private const byte STATE_PROGRAMMING_FLASH = 70;
        private const byte STATE_PROGRAMMING_COMPLETE = 71;
        private const byte STATE_CHECKSUM_OK = 80;
        private const byte STATE_SELECTING_TARGET = 90;

        /// <summary>
        /// FindSerialPorts tries COM1 to COM24 (i from 1 to 24), so at most 24 of the 25 PortNames
        /// slots are ever filled.
        /// </summary>
        private int NUMBER_OF_PORTS = 25;

        // public class vars
        public static byte TargetType = 0;
        public static bool TargetSelectionComplete = false;

        // private class vars
        private int FileOffset;
        /// <summary>
        /// Running sum of every byte sent by ProgramTarget; 65536 bytes of 255 give at most
        /// 16,711,680, well inside UInt32, and only its low byte is compared in VerifyCheckSum.
        /// </summary>
        private UInt32 FileCheckSum ;
        /// <summary>
        /// Read and advanced by stateTimer_Tick; the button and list handlers also set it, which is
        /// how a user action starts, restarts or interrupts the sequence.
        /// </summary>
        private byte programmingState = STATE_NOT_STARTED;
        string[] PortNames;
        string PortName; // the chosen port
        /// <summary>
        /// Offsets 54 to 67 of the image are the flash table read by FileButton_Click,
        /// FileTextBox_Click, ProgramButton_Click and the transmit methods.
        /// </summary>
        private byte[] fileData = new byte [ 131072 ]; // 128K limit
        /// <summary>
        /// Set from table bytes 59 and 60 in ProgramButton_Click, not from the number of bytes read
        /// from the file, so it can reach 65536.
        /// </summary>
        private int fileSize = 0;

        private void Form1_Load(object sender, EventArgs e)
        {
            // A relative folder name, resolved against the current directory; UpdateTargetInfo
            // later replaces it with a per-target subfolder.
            openFileDialog.InitialDirectory = "ProgramFiles";
        }

        /* 
         * Find active serial ports and add port names to the list box
         */
        private void FindSerialPorts()
        {
            int i;
            int j = 0;
            
            // Clear object collection
            SpCombo.Items.Clear();
            // Each candidate is opened and closed again; Open throws for a port that does not
            // exist or is in use, and the empty catch skips it. PortName can't be set while the
            // port is open, which is why Close runs first on every pass.
            for (i = 1; i < NUMBER_OF_PORTS; i++)
            {
                sp.Close();
                sp.PortName = "COM" + i.ToString();
                try
                {
                    sp.Open(); // try to openthis port
                    if (sp.IsOpen)
                    {
                        // j counts only ports that opened, so PortNames is packed from index 0 in
                        // the same order as SpCombo's items.
                        PortNames[j++] = sp.PortName;
                        SpCombo.Items.Add(sp.PortName);
                        sp.Close();
                    }
                }
                catch
                {
                }
            }
        }

     
        private void PortButton_Click(object sender, EventArgs e)
        {


        }

        private void FileButton_Click(object sender, EventArgs e)
        {
            FileStream fs;
            int checkSum = 0;
            int i;
            openFileDialog.Filter = "Bin Files (*.bin)|*.bin";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return; // cancelled: the file loaded before stays
            }
            FileTextBox.Text = openFileDialog.FileName;

            // Nothing of an earlier file is kept, so a file that can't be read leaves only zeros,
            // which fail the table check.
            Array.Clear(fileData, 0, fileData.Length);
            try
            {
                fs = new FileStream (openFileDialog.FileName, FileMode.Open, FileAccess.Read);
                // A file longer than 131072 bytes is cut off. Bytes past the end of a shorter file
                // are zero.
                bytesReadLabel.Text  = fs.Read (fileData, 0, fileData.Length ).ToString () + " Bytes Read";
                fs.Close();
            }
            catch
            {
                MessageBox.Show("Could not open: " + openFileDialog.FileName);
            }


            // The table is the 14 bytes at offsets 54 to 67, and only the low byte of their sum is
            // tested. Example: if bytes 54 to 66 add up to 0x1A3, byte 67 must be 0xB2, because
            // 0xA3 + 0xB2 = 0x155, whose low byte is 0x55.
            for (i = 54; i < 68; i++)
            {
                checkSum  += fileData[i];  // calc checksum
            }

            if ((checkSum & 0xff) == 0x55)
            {
                // A file can be loaded at any time, so this replaces whatever state was current,
                // including one from a run in progress.
                programmingState = STATE_FLASH_TABLE_OK;
                StatusLabel.Text = "Flash table is valid";
                // Byte 62, shown as BaudRateLow in FileTextBox_Click, picks the port speed; any
                // value other than the three listed gives 9600, and the speed takes effect on the
                // open port for the whole transfer.
                switch (fileData[62])
                {
                    case 0x64: // 2400 baud
                        sp.BaudRate = 2400;
                        break;

                    case 0xB2: // 4800 baud
                        sp.BaudRate = 4800;
                        break;

                    case 0xC8: //1200 baud
                        sp.BaudRate = 1200;
                        break;

                    default: // 9600 baud
                        sp.BaudRate = 9600;
                        break;
                }
            }
            else // bad flash table
            {
                programmingState = STATE_FLASH_TABLE_BAD ;
                StatusLabel.Text = "Flash table is invalid";
                ProgramButton.Enabled = false; // an earlier valid file enabled it
            }
        }

        private void ProgramButton_Click(object sender, EventArgs e)
        {

            MessageBox.Show("Connect cables.  Apply power.", "Connect programming cables.", MessageBoxButtons.OK );
            stateTimer.Interval = 600; //600 msec

            FileOffset = 0;
            FileCheckSum = 0;
            // size comes from the last byte address in the flash table
            fileSize = fileData[59] * 256 + fileData[60] + 1;
            // RTS is held off here and turned on by the first tick in STATE_START_PROGRAMMING.
            // Toggling Enabled restarts the count, so that first tick comes a full 600 ms after
            // this click.
            sp.RtsEnable = false;   // set the sp lines
            stateTimer.Enabled = false; // stop timer
            stateTimer.Enabled = true; // restart the timer. reset to relative time
            programmingState = STATE_START_PROGRAMMING;


        }


        private void stateTimer_Tick ( object sender, EventArgs e)
        {
            // Each tick does one step: either it waits, calling the same helper again next tick
            // until the helper changes the state, or it moves on. Several cases call a helper
            // before assigning the next state, so the helper still sees the old state and runs its
            // first-time branch; swapping those two lines would skip the erase command or the
            // progress-bar setup.
            switch (programmingState)
            {
                case STATE_NOT_STARTED:
                    // This case also runs on the tick after a finished or failed run, so the
                    // result text is replaced within one interval.
                    StatusLabel.Text = "Waiting to Program Target...";
                    break;
                case STATE_PORT_SELECTED:
                    StatusLabel.Text = "STEP 2: Please Select Binary File";
                    break;
                      
                case STATE_FLASH_TABLE_BAD:
                    // Nothing to do here; the label set by FileButton_Click stays until another
                    // file or port is chosen.
                    break;

                case STATE_FLASH_TABLE_OK:
                    // This is the only place the button is enabled. Loading a file with a bad
                    // table disables it again.
                    ProgramButton.Enabled = true;
                    break;

                case STATE_START_PROGRAMMING:
                    // RTS goes on here, one 600 ms interval after ProgramButton_Click turned it
                    // off.
                    programmingState = STATE_CONNECTING_TO_TARGET;
                    sp.RtsEnable = true;
                    break;

                case STATE_CONNECTING_TO_TARGET:
                    stateTimer.Interval = 100; //to allow downloader to boot and get sync serial talked to 
                    // Repeats every 100 ms until the target answers, with no limit on the number
                    // of attempts.
                    SendOutConstantFreqOnSerialPort();
                    StatusLabel.Text = "Connecting to Target";
                    
                    break;
                case STATE_CONNECTED_TO_TARGET:
                    StatusLabel.Text = "Connected to Target";
                    // This pass only changes the label, and sending starts on the next tick, at
                    // the 100 ms interval that is still in force.
                    programmingState = STATE_SENDING_FLASH_CONSTANTS;
                    break;

                case STATE_SENDING_FLASH_CONSTANTS:
                    // Called again each tick until the target's two-byte acknowledgement moves the
                    // state on.
                    TxFlashTableConstants();
                    StatusLabel.Text = "Sending Flash Constants";
                    
                    break;

                case STATE_FLASH_CONSTANTS_SENT:
                    StatusLabel.Text = "Flash Constants Sent";
                    // programming FLASH is slow.  increase the timer interval
                    stateTimer.Interval = 600;
                    EraseTarget();
                    programmingState = STATE_ERASING_TARGET;
                    break;

                case STATE_ERASING_TARGET:
                    // Each later call advances the time-based progress bar and checks for the
                    // erase-done byte.
                    EraseTarget();
                    StatusLabel.Text = "Erasing Target Flash";
                    break;

                case STATE_FLASH_ERASED:
                    StatusLabel.Text = "Flash Erased";
                    ProgressBar.Visible = false;
                    // Now that we are talking to the device, increase the timer time
                    stateTimer.Interval = 1000;
                    // At 1000 ms per tick and at most one packet per tick, a 32768-byte image
                    // needs 129 sends and one finishing call, so about 130 s.
                    ProgramTarget();
                    programmingState = STATE_PROGRAMMING_FLASH;
                    break;

                case STATE_PROGRAMMING_FLASH:
                    ProgramTarget();
                    StatusLabel.Text = "Programming Target";
                    break;
                case STATE_PROGRAMMING_COMPLETE:
                    StatusLabel.Text = "Programming Complete";
                    // Called each tick until two bytes arrive; this state has no timeout.
                    VerifyCheckSum();
                    break;

                case STATE_CHECKSUM_OK:
                    StatusLabel.Text = "Download Complete and OK";
                    ProgressBar.Visible = false;
                    programmingState = STATE_NOT_STARTED;
                    break;

                case STATE_SELECTING_TARGET:
                    // Runs every tick while in this state, which lasts until a port choice, file
                    // load or Program press replaces it, so the drop-down follows the public
                    // static TargetType.
                    UpdateTargetInfo();
                    break;
            }
        }

        private void FileTextBox_Click(object sender, EventArgs e)
        {
            // Each click opens a new window showing the table as it is in fileData; before any
            // file is read, every field is zero.
            Form fm = new Form();
            fm.Text = "Flash Table";

            
            fm.Show();
            // make child form  look nice
            fm.Size = new Size(250, 500);
            fm.MaximizeBox = false;
            fm.MinimizeBox = false;

            // Create a PropertyGrid control and add it to 
            // the child form. 
            PropertyGrid ftGrid = new PropertyGrid();
            ftGrid.ToolbarVisible = false;
            ftGrid.Width = 250;
            ftGrid.Height = 400;
            ftGrid.HelpVisible = false;
            ftGrid.PropertySort = PropertySort.NoSort;

            // Fields are filled in file order from offset 54, so the property order is the table
            // layout: 55 to 58 are the constants sent by TxFlashTableConstants, 59 and 60 give the
            // size used by ProgramButton_Click, and 62 is the baud byte.
            uint i = 54;

            ft.IdNumber = fileData[i++];
            ft.Th0Reload = fileData[i++];
            ft.WatchDogPin = fileData[i++];
            ft.P3Info = fileData[i++];
            ft.P1Info = fileData[i++];
            ft.LastByteHigh = fileData[i++];
            ft.LastByteLow = fileData[i++];
            ft.BuadRateHigh = fileData[i++];
            ft.BaudRateLow = fileData[i++];
            ft.Unused1 = fileData[i++];
            ft.ComputerBaud = fileData[i++];
            ft.Unused2 = fileData[i++];
            ft.Unused3 = fileData[i++];
            ft.CheckSumAdder = fileData[i++];
            UInt16 checkSum = 0;
            // This sum covers the table's bytes 54 to 67, as the validity sum in FileButton_Click
            // does. At most 14 * 255 = 3570, so UInt16 cannot overflow.
            for (i = 54; i < 68; i++ )
                checkSum +=  fileData[i];
            // A table that passes the check in FileButton_Click shows 0x55 (85) here.
            ft.CheckSum = (byte)(checkSum & 0xff);
            // ft is one reused instance, so every grid window opened so far points at the same
            // object, overwritten on each click.
            ftGrid.SelectedObject = ft;

            // Add the PropertyGrid to the child form's control array. 
            fm.Controls.Add(ftGrid);


        }

        private void SpCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool fSuccess= false;
            // we could test SP to make sure we can open the port
            FileButton.Enabled = true;
            FileTextBox.Enabled = true;

            PortName = SpCombo.SelectedItem.ToString ();
            // PortName can't be changed on an open SerialPort, so a port left open by an earlier
            // choice is closed first.
            if (sp.IsOpen)
            {
                sp.Close();
            }
            sp.PortName = PortName;
            try
            {
                sp.Open();
            }
            catch
            {
                MessageBox.Show("Could not open selected serial port.  Try another.");
                sp.Close();
            }

            //as a test see if the port is open.  If it is returnit to closed state
            if (sp.IsOpen == true)
            {
                fSuccess = true;
            }

            if ( fSuccess )
            {
                sp.Close(); // return to closed state
                programmingState = STATE_PORT_SELECTED;
            }
            else
            {
                StatusLabel.Text = "Could not open " + SpCombo.SelectedItem.ToString();
                SpCombo.SelectedText = "";
            }
            // On success the port is closed, the state is set and then the port is opened again,
            // leaving sp open for the programming steps, which only check IsOpen and never open it
            // themselves.
            if ( fSuccess )
            {
                sp.Open();
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // helpProcess is set up in InitializeComponent with the help page as its file name,
            // and each click starts it again.
            helpProcess.Start();
        }
        private void FlashTimer_Tick(object sender, EventArgs e)
        {
        }
        ////////////
        private void SendOutConstantFreqOnSerialPort()
        {
            // Each call either writes ten 0x55 bytes or reads the reply, never both, so the target
            // gets one burst per 100 ms tick while it is silent.
            byte[] txBuffer = { 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55 };
            bool fBufferRead = false;

            if (sp.IsOpen)
            {
                // Two or more waiting bytes are taken as the target's reply, and no burst is
                // written on that tick.
                if (sp.BytesToRead >= 2)
                {
                    fBufferRead = true;
                }
                else
                {
                    sp.Write(txBuffer, 0, 10);
                }

                if (fBufferRead)
                {
                    byte[] rxBuffer = new byte[2];
                    rxBuffer[0] = (byte)sp.ReadByte();
                    rxBuffer[1] = (byte)sp.ReadByte();
                    // Only 0x12 followed by 0x34 counts; any other pair is dropped with the rest
                    // of the input, and the next tick sends the sync bytes again.
                    if ((rxBuffer[0] == 0x12) && (rxBuffer[1] == 0x34))
                    {
                        programmingState = STATE_CONNECTED_TO_TARGET;
                    }
                    // Both buffers are cleared so that neither leftover sync bytes nor stale input
                    // carry into the constants step.
                    sp.DiscardInBuffer();
                    sp.DiscardOutBuffer();
                }
            }
            else
            {
                // Programming stops before the box, so the ticks while it is open don't show more.
                programmingState = STATE_NOT_STARTED;
                MessageBox.Show("Serial port did not open.  Trying to send constant frequency to serial port. Cycle power & retry.");
            }
        }
        ////////////
        private void TxFlashTableConstants()
        {
            // The packet is 0x75 followed by table bytes 55 to 58 (Th0Reload, WatchDogPin, P3Info
            // and P1Info in the grid), and ten 0x55 bytes come before it on every send. With the
            // port closed the method does nothing and the state stays, so the tick keeps calling
            // it.
            byte[] flashTableConstants = { 0x75, 0x55, 0x55, 0x55, 0x55 };
            byte[] txBuffer = { 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55, 0x55 };
            bool fBufferRead = false;

            flashTableConstants[1] = fileData[55];
            flashTableConstants[2] = fileData[56];
            flashTableConstants[3] = fileData[57];
            flashTableConstants[4] = fileData[58];

            //  Determine how many bytes we can read from the serial port
            //  if >= 2 bail out.

            if (sp.IsOpen)
            {
                // As in SendOutConstantFreqOnSerialPort, two waiting bytes mean a reply, and that
                // tick sends nothing.
                if (sp.BytesToRead >= 2)
                {
                    fBufferRead = true;
                }
                else
                {
                    sp.Write(txBuffer, 0, 10);
                    sp.Write(flashTableConstants, 0, 1);
                    sp.Write(flashTableConstants, 1, 1);
                    sp.Write(flashTableConstants, 2, 1);
                    sp.Write(flashTableConstants, 3, 1);
                    sp.Write(flashTableConstants, 4, 1);
                }


                if (fBufferRead)
                {
                    byte[] rxBuffer = new byte[2];
                    rxBuffer[0] = (byte)sp.ReadByte();
                    rxBuffer[1] = (byte)sp.ReadByte();

                    // A reply other than 0x56 0x78 is discarded, and the whole packet is sent
                    // again on the next tick.
                    if ((rxBuffer[0] == 0x56) && (rxBuffer[1] == 0x78))
                    {
                        programmingState = STATE_FLASH_CONSTANTS_SENT;
                    }

                    sp.DiscardInBuffer();
                }
            }
        }

        ////////////
        private void EraseTarget()
        {
            // The command is 0x12 0x34 0x56 followed by table bytes 59 and 60, the same
            // last-address pair that gives fileSize.
            byte[] flashEraseCommand = { 0x12, 0x34, 0x56, 0x00, 0x00 };
            byte[] rxBuffer = new byte[2];
            int i;
            flashEraseCommand[3] = fileData[59];
            flashEraseCommand[4] = fileData[60];

            if (sp.IsOpen)
            {
                // The first call, made while the state is still STATE_FLASH_CONSTANTS_SENT, sends
                // the command; every later call, in STATE_ERASING_TARGET, only polls.
                if (programmingState != STATE_ERASING_TARGET)
                {
                    // Input is cleared before the command so an older byte can't be taken as the
                    // erase reply.
                    sp.DiscardInBuffer();
                    sp.Write(flashEraseCommand, 0, 5);

                    // An earlier download left the packet count as the maximum.
                    ProgressBar.Maximum = 100;
                    ProgressBar.Value = 0;
                    ProgressBar.Visible = true;
                    
                }
                else  // erasing
                {
                    i = ProgressBar.Value;
                    // The bar measures time, not the target's progress: +15 per 600 ms tick gives
                    // 15, 30 and so on up to 90, then 100 on the seventh tick (about 4.2 s), and
                    // it stays there.
                    if ((i + 15) > 100)
                    {
                        i = 100;
                    }
                    else
                    {
                        i += 15;
                    }
                    this.ProgressBar.Value = i;
                    // One byte is read per tick; anything other than 0xEF is consumed and polling
                    // goes on.
                    if (sp.BytesToRead > 0)
                    {
                        sp.Read(rxBuffer, 0, 1);
                        if (rxBuffer[0] == 0xEF)
                        {
                            programmingState = STATE_FLASH_ERASED;
                        }
                    }
                }
            }

        }

        /////////
        private void ProgramTarget()
        {
            byte[] txBuffer = new byte[512];
            int i, j;
            int packets;

            // This setup runs when the method is called from STATE_FLASH_ERASED, before the tick
            // sets STATE_PROGRAMMING_FLASH, and the same call goes on to send the first packet.
            if (programmingState != STATE_PROGRAMMING_FLASH )
            {
                //  we have been erased.  find out how many packets to send and let user know
                packets = (fileSize / BUFFER_LENGTH);

                // Example: a fileSize of 32768 gives 32768 / 255 = 128 full packets and a 128-byte
                // remainder, so Maximum is 129. The bar steps on every call that gets past the
                // drain check, so for an exact multiple such as 510 (Maximum 3) the finishing call
                // supplies the last step.
                this.ProgressBar.Maximum = packets + 1;
                this.ProgressBar.Value = 0;
                ProgressBar.Visible = true;
            }

            // A packet goes out only once the earlier one has left the output buffer; otherwise
            // the tick does nothing and the next packet waits for a later tick.
            if (sp.IsOpen && (sp.BytesToWrite == 0))
            {
                // Update the ProgressBar position
                if (ProgressBar.Value < ProgressBar.Maximum)
                {
                    ProgressBar.Value++;
                }

                // Full packets go out while 255 or more bytes remain, then one shorter packet, and
                // a call with nothing left ends the transfer; each byte sent is added to
                // FileCheckSum.
                if ((fileSize - FileOffset) >= BUFFER_LENGTH)
                {
                    // Copy 255 byte buffer from binary file buffer
                    for (i = 0; i < BUFFER_LENGTH; i++)
                    {
                        txBuffer[i] = fileData[FileOffset + i];

                        FileCheckSum = FileCheckSum + txBuffer[i];
                    }
                    FileOffset = FileOffset + BUFFER_LENGTH;

                    // Transmit serial buffer
                    sp.Write(txBuffer, 0, BUFFER_LENGTH);
                }

                else if ((fileSize - FileOffset) > 0)
                {
                    // Copy remaining parts of binary file to buffer
                    j = fileSize - FileOffset;
                    for (i = 0; i < j; i++)
                    {
                        txBuffer[i] = fileData[FileOffset + i];

                        FileCheckSum = FileCheckSum + txBuffer[i];

                    }

                    // Transmit serial buffer
                    sp.Write(txBuffer, 0, j);

                    FileOffset = fileSize;
                }
                else    // after file has been completely sent
                {
                    programmingState = STATE_PROGRAMMING_COMPLETE;
                    // We need to do this to make sure the CheckSum byte is read aswell
                    sp.DiscardInBuffer();
                }
            }
        }

        //////////
        private void VerifyCheckSum()
        {
            byte[] rxBuffer = new byte[10];

            if (sp.IsOpen)
            {
                // Nothing is read until both bytes are there.
                if (sp.BytesToRead >= 2)
                {
                    // Example: if the bytes sent add up to 0x2A7C13, the target must answer 0x13
                    // 0x13, and replies such as 0x13 0x14 or 0x12 0x12 fail.
                    sp.Read(rxBuffer, 0, 2);

                    //  Make sure the two check sums are the same and that they match RxSerialBuffer[1]
                    if ((rxBuffer[0] == rxBuffer[1]) && ((FileCheckSum & 0xFF) == rxBuffer[0]))
                    {
                        programmingState = STATE_CHECKSUM_OK;
                    }
                    else
                    {
                        // The download failed. Programming stops before the box, so the ticks while
                        // it is open don't read again.
                        programmingState = STATE_NOT_STARTED;
                        MessageBox.Show("CheckSum error.  Cycle power & retry.");
                    }
                }
            }
        }
        private void IxtadorLink_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {

            System.Diagnostics.Process p;
            p = new System.Diagnostics.Process();
            // The executable found in the registry is started directly, with the page passed as
            // its argument.
            p.StartInfo.FileName = GetDefaultBrowserPath();
            p.StartInfo.Arguments = "http://www.vendor.example/progs/index.html";
            p.Start();

        }

        private static string GetDefaultBrowserPath()      // Found on Web next line on web
        {

            string urlAssociation = @"htmlfile\shell\open\command";
            // Reads the default value of the htmlfile open command under HKEY_CLASSES_ROOT.
            Microsoft.Win32.RegistryKey browserKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(urlAssociation, false);

            // Get the path for IE browser
            string browserPath = (string)browserKey.GetValue(null, null);
            browserKey.Close();
            // The value must begin with a quoted path: for "path\app.exe" -arg, Split('"') gives
            // an empty string, the path and " -arg", and index 1 is the path.
            return browserPath.Split('"')[1];                   // End of Found on Web
        }

        private void FindPortsButton_Click(object sender, EventArgs e)
        {
            // The rescan closes sp and leaves it named after the last port tried, so a port chosen
            // earlier has to be picked again before programming.
            FindSerialPorts();
        }

        private void SelectBoardDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            SpCombo.Enabled = true;
            FindPortsButton.Enabled = true;
            ShowTextFileButton.Enabled = true;
            TargetSelectionComplete = false;
            // Casting SelectedIndex to byte turns -1 into 255, which matches no case in
            // UpdateTargetInfo or in the switch below.
            TargetType = (byte)SelectBoardDropDown.SelectedIndex;
            // UpdateTargetInfo sets SelectedIndex to the value it already has, so this handler is
            // not raised a second time.
            UpdateTargetInfo();
            // These paths, like the dialog folders set in UpdateTargetInfo, resolve against the
            // current working directory.
            string directory = Directory.GetCurrentDirectory();
            switch (SelectBoardDropDown.SelectedIndex)
            {
                case 0:
                    TextFileName = directory + "\\ProgramFiles\\EMCS Portable\\C series portable_309.txt";
                    break;
                case 1:
                    TextFileName = directory + "\\ProgramFiles\\EMCS Tower\\TOWER_217.txt";
                    break;
                case 2:
                    TextFileName = directory + "\\ProgramFiles\\EMCS Autoflow\\Autoflow_224.txt";
                    break;
                case 3:
                    TextFileName = directory + "\\ProgramFiles\\Competitor Cont Flow\\Competitor_222.txt";
                    break;
                case 4:
                    TextFileName = directory + "\\ProgramFiles\\Competitor Batch\\Competitor batch_210.txt";
                    break;
                case 5:
                    TextFileName = directory + "\\ProgramFiles\\Series 2000 Topdry\\Series 2000 Heater & Batch TD 0.30.txt";
                    break;
                // Items 6, 8 and 10 share one change-history file, and items 7, 9 and 11 share
                // another.
                case 6:
                    TextFileName = ".\\ProgramFiles\\Network Portable\\Network_Dryer_Updates119.txt";
                    break;
                case 7:
                    TextFileName = directory + "\\ProgramFiles\\Network Autoflow\\Series 2000 AF Display216.txt";
                    break;
                case 8:
                    TextFileName = directory + "\\ProgramFiles\\Network Portable\\Network_Dryer_Updates119.txt";
                    break;
                case 9:
                    TextFileName = directory + "\\ProgramFiles\\Network Autoflow\\Series 2000 AF Display216.txt";
                    break;
                case 10:
                    TextFileName = directory + "\\ProgramFiles\\Network Portable\\Network_Dryer_Updates119.txt";
                    break;
                case 11:
                    TextFileName = directory + "\\ProgramFiles\\Network Autoflow\\Series 2000 AF Display216.txt";
                    break;
            }
        }

        private void SelectTargetButton_Click(object sender, EventArgs e)
        {
            SelectTarget selectTargetForm = new SelectTarget();
            // Show is modeless, so the timer keeps ticking and, in STATE_SELECTING_TARGET, applies
            // TargetType to the drop-down every interval while the window is open.
            selectTargetForm.Show();
            programmingState = STATE_SELECTING_TARGET;
        }

        private void UpdateTargetInfo()
        {
            TargetSelectionComplete = false;
            SpCombo.Enabled = true;
            // When the index assigned differs from the current one,
            // SelectBoardDropDown_SelectedIndexChanged runs: it reassigns TargetType from that
            // index (the same value), sets TextFileName and calls this method once more, and that
            // second pass changes nothing and raises no further event. A TargetType above 11
            // matches no case and leaves both the folder and the selection as they were.
            switch (TargetType)
            {
                case TARGET_EMCS_PORTABLE_DRYER:
                    openFileDialog.InitialDirectory = "ProgramFiles\\EMCS Portable";
                    this.SelectBoardDropDown.SelectedIndex = 0;
                    break;
                case TARGET_EMCS_TOWER_DRYER:
                    openFileDialog.InitialDirectory = "ProgramFiles\\EMCS Tower";
                    this.SelectBoardDropDown.SelectedIndex = 1;
                    break;
                case TARGET_EMCS_AUTOFLOW:
                    openFileDialog.InitialDirectory = "ProgramFiles\\EMCS Autoflow";
                    this.SelectBoardDropDown.SelectedIndex = 2;
                    break;
                case TARGET_COMPETITOR_PORTABLE:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Competitor Cont Flow";
                    this.SelectBoardDropDown.SelectedIndex = 3;
                    break;
                case TARGET_COMPETITOR_BATCH_PORTABLE:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Competitor Batch";
                    this.SelectBoardDropDown.SelectedIndex = 4;
                    break;
                case TARGET_TOPDRY:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Series 2000 Topdry";
                    this.SelectBoardDropDown.SelectedIndex = 5;
                    break;
                case TARGET_NETWORK_PORTABLE_FH:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Network Portable";
                    this.SelectBoardDropDown.SelectedIndex = 6;
                    break;
                case TARGET_NETWORK_AUTOFLOW_FH:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Network Autoflow";
                    this.SelectBoardDropDown.SelectedIndex = 7;
                    break;
                case TARGET_NETWORK_PORTABLE_DISPLAY:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Network Portable";
                    this.SelectBoardDropDown.SelectedIndex = 8;
                    break;
                case TARGET_NETWORK_AUTOFLOW_DISPLAY:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Network Autoflow";
                    this.SelectBoardDropDown.SelectedIndex = 9;
                    break;
                case TARGET_NETWORK_PORTABLE_IO:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Network Portable";
                    this.SelectBoardDropDown.SelectedIndex = 10;
                    break;
                case TARGET_NETWORK_AUTOFLOW_IO:
                    openFileDialog.InitialDirectory = "ProgramFiles\\Network Autoflow";
                    this.SelectBoardDropDown.SelectedIndex = 11;
                    break;
            }
        }

        private void ShowTextFileButton_Click(object sender, EventArgs e)
        {
            // The button is only enabled by choosing a target, and any index from 0 to 11 sets
            // TextFileName.
            if (TextFileName != null)
            {
                Form fm = new Form();
                fm.Size = new Size(800, 600);
                fm.MaximizeBox = false;
                fm.MinimizeBox = false;
                fm.MaximumSize = new Size(800, 600);
                fm.MinimumSize = new Size(800, 600);
                // Create a listbox and add it to the child form.
                ListBox textFileListBox = new ListBox();
                textFileListBox.Location = new Point(10, 10);
                textFileListBox.Size = new Size(780, 560);
                // If reading fails part way through, the window is never shown and only the
                // message appears.
                try
                {

                    using (StreamReader sr = new StreamReader(TextFileName))
                    {
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            textFileListBox.Items.Add(line);
                        }
                    }
                    //Add the listbox to the child form's control array. 
                    fm.Controls.Add(textFileListBox);


                    fm.Show();
                }
                catch
                {
                    MessageBox.Show("Could not open: " + TextFileName);
                }
            }
        }
    }
}
