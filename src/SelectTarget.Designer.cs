namespace DotNetLegacyFlashProgrammer
{
    partial class SelectTarget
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
            this.TargetDropDown = new System.Windows.Forms.ComboBox();
            this.FrontPictureBox = new System.Windows.Forms.PictureBox();
            this.BackPictureBox = new System.Windows.Forms.PictureBox();
            this.OkButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.FrontPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // TargetDropDown
            // 
            this.TargetDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TargetDropDown.FormattingEnabled = true;
            this.TargetDropDown.Items.AddRange(new object[] {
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
            this.TargetDropDown.Location = new System.Drawing.Point(12, 12);
            this.TargetDropDown.Name = "TargetDropDown";
            this.TargetDropDown.Size = new System.Drawing.Size(227, 21);
            this.TargetDropDown.TabIndex = 0;
            this.TargetDropDown.SelectedIndexChanged += new System.EventHandler(this.TargetDropDown_SelectedIndexChanged);
            // 
            // FrontPictureBox
            // 
            this.FrontPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FrontPictureBox.Location = new System.Drawing.Point(12, 45);
            this.FrontPictureBox.Name = "FrontPictureBox";
            this.FrontPictureBox.Size = new System.Drawing.Size(300, 300);
            this.FrontPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.FrontPictureBox.TabIndex = 1;
            this.FrontPictureBox.TabStop = false;
            // 
            // BackPictureBox
            // 
            this.BackPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackPictureBox.Location = new System.Drawing.Point(324, 45);
            this.BackPictureBox.Name = "BackPictureBox";
            this.BackPictureBox.Size = new System.Drawing.Size(300, 300);
            this.BackPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.BackPictureBox.TabIndex = 2;
            this.BackPictureBox.TabStop = false;
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(549, 357);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 3;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // SelectTarget
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 392);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.BackPictureBox);
            this.Controls.Add(this.FrontPictureBox);
            this.Controls.Add(this.TargetDropDown);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectTarget";
            this.Text = "Select Target";
            ((System.ComponentModel.ISupportInitialize)(this.FrontPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BackPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox TargetDropDown;
        private System.Windows.Forms.PictureBox FrontPictureBox;
        private System.Windows.Forms.PictureBox BackPictureBox;
        private System.Windows.Forms.Button OkButton;
    }
}
