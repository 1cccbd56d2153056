/*
 * Shows a fixed-size modal box with a text label and an OK button. ShowBox builds the box, shows
 * it centred over the owner, and disposes of it once it closes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Norsafen.DeviceEmulator
{
    /// <summary>
    /// Modal dialog that shows a device's description.
    /// </summary>
    internal class AboutDeviceDialog : Form
    {
        private AboutDeviceDialog(string text)
        {
            Text = "About This Device";
            ClientSize = new Size(400, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;

            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(310, 165);
            // Setting AcceptButton makes Enter press OK. Because the button's DialogResult is OK,
            // pressing it closes the modal box, and ShowDialog returns OK.
            AcceptButton = okButton;

            Label descriptionLabel = new Label();
            descriptionLabel.Text = text;
            descriptionLabel.Location = new Point(12, 12);
            // The label runs from y 12 to 157 (12 + 145), so it ends above the button at y 165.
            // Text longer than this area is cut off, not scrolled.
            descriptionLabel.Size = new Size(376, 145);

            Controls.Add(descriptionLabel);
            Controls.Add(okButton);
        }

        internal static DialogResult ShowBox(IWin32Window owner, string text)
        {
            // A form shown with ShowDialog is only hidden when it closes, not disposed, so the
            // using block frees it after ShowDialog returns.
            using (AboutDeviceDialog dialog = new AboutDeviceDialog(text))
            {
                return dialog.ShowDialog(owner);
            }
        }
    }
}
