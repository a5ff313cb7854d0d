using System;
using System.Windows.Forms;

namespace WSBuilder
{
    /// <summary>
    /// Asks where a card picked in a zone view goes. The title is the zone's name; the move to
    /// that same zone is not offered. Result holds the text of the chosen move.
    /// </summary>
    public partial class MsgBox : Form
    {
        public string Result { get; private set; }

        public MsgBox(string title)
        {
            InitializeComponent();
            Text = title;
            foreach (Control button in movePanel.Controls)
            {
                if (button.Text == "To " + title)
                    button.Visible = false;
            }
        }

        private void move_Click(object sender, EventArgs e)
        {
            Result = ((Button)sender).Text;
            DialogResult = DialogResult.OK;
        }
    }
}
