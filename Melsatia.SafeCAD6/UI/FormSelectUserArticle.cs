/*
 * Fills a single-select list with the rows FormArticle.LoadUserArticles returns, and keeps each
 * DataRow in its item's Tag so SelectedRow hands back that same row. The OK button, Enter and a
 * double-click all run one handler, which closes the form with OK only when a row is chosen.
 * Cancel and Esc close it with Cancel.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// Picks one of the user's own articles to insert. The articles are read when the form is
    /// built, so AreThereArticles is known before it is shown; OK needs a chosen row.
    /// </summary>
    public class FormSelectUserArticle : Form
    {
        private ListView listViewArticles;
        private Button buttonOK;
        private Button buttonCancel;
        private readonly DataTable _articles;

        public FormSelectUserArticle()
        {
            InitializeComponent();
            _articles = FormArticle.LoadUserArticles();
            // ArticleNo and DrawingName are cast, so a DBNull in either throws. Description goes
            // through ToString, which turns DBNull into empty text.
            foreach (DataRow row in _articles.Rows)
                listViewArticles.Items.Add(new ListViewItem(new[] { (string)row["ArticleNo"], row["Description"].ToString(), (string)row["DrawingName"] }) { Tag = row });
        }

        public bool AreThereArticles
        {
            get { return _articles.Rows.Count > 0; }
        }

        /// <summary>
        /// The chosen article's row, with its DrawingName; null when none is chosen.
        /// </summary>
        public DataRow SelectedRow
        {
            get { return listViewArticles.SelectedItems.Count == 1 ? (DataRow)listViewArticles.SelectedItems[0].Tag : null; }
        }

        private void InitializeComponent()
        {
            this.listViewArticles = new ListView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.listViewArticles.Columns.Add("Article", 90);
            this.listViewArticles.Columns.Add("Description", 220);
            this.listViewArticles.Columns.Add("Drawing", 120);
            this.listViewArticles.FullRowSelect = true;
            this.listViewArticles.HideSelection = false;
            this.listViewArticles.Location = new System.Drawing.Point(12, 12);
            this.listViewArticles.MultiSelect = false;
            this.listViewArticles.Name = "listViewArticles";
            this.listViewArticles.Size = new System.Drawing.Size(440, 250);
            this.listViewArticles.TabIndex = 0;
            this.listViewArticles.View = View.Details;
            this.listViewArticles.DoubleClick += new EventHandler(this.buttonOK_Click);

            this.buttonOK.Location = new System.Drawing.Point(296, 272);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(377, 272);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "&Cancel";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(464, 307);
            this.Controls.Add(this.listViewArticles);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSelectUserArticle";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Insert user article";
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (SelectedRow != null)
                this.DialogResult = DialogResult.OK;
        }
    }
}
