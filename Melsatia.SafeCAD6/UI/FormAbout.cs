/*
 * A fixed-size about box whose OK button, which Enter also presses, closes it with
 * DialogResult.OK.
 */
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// The about box. The caller writes the build into label1.
    /// </summary>
    public class FormAbout : Form
    {
        public Label label1;
        private Button buttonOK;

        public FormAbout()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();

            this.label1.Location = new System.Drawing.Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(300, 40);
            this.label1.Text = "SafeCAD 6";

            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(237, 70);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "&OK";

            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(324, 105);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About SafeCAD";
            this.ResumeLayout(false);
        }
    }
}
