/*
 * Drives the article commands through Host.Run and checks what they leave in the report database
 * and the symbol folder. Each test first calls Host.FreshData, then compares later row counts with
 * counts taken at the start. Scalar runs one SQL statement against ScReport.db for every check and
 * for planting rows. UserArticle plants a saved user article directly, so a command can find one
 * without going through the editor. Type and LastRow work on the last row of the articles grid.
 */
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melsatia.SafeCAD6.UI;
using OfficeOpenXml;
using Xunit;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// The user's own articles: ccseEditArticles and ccseInsertUserArticle as a user runs them.
    /// </summary>
    public class ArticleTests
    {
        private static object Scalar(string sql)
        {
            // A new connection per call, disposed by the using block, so no connection stays open
            // between the test's steps.
            using (var connection = new SQLiteConnection("Data Source=" + Host.Data("Reports/Templates/ScReport.db")))
            {
                connection.Open();
                // ExecuteScalar gives the first column of the first row; a count(*) comes back as
                // a long, and an insert gives no row, so UserArticle ignores the result.
                return new SQLiteCommand(sql, connection).ExecuteScalar();
            }
        }

        private static long[] Counts()
        {
            // The order is fixed: index 0 is the catalogue, 1 the article rows, 2 the definitions;
            // the first test adds to the counts by these indices.
            return new[] { "GlobalVarsArticle", "Article", "ArticleDefinition" }.Select(table => (long)Scalar("select count(*) from " + table)).ToArray();
        }

        /// <summary>
        /// A user article as Save leaves it: catalogue and article rows, and its symbol drawing.
        /// </summary>
        private static void UserArticle(string number)
        {
            // The drawing's ARTICLENO attribute carries the same number as the rows below, so
            // symbol and database agree.
            File.WriteAllText(Host.Data("Symbols/Door.dwg"), "<drawing><attdef tag='ARTICLENO' text='" + number + "' /></drawing>");
            // Two statements in one command text; the catalogue insert gives all seven columns by
            // position, with 95 as list price and 60 as purchasing price, which the import test
            // later sees replaced.
            Scalar("insert into GlobalVarsArticle values ('" + number + "', 'Door 1000', 'pcs', 14, 300, 95, 60); insert into Article(BlockName, ArticleNo) values ('Door', '" + number + "');");
        }

        /// <summary>
        /// Types the text into a cell of the grid's last row, as a user does.
        /// </summary>
        private static void Type(Form form, string column, string text)
        {
            var grid = Ui.Get<DataGridView>(form, "dataGridViewArticles");
            // Moving CurrentCell ends any edit still open, which commits the previous Type's text
            // before this cell is edited.
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[column];
            // BeginEdit(true) selects the cell's whole text, so the new text replaces it rather
            // than adding to it.
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
        }

        private static string LastRow(Form form)
        {
            var grid = Ui.Get<DataGridView>(form, "dataGridViewArticles");
            // Hidden columns are left out, and an empty cell gives an empty string, which is where
            // "||" in the expected rows comes from.
            return string.Join("|", grid.Rows[grid.Rows.Count - 1].Cells.Cast<DataGridViewCell>().Where(cell => cell.Visible).Select(cell => cell.FormattedValue));
        }

        [Fact]
        public void EditArticlesSavesWhatIsTypedAndInitializingKeepsOneCatalogue()
        {
            Host.FreshData();
            var shipped = Counts();
            var door = Path.Combine(Host.Folder, "Door.dwg");
            File.WriteAllText(door, "<drawing><attdef tag='ARTICLENO' text='99-000-02' /></drawing>");
            using (new Ui()
                .On<FormArticle>(f => Ui.Click(f, "buttonAdd")).File(door)
                .On<FormArticle>(f =>
                {
                    Type(f, "ArticleNo", "99-000-01");
                    Type(f, "Weight", "-3.456");
                    Ui.Click(f, "buttonSave");
                    // A typed -3.456 must come back as the decimal 3.46: the sign is dropped and
                    // the value rounded to two places.
                    Assert.Equal(3.46m, Scalar("select Weight from GlobalVarsArticle where ArticleNo = '99-000-01'"));
                    Assert.True(File.Exists(Host.Data("Symbols/Door.dwg")));
                    // The saved row: a new number reaches the article row too.
                    Type(f, "ArticleNo", "99-000-02");
                    Type(f, "Weight", "15");
                    Type(f, "ListPrice", "99.5");
                    Ui.Click(f, "buttonSave");
                    Assert.Equal("Door", Scalar("select BlockName from Article where ArticleNo = '99-000-02'"));
                    // Initializing twice tests that the shipped catalogue is not loaded a second
                    // time; the final count check proves it.
                    Ui.Click(f, "buttonInitializeDatabase");
                    Ui.Click(f, "buttonInitializeDatabase");
                    Ui.Click(f, "buttonClose");
                })
                .On<FormArticle>(f =>
                {
                    // After reopening, the grid holds one row, the user's article. Its columns are
                    // number, description, unit, weight, assembly, purchasing price, list price
                    // and symbol: 15 and 99.5 were typed, the rest default.
                    Assert.Equal(1, Ui.Get<DataGridView>(f, "dataGridViewArticles").Rows.Count);
                    Assert.Equal("99-000-02||pcs|15|0|0|99.5|DOOR.dwg", LastRow(f));
                    Ui.Click(f, "buttonClose");
                }))
                Host.Run(null, "ccseEditArticles", "ccseEditArticles");
            // The shipped catalogue once, and the user's article.
            Assert.Equal(new[] { shipped[0] + 1, shipped[1] + 1, shipped[2] }, Counts());
        }

        [Fact]
        public void InsertUserArticleTellsHowToDefineOneOrInsertsTheChosenSymbol()
        {
            Host.FreshData();
            string output;
            using (var ui = new Ui().Answer(DialogResult.OK).On<FormSelectUserArticle>(f =>
                {
                    Ui.Get<ListView>(f, "listViewArticles").Items[0].Selected = true;
                    Ui.Click(f, "buttonOK");
                }))
            {
                Host.Run(null, "ccseInsertUserArticle");
                UserArticle("99-000-01");
                output = Host.Run(null, "ccseInsertUserArticle", "0,0,0");
                // Only the first run shows a message; the second finds the planted article and
                // shows none.
                Assert.Equal(new[] { "There are no user defined articles!\n\nUse command 'Edit SafeCAD articles' \nto define a new article." }, ui.Messages);
            }
            // Removing "\r" lets the match hold whatever line ends the output uses; the typed
            // point follows the pause after the symbol path.
            Assert.Contains("\n_.INSERT\n" + Path.Combine(GlobalVariables.SymbolFolder, "Door.dwg") + "\n\\ 0,0,0", output.Replace("\r", ""));
        }

        [Fact]
        public void TheListIsExportedImportedOnlyForKnownNumbersAndADeletedArticleLeavesWithItsSymbol()
        {
            Host.FreshData();
            UserArticle("99-000-02");
            var exported = Path.Combine(Host.Folder, "Exported.xlsx");
            var imported = Path.Combine(Host.Folder, "Imported.xlsx");
            // Both workbooks are removed first, so the export writes a new file and the import
            // file holds only the rows below.
            File.Delete(exported);
            File.Delete(imported);
            // One header row and three data rows: a row with no prices, the planted article with
            // new text and prices, and a number the database does not have.
            using (var package = new ExcelPackage(new FileInfo(imported)))
            {
                package.Workbook.Worksheets.Add("Articles").Cells["A1"].LoadFromArrays(new[]
                {
                    new object[] { "ArticleNo", "Description", "Unit", "Weight", "Assembly", "ListPrice", "PurchasingPrice" },
                    new object[] { "40-039-10", "No prices", "pcs", 1, 1, null, null },
                    new object[] { "99-000-02", "Door 1200", "pcs", 14, 300, 90, 60 },
                    new object[] { "00-000-00", "Unknown", "pcs", 1, 1, 1, 1 }
                });
                package.Save();
            }
            // Taken before the command, so the export's row count and the count after the delete
            // can be compared with it.
            var catalogue = Scalar("select count(*) from GlobalVarsArticle");

            using (new Ui()
                .On<FormArticle>(f => Ui.Click(f, "buttonExport")).File(exported)
                .On<FormArticle>(f => Ui.Click(f, "buttonImport")).File(imported)
                .On<FormArticle>(f =>
                {
                    // The import replaced the planted values: description Door 1200 and list price
                    // 90 instead of 95, purchasing price 60 unchanged.
                    Assert.Equal("99-000-02|Door 1200|pcs|14|300|60|90|Door.dwg", LastRow(f));
                    Ui.Get<DataGridView>(f, "dataGridViewArticles").Rows[0].Selected = true;
                    Ui.Click(f, "buttonDelete");
                    Ui.Click(f, "buttonSave");
                    Ui.Click(f, "buttonClose");
                }))
                Host.Run(null, "ccseEditArticles");

            Assert.Equal(0L, Scalar("select count(*) from GlobalVarsArticle where Description = 'No prices'"));
            Assert.Equal(0L, Scalar("select count(*) from Article where ArticleNo like '99-%'"));
            // One row fewer than before: the delete removed the user article, and the import added
            // no row, not even for the unknown 00-000-00.
            Assert.Equal((long)catalogue - 1, Scalar("select count(*) from GlobalVarsArticle"));
            Assert.False(File.Exists(Host.Data("Symbols/Door.dwg")));
            using (var package = new ExcelPackage(new FileInfo(exported)))
            {
                var table = package.Workbook.Worksheets[1].Tables["Table1"];
                // End row minus start row leaves out the table's header row, so this is the number
                // of exported data rows; the export ran before the delete.
                Assert.Equal((long)catalogue, table.Address.End.Row - table.Address.Start.Row);
                Assert.Equal("99-000-02", package.Workbook.Worksheets[1].Cells[table.Address.End.Row, 1].Value);
            }
        }
    }
}
