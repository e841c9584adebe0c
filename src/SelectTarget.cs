using System;
using System.Windows.Forms;

namespace DotNetLegacyFlashProgrammer
{
    /*
     * The "I Don't Know" window. The user picks a target by the pictures of its board; the
     * choice goes to Form1.TargetType, which Form1 copies into its own drop-down on each tick.
     */
    public partial class SelectTarget : Form
    {
        public SelectTarget()
        {
            InitializeComponent();
        }

        private void TargetDropDown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The items follow the TARGET_ numbers of Form1, 0 to 11.
            switch (TargetDropDown.SelectedIndex)
            {
                case 0:
                case 1:
                case 2:
                    FrontPictureBox.Image = Properties.Resources.EmcsFront;
                    BackPictureBox.Image = Properties.Resources.EmcsBack;
                    break;
                case 3:
                case 4:
                    FrontPictureBox.Image = Properties.Resources.GSI;
                    BackPictureBox.Image = Properties.Resources.GSI_FB;
                    break;
                case 5:
                    FrontPictureBox.Image = Properties.Resources.Series2000Front;
                    BackPictureBox.Image = Properties.Resources.Series2000Back;
                    break;
                case 8:
                case 9:
                    FrontPictureBox.Image = Properties.Resources.NetworkDisplayFront;
                    BackPictureBox.Image = Properties.Resources.NetworkDisplayBack;
                    break;
                default: // 6, 7, 10, 11 have one picture
                    FrontPictureBox.Image = Properties.Resources.NetworkIo;
                    BackPictureBox.Image = null;
                    break;
            }
            Form1.TargetType = (byte)TargetDropDown.SelectedIndex;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Form1.TargetSelectionComplete = true;
            Close();
        }
    }
}
