/*
 * Each load rebuilds the grid's DataTable from the template database and points SqliteHelper's
 * shared Dsn there, which the initialize handler then relies on. Add and Delete only change rows
 * in that table, and nothing reaches the database until Save hands it to
 * GlobalVariables.SaveArticlesToDb and reloads. Import and initialization also reload afterwards,
 * so the grid shows what the database holds, while Export leaves the grid unchanged.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// The user's own articles: those in the template database that the shipped catalogue (the
    /// settings' Article table) does not hold. Add takes a new article's symbol drawing, Save
    /// writes the changes and copies new drawings into the symbol folder; Export and Import move
    /// the whole article list through an Excel workbook.
    /// </summary>
    public class FormArticle : Form
    {
        private DataGridView dataGridViewArticles;
        private Button buttonAdd;
        private Button buttonDelete;
        private Button buttonSave;
        private Button buttonExport;
        private Button buttonImport;
        private Button buttonInitializeDatabase;
        private Button buttonClose;
        private OpenFileDialog openFileDialogDrawing;
        private OpenFileDialog openFileDialogImport;
        private SaveFileDialog saveFileDialogExport;
        private DataTable _articles;

        public FormArticle()
        {
            InitializeComponent();
            LoadArticles();
        }

        /// <summary>
        /// The user's articles in the shape SaveArticlesToDb reads: the catalogue row's rowid and
        /// values, the symbol drawing's file name, and an empty NewDrawingPath.
        /// </summary>
        internal static DataTable LoadUserArticles()
        {
            // Every later SqliteHelper call uses this Dsn, including those in
            // buttonInitializeDatabase_Click, which sets none itself.
            SqliteHelper.Dsn = string.Format("Data Source={0};", Path.Combine(GlobalVariables.ReportsTemplateFolder, "ScReport.db"));
            // Joins each GlobalVarsArticle row to its Article rows without an
            // ArticleDefinitionID1, drops block names starting NonExistingBlock-, and appends
            // .dwg, so BlockName Gate gives DrawingName Gate.dwg.
            DataTable articles = SqliteHelper.ExecuteDataTable(@"
                select g.rowid, g.ArticleNo, g.Description, g.Unit, g.Weight, g.AssemblyTime, g.PurchasingPrice, g.ListPrice, a.BlockName || '.dwg' DrawingName
                from GlobalVarsArticle g
                  join Article a on a.ArticleNo = g.ArticleNo and a.ArticleDefinitionID1 is null
                where a.BlockName not like 'NonExistingBlock-%'
                order by g.ArticleNo;");
            DataRow[] catalogue = GlobalVariables.DsGlobalVariables.Tables["Article"].Select();
            // Select() copies the rows into an array, so removing catalogue articles from
            // articles.Rows inside the loop does not disturb the iteration; ArticleNo is compared
            // ordinally.
            foreach (DataRow row in articles.Select())
                if (catalogue.Any(article => (string)article["ArticleNo"] == (string)row["ArticleNo"]))
                    articles.Rows.Remove(row);
            // Empty for loaded rows; buttonAdd_Click puts the chosen drawing's full path here.
            articles.Columns.Add("NewDrawingPath", typeof(string));
            // Marks every loaded row Unchanged, so only later edits, additions and deletions carry
            // a changed RowState.
            articles.AcceptChanges();
            return articles;
        }

        private void LoadArticles()
        {
            _articles = LoadUserArticles();
            dataGridViewArticles.DataSource = _articles;
        }

        /// <summary>
        /// The grid makes its columns again whenever it binds, so they are set up each time.
        /// </summary>
        private void dataGridViewArticles_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            dataGridViewArticles.Columns["rowid"].Visible = false;
            dataGridViewArticles.Columns["NewDrawingPath"].Visible = false;
            dataGridViewArticles.Columns["DrawingName"].ReadOnly = true;
        }

        private void InitializeComponent()
        {
            this.dataGridViewArticles = new DataGridView();
            this.buttonAdd = new Button();
            this.buttonDelete = new Button();
            this.buttonSave = new Button();
            this.buttonExport = new Button();
            this.buttonImport = new Button();
            this.buttonInitializeDatabase = new Button();
            this.buttonClose = new Button();
            this.openFileDialogDrawing = new OpenFileDialog();
            this.openFileDialogImport = new OpenFileDialog();
            this.saveFileDialogExport = new SaveFileDialog();
            this.SuspendLayout();

            this.dataGridViewArticles.AllowUserToAddRows = false;
            this.dataGridViewArticles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridViewArticles.Location = new System.Drawing.Point(12, 12);
            this.dataGridViewArticles.Name = "dataGridViewArticles";
            this.dataGridViewArticles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewArticles.Size = new System.Drawing.Size(675, 400);
            this.dataGridViewArticles.TabIndex = 0;
            this.dataGridViewArticles.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.dataGridViewArticles_DataBindingComplete);

            this.buttonAdd.Location = new System.Drawing.Point(700, 12);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(130, 23);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "&Add...";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);

            this.buttonDelete.Location = new System.Drawing.Point(700, 41);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(130, 23);
            this.buttonDelete.TabIndex = 2;
            this.buttonDelete.Text = "&Delete";
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);

            this.buttonSave.Location = new System.Drawing.Point(700, 70);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(130, 23);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "&Save";
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);

            this.buttonExport.Location = new System.Drawing.Point(700, 128);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(130, 23);
            this.buttonExport.TabIndex = 5;
            this.buttonExport.Text = "&Export list...";
            this.buttonExport.Click += new EventHandler(this.buttonExport_Click);

            this.buttonImport.Location = new System.Drawing.Point(700, 157);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.Size = new System.Drawing.Size(130, 23);
            this.buttonImport.TabIndex = 6;
            this.buttonImport.Text = "&Import list...";
            this.buttonImport.Click += new EventHandler(this.buttonImport_Click);

            this.buttonInitializeDatabase.Location = new System.Drawing.Point(700, 215);
            this.buttonInitializeDatabase.Name = "buttonInitializeDatabase";
            this.buttonInitializeDatabase.Size = new System.Drawing.Size(130, 23);
            this.buttonInitializeDatabase.TabIndex = 8;
            this.buttonInitializeDatabase.Text = "Initialize &database";
            this.buttonInitializeDatabase.Click += new EventHandler(this.buttonInitializeDatabase_Click);

            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(700, 389);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(130, 23);
            this.buttonClose.TabIndex = 14;
            this.buttonClose.Text = "&Close";

            this.openFileDialogDrawing.Filter = "Drawings|*.dwg";
            this.openFileDialogDrawing.Title = "Symbol drawing of the new article";

            this.openFileDialogImport.Filter = "Excel workbooks|*.xlsx";
            this.openFileDialogImport.Title = "Import article list";

            this.saveFileDialogExport.DefaultExt = "xlsx";
            this.saveFileDialogExport.FileName = "ArticleList";
            this.saveFileDialogExport.Filter = "Excel workbooks|*.xlsx";
            this.saveFileDialogExport.Title = "Export article list";

            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(842, 424);
            this.Controls.Add(this.dataGridViewArticles);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.buttonInitializeDatabase);
            this.Controls.Add(this.buttonClose);
            this.MinimizeBox = false;
            this.Name = "FormArticle";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SafeCAD Articles";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A new article starts from its symbol drawing, with zero values for the user to fill in.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            if (openFileDialogDrawing.ShowDialog() != DialogResult.OK)
                return;
            // Values follow the query's column order plus NewDrawingPath: no rowid yet, empty
            // number and description, unit pcs, four zeros, then the names; choosing
            // D:\sym\Gate.dwg gives DrawingName Gate.dwg and NewDrawingPath the full path.
            _articles.Rows.Add(DBNull.Value, "", "", "pcs", 0m, 0m, 0m, 0m, Path.GetFileName(openFileDialogDrawing.FileName), openFileDialogDrawing.FileName);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // A loaded row is only marked Deleted until the save, while a row added since the last
            // load leaves the table at once.
            foreach (DataGridViewRow row in dataGridViewArticles.SelectedRows)
                ((DataRowView)row.DataBoundItem).Row.Delete();
        }

        /// <summary>
        /// Saves, and reloads so that new rows get their rowid.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Both commits are needed before saving: EndEdit ends the edit of the current grid
            // cell and EndCurrentEdit pushes the pending row edit into the DataTable, or the last
            // typed value would be left out.
            dataGridViewArticles.EndEdit();
            this.BindingContext[_articles].EndCurrentEdit();
            GlobalVariables.SaveArticlesToDb(_articles);
            _articles.AcceptChanges();
            LoadArticles();
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            if (saveFileDialogExport.ShowDialog() == DialogResult.OK)
                new ReportSql().ExportArticleList(saveFileDialogExport.FileName);
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            if (openFileDialogImport.ShowDialog() != DialogResult.OK)
                return;
            new ReportSql().ImportArticleList(openFileDialogImport.FileName);
            LoadArticles();
        }

        /// <summary>
        /// Fills the template database from the symbol drawings and the catalogue. That only adds
        /// rows, so what it fills is emptied first; the user's own articles stay in the catalogue.
        /// </summary>
        private void buttonInitializeDatabase_Click(object sender, EventArgs e)
        {
            // Both deletes run as one script on a connection of its own.
            SqliteHelper.ExecuteNonQuery("delete from Article; delete from ArticleDefinition;");
            // Only GlobalVarsArticle rows whose ArticleNo is in the shipped catalogue go, each
            // passed as a parameter rather than spliced into the SQL.
            foreach (DataRow row in GlobalVariables.DsGlobalVariables.Tables["Article"].Rows)
                SqliteHelper.ExecuteNonQuery("delete from GlobalVarsArticle where ArticleNo = @ArticleNo", new SqliteHelperParameter("@ArticleNo", DbType.String, row["ArticleNo"]));
            new ReportSql().InitializeReportDatabase();
            LoadArticles();
        }
    }
}
