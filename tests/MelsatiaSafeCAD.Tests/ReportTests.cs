/*
 * Runs the SC_REPORTS command through the console host on drawings written as XML, then reads back
 * the files it leaves in a folder named after the drawing. Blocks and Insert build the drawing
 * text, with the scale given as an x,y,z string whose factors carry panel and profile sizes. Table
 * and Named open the produced workbooks with EPPlus to read a table's data rows or a workbook
 * name. Host.Start renews the data folder each time, so every run starts from the same report
 * settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using Xunit;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// SC_REPORTS on drawings, and the report database's rules behind the quantities.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Runs once before any test. It prepends the stubs/explorer folder, five levels above the
        /// output folder, to PATH, so the report's final step of opening its folder finds an
        /// explorer there.
        /// </summary>
        static ReportTests()
        {
            // The report ends by opening its folder in the Explorer stand-in.
            var explorer = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/explorer"));
            Environment.SetEnvironmentVariable("PATH", explorer + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        private static string Blocks(params string[] names)
        {
            // Declares each block once, as an empty block element, for the inserts to refer to by
            // name.
            return string.Concat(names.Select(name => "<block name='" + name + "' />"));
        }

        private static string Insert(string block, string scale, string extra = "")
        {
            // extra goes inside the insert element, for xdata such as the DoublePolycarbonate
            // mark.
            return "<insert block='" + block + "' scale='" + scale + "'>" + extra + "</insert>";
        }

        /// <summary>
        /// The rows of an Excel table, a list of cell texts each.
        /// </summary>
        private static List<string[]> Table(string workbook, string table)
        {
            using (var package = new ExcelPackage(new FileInfo(workbook)))
            {
                // Single throws unless exactly one table in the workbook has this name.
                var found = package.Workbook.Worksheets.SelectMany(sheet => sheet.Tables).Single(t => t.Name == table);
                var address = found.Address;
                // Rows start one below the table's first row, skipping the header, and End.Row -
                // Start.Row gives the data row count. Cells are turned to text in the invariant
                // culture, so 12.35 reads with a dot.
                return Enumerable.Range(address.Start.Row + 1, address.End.Row - address.Start.Row)
                    .Select(row => Enumerable.Range(address.Start.Column, address.End.Column - address.Start.Column + 1)
                        .Select(column => Convert.ToString(found.WorkSheet.Cells[row, column].Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray())
                    .ToList();
            }
        }

        private static string Named(string workbook, string name)
        {
            // Reads a workbook-level defined name and casts its value to string.
            using (var package = new ExcelPackage(new FileInfo(workbook)))
                return (string)package.Workbook.Names[name].Value;
        }

        [Fact]
        public void ReportsHoldTheQuantitiesOfTheDrawing()
        {
            // The drawing holds three profiles: two at the full 2000 and one at 1750.004. It has
            // two 2020x864 polycarbonate panels (one mirrored by a negative x scale and marked
            // double), a 1500x900 panel, a steel panel and two AS3 profiles. Of its three 3D
            // polylines, only the two marked as cable are counted.
            var drawing = Host.Drawing("Fence", Blocks("PROFIL", "POLYCARBONATE", "STEELPANEL", "JSMAS3_2400") +
                Insert("PROFIL", "1,1,2000") + Insert("PROFIL", "1,1,2000") + Insert("PROFIL", "1,-1,1750.004") +
                Insert("POLYCARBONATE", "2020,1,864") + Insert("POLYCARBONATE", "-2020,1,864", "<xdata app='SAFECAD' text='DoublePolycarbonate' />") +
                Insert("POLYCARBONATE", "1500,1,900") + Insert("STEELPANEL", "2020,1,864") + Insert("JSMAS3_2400", "1,1,1") + Insert("JSMAS3_2400", "1,1,1") +
                "<polyline3d points='0,0,0 3000,0,0 3000,4000,0'><xdata app='SAFECAD' text='ELECTRICAL_CABLE' /></polyline3d>" +
                "<polyline3d points='0,0,0 12345.6,0,0'><xdata app='SAFECAD' text='ELECTRICAL_CABLE' /></polyline3d>" +
                "<polyline3d points='0,0,0 5000,0,0' />");
            var output = Host.Start(drawing, "SC_REPORTS");
            Assert.DoesNotContain("Error", output);
            var reports = Path.Combine(Host.Folder, "Fence");
            // No ScReport.db file is left in the reports folder; 27 files are.
            Assert.False(File.Exists(Path.Combine(reports, "ScReport.db")));
            Assert.Equal(27, Directory.GetFiles(reports).Length);

            var culture = System.Globalization.CultureInfo.CurrentCulture;
            // Quote.txt holds one line per article in article number order, with the quantity
            // formatted N in the current culture and the unit last. The edge profile length
            // 5941.04 is 2 x (2020 + 864) x 1.03 for the single steel panel.
            Assert.Equal(new[]
            {
                "40-037-35;JSM A44 profile 44x44, cut to length;" + 1.ToString("N", culture) + ";pcs",
                "40-037-37;JSM A44 profile 44x44, 2000 mm;" + 2.ToString("N", culture) + ";pcs",
                "40-038-01;Panel closer 864;" + 4.ToString("N", culture) + ";pcs",
                "40-038-02;Panel closer 1174;" + 2.ToString("N", culture) + ";pcs",
                "40-038-03;Panel closer 2020;" + 6.ToString("N", culture) + ";pcs",
                "40-038-06;Edge profile for panels and weld sheets;" + 5941.04.ToString("N", culture) + ";mm",
                "40-039-10;Polycarbonate panel 2020x864;" + 2.ToString("N", culture) + ";pcs",
                "40-039-12;Polycarbonate panel, cut to size;" + 1.ToString("N", culture) + ";pcs",
                "40-041-10;Steel panel, cut to size;" + 1.ToString("N", culture) + ";pcs",
                "42-021-80;JSM AS3 profile, cut to length;" + 2.ToString("N", culture) + ";pcs"
            }, File.ReadAllLines(Path.Combine(reports, "Quote.txt")));

            // 1750.004 is listed as a cut-to-length profile of 1750, while both 2000 profiles
            // share one row with a count of 2.
            Assert.Equal(new[] { "40-037-35|1|1750", "40-037-37|2|2000" },
                Table(Path.Combine(reports, "Jsma44a.xlsx"), "Table2").Select(row => row[0] + "|" + row[2] + "|" + row[3]));
            // Both 2020x864 panels, the mirrored double one included, are listed with width 2020,
            // one row each; 1500x900 is cut to size.
            Assert.Equal(new[] { "40-039-10|1|2020|864", "40-039-10|1|2020|864", "40-039-12|1|1500|900" },
                Table(Path.Combine(reports, "Polycarbonate.xlsx"), "Table1").Select(row => row[0] + "|" + row[2] + "|" + row[3] + "|" + row[4]));
            // The two AS3 inserts are one row with a count of 2 and a length of 2400.
            Assert.Equal(new[] { "42-021-80|2|2400" }, Table(Path.Combine(reports, "JsmAS3.xlsx"), "Table1").Select(row => row[0] + "|" + row[2] + "|" + row[3]));
            Assert.Equal(10, Table(Path.Combine(reports, "Quote.xlsx"), "Table1").Count);
            // Cable lengths are in metres with two decimals: 12345.6 mm gives 12.35, and the
            // two-segment polyline gives 3000 + 4000 = 7000 mm, or 7. The longer cable comes first
            // here.
            Assert.Equal(new[] { "1|Electrical Cable|12.35|m", "2|Electrical Cable|7|m" },
                Table(Path.Combine(reports, "ElectricalCable.xlsx"), "Table1").Select(row => string.Join("|", row)));
            // Without weld sheets, the table still has one data row with all cells empty.
            Assert.Equal(new[] { "||||" }, Table(Path.Combine(reports, "WeldSheet.xlsx"), "Table1").Select(row => string.Join("|", row)));
            // The Generated name holds today's date and the drawing path.
            Assert.Equal("Generated " + DateTime.Now.ToString("yyyy-MM-dd") + " for " + drawing, Named(Path.Combine(reports, "Quote.xlsx"), "Generated"));
        }

        [Fact]
        public void ClosersFollowThePanelSizesAndTheAssemblyTimeCountsWholeHours()
        {
            // Widths in each closer band, a panel wider than 2020, a double polycarbonate that gets
            // no closers, and a steel panel whose edge profile takes more than a day to fit.
            var drawing = Host.Drawing("Bands", Blocks("POLYCARBONATE", "WELDSHEET", "STEELPANEL") +
                Insert("POLYCARBONATE", "700,1,2020") + Insert("WELDSHEET", "800,1,1100") + Insert("WELDSHEET", "4100,1,1174.5") +
                Insert("POLYCARBONATE", "700,1,700", "<xdata app='SAFECAD' text='DoublePolycarbonate' />") + Insert("STEELPANEL", "500000,1,500000"));
            Assert.DoesNotContain("Error", Host.Start(drawing, "SC_REPORTS"));
            var reports = Path.Combine(Host.Folder, "Bands");
            // Maps the article number to the quantity text, the first and third columns of the
            // quote table.
            var quote = Table(Path.Combine(reports, "Quote.xlsx"), "Table1").ToDictionary(row => row[0], row => row[2]);
            // 754 and less: the 700 width; up to 864: 800; up to 1174: 1100; up to 2020: 2020 and
            // 1174.5; over 2020: 4100 / 2000 rounds to 2 pieces each side, 500000 to 250.
            Assert.Equal("2", quote["40-038-04"]);
            Assert.Equal("2", quote["40-038-01"]);
            Assert.Equal("2", quote["40-038-02"]);
            // The edge profile assert that follows adds the steel panel's 2 x 1000000 x 1.03 =
            // 2060000 to the weld sheets' 2 x 7174.5 x 1.03 = 14779.47.
            Assert.Equal((2 * 2 + 2 * 2 + 2 * 250 * 2).ToString(), quote["40-038-03"]);
            // The edge profile: 2 x (width + height) x 1.03 of the steel panel and the weld sheets.
            Assert.Equal((2 * 1000000 * 1.03 + Math.Round(2 * (800 + 1100 + 4100 + 1174.5) * 1.03, 2)).ToString(System.Globalization.CultureInfo.InvariantCulture), quote["40-038-06"]);

            var times = Table(Path.Combine(reports, "EstimatedAssemblyTime.xlsx"), "Table1");
            // Sums the product of the third and fifth columns of each row as seconds; the steel
            // panel's long edge profile pushes the sum past a day.
            var total = TimeSpan.FromSeconds(times.Sum(row => double.Parse(row[2], System.Globalization.CultureInfo.InvariantCulture) * double.Parse(row[4], System.Globalization.CultureInfo.InvariantCulture)));
            Assert.True(total.TotalHours > 24);
            // TimeTotal shows whole hours without wrapping them into days, then minutes and
            // seconds of two digits each.
            Assert.Equal(string.Format("{0}:{1:D2}:{2:D2}", (int)total.TotalHours, total.Minutes, total.Seconds),
                Named(Path.Combine(reports, "EstimatedAssemblyTime.xlsx"), "TimeTotal"));

            // A drawing without blocks takes no time.
            Assert.DoesNotContain("Error", Host.Start(Host.Drawing("Empty", ""), "SC_REPORTS"));
            // With no blocks, TimeTotal reads 00:00:00.
            Assert.Equal("00:00:00", Named(Path.Combine(Host.Folder, "Empty", "EstimatedAssemblyTime.xlsx"), "TimeTotal"));
        }
    }
}
