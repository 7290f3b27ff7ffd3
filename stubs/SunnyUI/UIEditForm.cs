// Stand-in for the SunnyUI control library, which can't be had here: an edit dialog whose OK
// button, at the bottom right, closes it with DialogResult.OK after the derived form's handlers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIEditForm : Form
    {
        protected Button btnOK;

        public UIEditForm()
        {
            btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }

        protected override void OnLoad(EventArgs e)
        {
            btnOK.Location = new Point(ClientSize.Width - btnOK.Width - 10, ClientSize.Height - btnOK.Height - 10);
            base.OnLoad(e);
        }
    }
}
