using System.Data;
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
            using (var connection = new SQLiteConnection("Data Source=" + Host.Data("Reports/Templates/ScReport.db")))
            {
                connection.Open();
                return new SQLiteCommand(sql, connection).ExecuteScalar();
            }
        }

        private static DataTable Articles(Form form)
        {
            return (DataTable)Ui.Get<DataGridView>(form, "dataGridViewArticles").DataSource;
        }

        [Fact]
        public void AUserArticleIsAddedRenamedImportedInsertedAndDeleted()
        {
            Host.FreshData();
            var door = Path.Combine(Host.Folder, "Door.dwg");
            File.WriteAllText(door, "<drawing><attdef tag='ARTICLENO' text='99-000-01' /></drawing>");
            var exported = Path.Combine(Host.Folder, "Exported.xlsx");
            var imported = Path.Combine(Host.Folder, "Imported.xlsx");
            File.Delete(exported);
            File.Delete(imported);
            using (var package = new ExcelPackage(new FileInfo(imported)))
            {
                var sheet = package.Workbook.Worksheets.Add("Articles");
                sheet.Cells["A1"].LoadFromArrays(new[]
                {
                    new object[] { "ArticleNo", "Description", "Unit", "Weight", "Assembly", "ListPrice", "PurchasingPrice" },
                    new object[] { "99-000-02", "Door 1200", "pcs", 14, 300, 90, 60 },
                    new object[] { "00-000-00", "Unknown", "pcs", 1, 1, 1, 1 }
                });
                package.Save();
            }

            string output;
            using (var ui = new Ui()
                .Answer(DialogResult.OK)
                .On<FormArticle>(f => Ui.Click(f, "buttonAdd")).File(door)
                .On<FormArticle>(f => Ui.Click(f, "buttonSave")).Answer(DialogResult.OK)
                .On<FormArticle>(f =>
                {
                    var articles = Articles(f);
                    articles.Rows[0]["ArticleNo"] = "99-000-01";
                    articles.Rows[0]["Description"] = "Door 1000";
                    articles.Rows[0]["Weight"] = -3.456m;
                    Ui.Click(f, "buttonSave");
                    Assert.Equal(3.46m, Scalar("select Weight from GlobalVarsArticle where ArticleNo = '99-000-01'"));
                    Assert.True(File.Exists(Host.Data("Symbols/Door.dwg")));
                    Articles(f).Rows[0]["ArticleNo"] = "99-000-02";
                    Ui.Click(f, "buttonSave");
                    Assert.Equal("Door", Scalar("select BlockName from Article where ArticleNo = '99-000-02'"));
                    Ui.Click(f, "buttonExport");
                }).File(exported)
                .On<FormArticle>(f => Ui.Click(f, "buttonImport")).File(imported)
                .On<FormArticle>(f =>
                {
                    Assert.Equal("Door 1200", Articles(f).Rows[0]["Description"]);
                    Ui.Click(f, "buttonClose");
                })
                .On<FormSelectUserArticle>(f =>
                {
                    Ui.Get<ListView>(f, "listViewArticles").Items[0].Selected = true;
                    Ui.Click(f, "buttonOK");
                })
                .On<FormArticle>(f =>
                {
                    Ui.Get<DataGridView>(f, "dataGridViewArticles").Rows[0].Selected = true;
                    Ui.Click(f, "buttonDelete");
                    Ui.Click(f, "buttonSave");
                    Ui.Click(f, "buttonClose");
                }))
            {
                output = Host.Run(null, "ccseInsertUserArticle", "ccseEditArticles", "ccseInsertUserArticle", "0,0,0", "ccseEditArticles");
                Assert.Equal(new[] { "There are no user defined articles!\n\nUse command 'Edit SafeCAD articles' \nto define a new article.", "Article number can't be empty." }, ui.Messages);
            }

            Assert.Contains("\n_.INSERT\n" + Path.Combine(GlobalVariables.SymbolFolder, "Door.dwg") + "\n\\ 0,0,0", output.Replace("\r", ""));
            Assert.Equal(0L, Scalar("select count(*) from Article where ArticleNo like '99-%'"));
            Assert.Equal(0L, Scalar("select count(*) from GlobalVarsArticle where ArticleNo like '99-%' or ArticleNo = '00-000-00'"));
            Assert.False(File.Exists(Host.Data("Symbols/Door.dwg")));
            using (var package = new ExcelPackage(new FileInfo(exported)))
            {
                var table = package.Workbook.Worksheets[1].Tables["Table1"];
                Assert.Equal((long)Scalar("select count(*) from GlobalVarsArticle") + 1, table.Address.End.Row - table.Address.Start.Row);
                Assert.Equal("99-000-02", package.Workbook.Worksheets[1].Cells[table.Address.End.Row, 1].Value);
            }
        }
    }
}
