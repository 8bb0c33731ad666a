using System;
using System.Data;
using System.Linq;
using OfficeOpenXml;
using OfficeOpenXml.Table;

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// Puts report data into a workbook made from a template: text into the cells of workbook
    /// names, and rows into the template's Excel tables.
    /// </summary>
    public class ExcellBinding
    {
        private readonly ExcelPackage _package;

        public ExcellBinding(ExcelPackage package)
        {
            _package = package;
        }

        /// <summary>
        /// The cell that the workbook name refers to takes the value.
        /// </summary>
        public void BindCellData(string value, string name)
        {
            _package.Workbook.Names[name].Value = value;
        }

        /// <summary>
        /// The rows go under the table's header, each column taking the DataTable column of the
        /// same name (without case); a header with no such column stays empty. Rows are inserted
        /// into the table, in the style of its first data row, until it holds them all; with no
        /// rows its empty data row stays.
        /// </summary>
        public void BindTableData(DataTable dt, string tableName)
        {
            ExcelTable table = _package.Workbook.Worksheets.SelectMany(worksheet => worksheet.Tables).First(t => t.Name == tableName);
            ExcelWorksheet sheet = table.WorkSheet;
            ExcelCellAddress start = table.Address.Start;
            int dataRows = table.Address.End.Row - start.Row;
            if (dt.Rows.Count > dataRows)
                sheet.InsertRow(table.Address.End.Row, dt.Rows.Count - dataRows, start.Row + 1);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn column = dt.Columns.Cast<DataColumn>().FirstOrDefault(c => string.Equals(c.ColumnName, table.Columns[i].Name, StringComparison.OrdinalIgnoreCase));
                for (int row = 0; column != null && row < dt.Rows.Count; row++)
                    sheet.Cells[start.Row + 1 + row, start.Column + i].Value = dt.Rows[row][column] == DBNull.Value ? null : dt.Rows[row][column];
            }
        }
    }
}
