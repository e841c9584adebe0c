namespace DotNetLegacyFlashProgrammer
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.FileTextBox = new System.Windows.Forms.TextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.FileButton = new System.Windows.Forms.Button();
            this.ProgramButton = new System.Windows.Forms.Button();
            this.ComPortMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cOMM1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sp = new System.IO.Ports.SerialPort(this.components);
            this.SpCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.bytesReadLabel = new System.Windows.Forms.Label();
            this.stateTimer = new System.Windows.Forms.Timer(this.components);
            this.helpButton = new System.Windows.Forms.Button();
            this.helpProcess = new System.Diagnostics.Process();
            this.IxtadorLink = new System.Windows.Forms.LinkLabel();
            this.SelectBoardDropDown = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.FindPortsButton = new System.Windows.Forms.Button();
            this.SelectTargetButton = new System.Windows.Forms.Button();
            this.ShowTextFileButton = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.statusStrip1.SuspendLayout();
            this.ComPortMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // FileTextBox
            // 
            this.FileTextBox.Enabled = false;
            this.FileTextBox.Location = new System.Drawing.Point(93, 145);
            this.FileTextBox.Name = "FileTextBox";
            this.FileTextBox.Size = new System.Drawing.Size(527, 20);
            this.FileTextBox.TabIndex = 8;
            this.FileTextBox.Text = "None Selected";
            this.FileTextBox.Click += new System.EventHandler(this.FileTextBox_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel,
            this.ProgressBar});
            this.statusStrip1.Location = new System.Drawing.Point(0, 244);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(632, 22);
            this.statusStrip1.TabIndex = 10;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = false;
            this.StatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.StatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.StatusLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.StatusLabel.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(200, 17);
            this.StatusLabel.Text = "STEP 1: Please Select Com Port";
            // 
            // ProgressBar
            // 
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(300, 16);
            this.ProgressBar.Step = 1;
            this.ProgressBar.Visible = false;
            // 
            // FileButton
            // 
            this.FileButton.Enabled = false;
            this.FileButton.Location = new System.Drawing.Point(12, 143);
            this.FileButton.Name = "FileButton";
            this.FileButton.Size = new System.Drawing.Size(75, 23);
            this.FileButton.TabIndex = 12;
            this.FileButton.Text = "File";
            this.FileButton.UseVisualStyleBackColor = true;
            this.FileButton.Click += new System.EventHandler(this.FileButton_Click);
            // 
            // ProgramButton
            // 
            this.ProgramButton.Enabled = false;
            this.ProgramButton.Location = new System.Drawing.Point(12, 193);
            this.ProgramButton.Name = "ProgramButton";
            this.ProgramButton.Size = new System.Drawing.Size(75, 23);
            this.ProgramButton.TabIndex = 13;
            this.ProgramButton.Text = "Program";
            this.ProgramButton.UseVisualStyleBackColor = true;
            this.ProgramButton.Click += new System.EventHandler(this.ProgramButton_Click);
            // 
            // ComPortMenu
            // 
            this.ComPortMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cOMM1ToolStripMenuItem});
            this.ComPortMenu.Name = "ComPortMenu";
            this.ComPortMenu.Size = new System.Drawing.Size(126, 26);
            // 
            // cOMM1ToolStripMenuItem
            // 
            this.cOMM1ToolStripMenuItem.Name = "cOMM1ToolStripMenuItem";
            this.cOMM1ToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.cOMM1ToolStripMenuItem.Text = "COMM 1";
            // 
            // sp
            // 
            this.sp.BaudRate = 4800;
            // 
            // SpCombo
            // 
            this.SpCombo.Enabled = false;
            this.SpCombo.FormattingEnabled = true;
            this.SpCombo.Location = new System.Drawing.Point(93, 105);
            this.SpCombo.Name = "SpCombo";
            this.SpCombo.Size = new System.Drawing.Size(227, 21);
            this.SpCombo.TabIndex = 15;
            this.SpCombo.Text = "None Selected";
            this.SpCombo.SelectedIndexChanged += new System.EventHandler(this.SpCombo_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Select Port";
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // bytesReadLabel
            // 
            this.bytesReadLabel.AutoSize = true;
            this.bytesReadLabel.Location = new System.Drawing.Point(90, 168);
            this.bytesReadLabel.Name = "bytesReadLabel";
            this.bytesReadLabel.Size = new System.Drawing.Size(79, 13);
            this.bytesReadLabel.TabIndex = 18;
            this.bytesReadLabel.Text = "No Bytes Read";
            // 
            // stateTimer
            // 
            this.stateTimer.Enabled = true;
            this.stateTimer.Interval = 1000;
            this.stateTimer.Tick += new System.EventHandler(this.stateTimer_Tick);
            // 
            // helpButton
            // 
            this.helpButton.Location = new System.Drawing.Point(12, 21);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(139, 23);
            this.helpButton.TabIndex = 22;
            this.helpButton.Text = "Instructions";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // helpProcess
            // 
            this.helpProcess.StartInfo.Domain = "";
            this.helpProcess.StartInfo.FileName = "C:\\DotNetLegacyFlashProgrammer\\Help\\index.htm";
            this.helpProcess.StartInfo.LoadUserProfile = false;
            this.helpProcess.StartInfo.Password = null;
            this.helpProcess.StartInfo.StandardErrorEncoding = null;
            this.helpProcess.StartInfo.StandardOutputEncoding = null;
            this.helpProcess.StartInfo.UserName = "";
            this.helpProcess.SynchronizingObject = this;
            // 
            // IxtadorLink
            // 
            this.IxtadorLink.AutoSize = true;
            this.IxtadorLink.Location = new System.Drawing.Point(173, 26);
            this.IxtadorLink.Name = "IxtadorLink";
            this.IxtadorLink.Size = new System.Drawing.Size(67, 13);
            this.IxtadorLink.TabIndex = 24;
            this.IxtadorLink.TabStop = true;
            this.IxtadorLink.Text = "IXTADOR Website";
            this.IxtadorLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.IxtadorLink_LinkClicked);
            // 
            // SelectBoardDropDown
            // 
            this.SelectBoardDropDown.FormattingEnabled = true;
            this.SelectBoardDropDown.Items.AddRange(new object[] {
            "EMCS Portable Dryer",
            "EMCS Tower Dryer",
            "EMCS Autoflow",
            "Competitor Portable",
            "Competitor Batch Portable",
            "Series 2000 Topdry",
            "Network Fan/Heater Portable",
            "Network Fan/Heater Autoflow",
            "Network Display Portable",
            "Network Display Autoflow",
            "Network IO Portable",
            "Network IO Autoflow"});
            this.SelectBoardDropDown.Location = new System.Drawing.Point(93, 67);
            this.SelectBoardDropDown.Name = "SelectBoardDropDown";
            this.SelectBoardDropDown.Size = new System.Drawing.Size(227, 21);
            this.SelectBoardDropDown.TabIndex = 25;
            this.SelectBoardDropDown.Text = "No Target Selected";
            this.SelectBoardDropDown.SelectedIndexChanged += new System.EventHandler(this.SelectBoardDropDown_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Select Target";
            // 
            // FindPortsButton
            // 
            this.FindPortsButton.Enabled = false;
            this.FindPortsButton.Location = new System.Drawing.Point(326, 103);
            this.FindPortsButton.Name = "FindPortsButton";
            this.FindPortsButton.Size = new System.Drawing.Size(128, 23);
            this.FindPortsButton.TabIndex = 27;
            this.FindPortsButton.Text = "Find Ports";
            this.FindPortsButton.UseVisualStyleBackColor = true;
            this.FindPortsButton.Click += new System.EventHandler(this.FindPortsButton_Click);
            // 
            // SelectTargetButton
            // 
            this.SelectTargetButton.Location = new System.Drawing.Point(326, 65);
            this.SelectTargetButton.Name = "SelectTargetButton";
            this.SelectTargetButton.Size = new System.Drawing.Size(128, 23);
            this.SelectTargetButton.TabIndex = 28;
            this.SelectTargetButton.Text = "I Don\'t Know";
            this.SelectTargetButton.UseVisualStyleBackColor = true;
            this.SelectTargetButton.Click += new System.EventHandler(this.SelectTargetButton_Click);
            // 
            // ShowTextFileButton
            // 
            this.ShowTextFileButton.Enabled = false;
            this.ShowTextFileButton.Location = new System.Drawing.Point(472, 65);
            this.ShowTextFileButton.Name = "ShowTextFileButton";
            this.ShowTextFileButton.Size = new System.Drawing.Size(128, 23);
            this.ShowTextFileButton.TabIndex = 29;
            this.ShowTextFileButton.Text = "Show Change History";
            this.ShowTextFileButton.UseVisualStyleBackColor = true;
            this.ShowTextFileButton.Click += new System.EventHandler(this.ShowTextFileButton_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(520, 180);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(632, 266);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.ShowTextFileButton);
            this.Controls.Add(this.SelectTargetButton);
            this.Controls.Add(this.FindPortsButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.SelectBoardDropDown);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.IxtadorLink);
            this.Controls.Add(this.ProgramButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bytesReadLabel);
            this.Controls.Add(this.SpCombo);
            this.Controls.Add(this.FileButton);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.FileTextBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(640, 300);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(640, 300);
            this.Name = "Form1";
            this.Text = "IXTADOR Legacy Flash Programmer  V1.00";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ComPortMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox FileTextBox;
        private FlashTable ft = new FlashTable();
        private System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel StatusLabel;
        private System.Windows.Forms.ToolStripProgressBar ProgressBar;
        private System.Windows.Forms.Button FileButton;
        private System.Windows.Forms.Button ProgramButton;
        private System.Windows.Forms.ContextMenuStrip ComPortMenu;
        private System.Windows.Forms.ToolStripMenuItem cOMM1ToolStripMenuItem;
        private System.IO.Ports.SerialPort sp;
        private System.Windows.Forms.ComboBox SpCombo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Label bytesReadLabel;
        private System.Windows.Forms.Timer stateTimer;
        private System.Windows.Forms.Button helpButton;
        private System.Diagnostics.Process helpProcess;
        private System.Windows.Forms.LinkLabel IxtadorLink;
        private System.Windows.Forms.Button FindPortsButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox SelectBoardDropDown;
        private System.Windows.Forms.Button SelectTargetButton;
        private System.Windows.Forms.Button ShowTextFileButton;
        private System.Windows.Forms.PictureBox pictureBox1;

    }
}
