/*
 * A fixed-size notice with a single OK button. That button is also the AcceptButton and carries
 * DialogResult.OK, so Enter or a click closes it, and the check box field is public.
 */
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// Tells the user that the UCS now lies on the chosen dimension. The caller reads
    /// checkBoxDoNotShow after the dialog closes.
    /// </summary>
    public class FormUcsInfo : Form
    {
        private Label labelInfo;
        public CheckBox checkBoxDoNotShow;
        private Button buttonOK;

        public FormUcsInfo()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelInfo = new Label();
            this.checkBoxDoNotShow = new CheckBox();
            this.buttonOK = new Button();
            this.SuspendLayout();

            this.labelInfo.Location = new System.Drawing.Point(12, 12);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(330, 45);
            this.labelInfo.Text = "The UCS now lies in the dimension's plane, with its X axis along the dimension. " +
                "Use 'Set WCS' to return to the world coordinate system.";

            this.checkBoxDoNotShow.Location = new System.Drawing.Point(12, 62);
            this.checkBoxDoNotShow.Name = "checkBoxDoNotShow";
            this.checkBoxDoNotShow.Size = new System.Drawing.Size(220, 20);
            this.checkBoxDoNotShow.Text = "Do not show this again";

            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(267, 60);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.Text = "&OK";

            this.AcceptButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(354, 95);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.checkBoxDoNotShow);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUcsInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SafeCAD - UCS";
            this.ResumeLayout(false);
        }
    }
}
