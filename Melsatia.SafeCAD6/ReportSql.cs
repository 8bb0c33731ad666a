/*
 * Builds bill-of-material reports for the active AutoCAD drawing through a SQLite database.
 * InitializeReportDatabase fills the template database from three sources: the attribute
 * definitions in the symbol DWG files, the in-memory article table and a fixed list of sized
 * article definitions. ExportArticleList and ImportArticleList move GlobalVarsArticle rows to and
 * from Excel. Generate copies the template database into a folder next to the drawing and fills it
 * from block references and cable polylines. It then adds calculated articles and renders report
 * views into xlsx files made from templates, plus a Quote.txt. Every SqliteHelper call uses the
 * static SqliteHelper.Dsn, so each entry point sets it first, and the order of calls decides which
 * database file is read or written.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;
using Melsatia.SafeCAD6.UI;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Melsatia.Utilities;
using OfficeOpenXml;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Melsatia.SafeCAD6 {
	public class ReportSql {
		/// <summary>
		/// Drawing path without its ".dwg" suffix, set by ReportsInit; report files and the
		/// temporary database copy are written here, and it stays empty until Generate has run.
		/// </summary>
		string _reportsFolder = "";
		/// <summary>
		/// Copy of the template folder path taken by ReportsInit; the xlsx writers read their
		/// templates from here.
		/// </summary>
		string _templateFolder = "";

		#region Main

		/// <summary>
		/// Walks every entity of the block definition and returns the TextString of the last
		/// AttributeDefinition met, or "" when the block has none. With tm null the working
		/// drawing's transaction manager is used, so a caller reading a side database must pass
		/// that database's manager, as InitializeReportDatabase does.
		/// </summary>
		static string GetArticleNumber(BlockTableRecord blTblRec, TransactionManager tm = null) {
			var articleNumber = "";
			if (tm == null)
				tm = HostApplicationServices.WorkingDatabase.TransactionManager;

			foreach (ObjectId id in blTblRec) {
				var ent = tm.GetObject(id, OpenMode.ForRead);
				var attDef = ent as AttributeDefinition;
				if (attDef != null)
					articleNumber = attDef.TextString;

				ent.Dispose();
			}

			return articleNumber;
		}

		/// <summary>
		/// Writes into the template database itself, not a copy. It first adds Article rows from
		/// the symbol DWGs and GlobalVarsArticle rows from the in-memory table. Then it adds sized
		/// definitions, copies descriptions into Article and adds placeholder Article rows for
		/// catalogue articles that no block carries.
		/// </summary>
		public void InitializeReportDatabase() {
			// Initialize global Data Source Name; used by all sql calls.
			SqliteHelper.Dsn = String.Format("Data Source={0};", Path.Combine(GlobalVariables.ReportsTemplateFolder, "ScReport.db"));

			Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n--- Template files ---");
			// A block with an attribute definition yields an Article row keyed by the DWG file
			// name, upper-cased and without extension, not by the block name; a file Profil.dwg
			// whose attribute default is 40-037-35 gives the row (PROFIL, 40-037-35), and a file
			// with several such blocks gives several rows.
			foreach (var dwgFile in Directory.EnumerateFiles(GlobalVariables.SymbolFolder, "*.dwg")) {
				// Built without default objects and without a document, so the file can be read in
				// the background while another drawing is active.
				var otherDb = new Database(false, false);
				using (otherDb) {
					otherDb.ReadDwgFile(dwgFile, FileOpenMode.OpenForReadAndReadShare, true, null); // allowCPConversion = true as workaround for unknown code page.
					// Errors are handled per file: the transaction is aborted, the message is
					// printed on the command line and the loop carries on with the next DWG.
					var tr = otherDb.TransactionManager.StartTransaction();
					try {
						var bt = (BlockTable)tr.GetObject(otherDb.BlockTableId, OpenMode.ForRead);
						foreach (var id in bt) {
							var btr = (BlockTableRecord)tr.GetObject(id, OpenMode.ForRead);
							var articleNumber = GetArticleNumber(btr, otherDb.TransactionManager);
							if (!string.IsNullOrEmpty(articleNumber)) {
								Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nFile: " + Path.GetFileName(dwgFile) + " - <" + articleNumber + ">");

								SqliteHelper.ExecuteNonQuery(
									"insert into Article(BlockName, ArticleNo) values (@BlockName, @ArticleNo)",
									new SqliteHelperParameter("@BlockName", DbType.String, Path.GetFileNameWithoutExtension(dwgFile).ToUpperInvariant()),
									new SqliteHelperParameter("@ArticleNo", DbType.String, articleNumber));
							}

							btr.Dispose();
						}

						bt.Dispose();
						tr.Commit();
					} catch (Exception te) {
						tr.Abort();
						Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nSafeCAD Error! " + te.Message);
					} finally {
						tr.Dispose();
					}
				}
			}
			Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n--- End of template files ---");

			// Insert article list
			foreach (DataRow rw in GlobalVariables.DsGlobalVariables.Tables["Article"].Rows) {
				SqliteHelper.ExecuteNonQuery(@"insert into GlobalVarsArticle(ArticleNo, Description, Unit, Weight, AssemblyTime, ListPrice, PurchasingPrice)
						values(@ArticleNo, @Description, @Unit, @Weight, @AssemblyTime, @ListPrice, @PurchasingPrice);",
					new SqliteHelperParameter("@ArticleNo", DbType.String, rw["ArticleNo"]),
					new SqliteHelperParameter("@Description", DbType.String, rw["Description"]),
					new SqliteHelperParameter("@Unit", DbType.String, rw["Unit"]),
					new SqliteHelperParameter("@Weight", DbType.Decimal, rw["Weight"]),
					new SqliteHelperParameter("@AssemblyTime", DbType.Decimal, rw["AssemblyTime"]),
					new SqliteHelperParameter("@ListPrice", DbType.Decimal, rw["ListPrice"]),
					new SqliteHelperParameter("@PurchasingPrice", DbType.Decimal, rw["PurchasingPrice"]));
			}

			// Runs after the symbol rows exist, because UpdateArticleNo rewrites those rows, and
			// before the description update below so the rows it adds get descriptions too.
			InitializeArticleDefinitions();

			// The correlated subquery sets Description to NULL for any Article row whose number
			// has no match in GlobalVarsArticle.
			SqliteHelper.ExecuteNonQuery(@"
				update Article set
				  Description = (select Description from GlobalVarsArticle where GlobalVarsArticle.ArticleNo = Article.ArticleNo);  
			");

			// Add article in GlobalVarsArticle table that are missing from Article table
			SqliteHelper.ExecuteNonQuery(@"
				insert into Article(ArticleNo, Description, BlockName)
				  select ArticleNo, Description, 'NonExistingBlock-' || ArticleNo
				  from GlobalVarsArticle
				  where ArticleNo not in (select ArticleNo from Article);
			");
		}

		/// <summary>
		/// Changes the article number only on the plain rows of the block, those with no article
		/// definition attached; the block name is upper-cased to match names stored from DWG files.
		/// </summary>
		void UpdateArticleNo(string blockName, string articleNo) {
			SqliteHelper.ExecuteNonQuery(String.Format(@"
				update Article set 
					ArticleNo = '{1}' 
				where BlockName = '{0}' and 
						ArticleDefinitionID1 is NULL and 
						ArticleDefinitionID2 is NULL;
			", blockName.ToUpper(), articleNo));
		}

		/// <summary>
		/// Takes the next id as the current maximum plus one, or 1 on an empty table, then inserts
		/// the definition and an Article row pointing to it through ArticleDefinitionID1. With a
		/// current maximum of 4, ("PROFIL", "40-037-36", "Z", "Length", 1100) adds definition 5 (Z,
		/// Length, 1100) and Article (PROFIL, 40-037-36, 5).
		/// </summary>
		void AddArticleDefinition(string blockName, string articleNo, string scaleFactorId, string dimensionName, double dimensionValue) {
			var newId = (long)SqliteHelper.ExecuteScalar("select ifnull(max(ArticleDefinitionID), 0) + 1 from ArticleDefinition;");

			SqliteHelper.ExecuteNonQuery(String.Format(@"
					insert into ArticleDefinition(ArticleDefinitionID, ScaleFactorID, DimensionName, DimensionValue) values({0:D}, '{1}', '{2}', {3});
					insert into Article(BlockName, ArticleNo, ArticleDefinitionID1) values ('{4}', '{5}', {0:D});
				", newId, scaleFactorId, dimensionName, dimensionValue, blockName.ToUpper(), articleNo));
		}

		/// <summary>
		/// Two-dimension form: uses ids newId and newId + 1 and links both from one Article row.
		/// With a current maximum of 10, the first Polycarbonate entry adds definitions 11 (X,
		/// Width, 2020) and 12 (Z, Height, 864) and Article (POLYCARBONATE, 40-039-10, 11, 12).
		/// </summary>
		static void AddArticleDefinition(string blockName, string articleNo,
			string scaleFactorId, string dimensionName, double dimensionValue,
			string scaleFactorId2, string dimensionName2, double dimensionValue2) {
			var newId = (long)SqliteHelper.ExecuteScalar("select ifnull(max(ArticleDefinitionID), 0) + 1 from ArticleDefinition;");

			SqliteHelper.ExecuteNonQuery(String.Format(@"
					insert into ArticleDefinition(ArticleDefinitionID, ScaleFactorID, DimensionName, DimensionValue) values({0:D}, '{1}', '{2}', {3});
					insert into ArticleDefinition(ArticleDefinitionID, ScaleFactorID, DimensionName, DimensionValue) values({6:D}, '{7}', '{8}', {9});
					insert into Article(BlockName, ArticleNo, ArticleDefinitionID1, ArticleDefinitionID2) values ('{4}', '{5}', {0:D}, {6:D});
				", newId, scaleFactorId, dimensionName, dimensionValue, blockName.ToUpper(), articleNo,
						newId + 1, scaleFactorId2, dimensionName2, dimensionValue2));
		}

		/// <summary>
		/// For each block, first sets the article number of its plain row, then adds one extra
		/// Article row per listed size. Mixed-case names such as "Polycarbonate" still match,
		/// because both helpers upper-case the block name.
		/// </summary>
		void InitializeArticleDefinitions() {
			// Initialize global Data Source Name; used by all sql calls.
			SqliteHelper.Dsn = String.Format("Data Source={0};", Path.Combine(GlobalVariables.ReportsTemplateFolder, "ScReport.db"));

			// profiles
			UpdateArticleNo("PROFIL", "40-037-35");
			// Single-dimension sizes store the scale axis letter, the name "Length" and the length
			// value.
			AddArticleDefinition("PROFIL", "40-037-36", "Z", "Length", 1100);
			AddArticleDefinition("PROFIL", "40-037-37", "Z", "Length", 2000);
			AddArticleDefinition("PROFIL", "40-037-38", "Z", "Length", 2200);
			AddArticleDefinition("PROFIL", "40-037-39", "Z", "Length", 2400);
			AddArticleDefinition("PROFIL", "40-037-40", "Z", "Length", 2500);
			AddArticleDefinition("PROFIL", "40-037-41", "Z", "Length", 6000);

			UpdateArticleNo("JSMA4416_5", "40-037-70");
			AddArticleDefinition("JSMA4416_5", "40-037-74", "Z", "Length", 6000);

			UpdateArticleNo("JSMA8888", "40-037-75");
			AddArticleDefinition("JSMA8888", "40-037-79", "Z", "Length", 6000);

			UpdateArticleNo("JSMA4488A", "40-037-42");
			AddArticleDefinition("JSMA4488A", "40-037-43", "Z", "Length", 2000);
			AddArticleDefinition("JSMA4488A", "40-037-44", "Z", "Length", 2200);
			AddArticleDefinition("JSMA4488A", "40-037-45", "Z", "Length", 6000);

			UpdateArticleNo("U-PROFIL", "40-037-28");
			AddArticleDefinition("U-PROFIL", "40-037-27", "X", "Length", 1076);
			AddArticleDefinition("U-PROFIL", "40-037-46", "X", "Length", 1476);

			UpdateArticleNo("JSMA13", "40-037-50");
			AddArticleDefinition("JSMA13", "40-037-51", "X", "Length", 1076);
			AddArticleDefinition("JSMA13", "40-037-52", "X", "Length", 1476);
			AddArticleDefinition("JSMA13", "40-037-53", "X", "Length", 2020);

			UpdateArticleNo("JSMAS3", "42-021-80");
			AddArticleDefinition("JSMAS3", "42-021-81", "Z", "Length", 6000);

			UpdateArticleNo("JSMA56", "40-037-49");
			AddArticleDefinition("JSMA56", "40-037-08", "Z", "Length", 2000);
			AddArticleDefinition("JSMA56", "40-037-48", "Z", "Length", 6000);

			// Polycarbonate
			UpdateArticleNo("Polycarbonate", "40-039-12");
			// Two-dimension sizes pair a width on the X axis with a height on the Z axis.
			AddArticleDefinition("Polycarbonate", "40-039-10", "X", "Width", 2020, "Z", "Height", 864);
			AddArticleDefinition("Polycarbonate", "40-039-11", "X", "Width", 2020, "Z", "Height", 1174);

			// Wovensteelmesh.dwg
			UpdateArticleNo("WovenSteelmesh", "40-040-11");
			AddArticleDefinition("WovenSteelmesh", "40-040-08", "X", "Width", 2020, "Z", "Height", 864);
			AddArticleDefinition("WovenSteelmesh", "40-040-09", "X", "Width", 2020, "Z", "Height", 1174);
			AddArticleDefinition("WovenSteelmesh", "40-040-10", "X", "Width", 2020, "Z", "Height", 754);

			// Weldedsteelmesh40_x40.dwg
			UpdateArticleNo("WeldedSteelmesh", "40-040-16");
			AddArticleDefinition("WeldedSteelmesh", "40-040-13", "X", "Width", 2020, "Z", "Height", 864);
			AddArticleDefinition("WeldedSteelmesh", "40-040-14", "X", "Width", 1816, "Z", "Height", 1074);
			AddArticleDefinition("WeldedSteelmesh", "40-040-15", "X", "Width", 2016, "Z", "Height", 1074);
			AddArticleDefinition("WeldedSteelmesh", "40-040-20", "X", "Width", 2016, "Z", "Height", 1474);
			AddArticleDefinition("WeldedSteelmesh", "40-040-21", "X", "Width", 1816, "Z", "Height", 1474);
			AddArticleDefinition("WeldedSteelmesh", "40-040-26", "X", "Width", 2020, "Z", "Height", 754);
			AddArticleDefinition("WeldedSteelmesh", "40-040-27", "X", "Width", 2020, "Z", "Height", 1174);

			// Weldedsteelmesh30x30.dwg
			UpdateArticleNo("WeldedSteelmesh30", "42-150-18");
			AddArticleDefinition("WeldedSteelmesh30", "42-150-22", "X", "Width", 2020, "Z", "Height", 1123);
		}

		/// <summary>
		/// Creates exportedFile from the ArticleList.xlsx template and writes a dated "Generated"
		/// line. Table1 gets the GlobalVarsArticle rows sorted by number, with AssemblyTime renamed
		/// Assembly. Any exception is shown in a message box instead of being thrown.
		/// </summary>
		public void ExportArticleList(string exportedFile) {
			try {
				// Initialize global Data Source Name; used by all sql calls.
				SqliteHelper.Dsn = String.Format("Data Source={0};", Path.Combine(GlobalVariables.ReportsTemplateFolder, "ScReport.db"));

				var articleListTemplateFileName = Path.Combine(GlobalVariables.ReportsTemplateFolder, "ArticleList.xlsx");
				var templateFile = new FileInfo(articleListTemplateFileName);
				using (var pkg = new ExcelPackage(new FileInfo(exportedFile), templateFile)) {
					var excellBinding = new ExcellBinding(pkg);
					var today = DateTime.Now;
					excellBinding.BindCellData(String.Format("Generated {0:yyyy-MM-dd}", today), "Generated");

					var tbl = SqliteHelper.ExecuteDataTable(@"
						select ArticleNo, Description, Unit, Weight, AssemblyTime Assembly, ListPrice, PurchasingPrice
						from GlobalVarsArticle
						order by ArticleNo;");
					excellBinding.BindTableData(tbl, "Table1");
					pkg.Save();
				}
			} catch (Exception ex) {
				MessageBox.Show(string.Format("SafeCAD Error! {0}\nSource: {1}\nStack Trace: {2}", ex.Message,
					ex.Source, ex.StackTrace), "SafeCAD",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Column layout matches the export: 1 number, 2 description, 4 weight, 5 assembly time, 6
		/// list price, 7 purchasing price; column 3 is not read. Every row of the used range is
		/// checked, the header included. Rows whose number is empty or not yet in GlobalVarsArticle
		/// are skipped, so the import only updates existing articles and never adds any.
		/// </summary>
		public void ImportArticleList(string fileToImport) {
			try {
				// Initialize global Data Source Name; used by all sql calls.
				SqliteHelper.Dsn = String.Format("Data Source={0};", Path.Combine(GlobalVariables.ReportsTemplateFolder, "ScReport.db"));

				var fileInfo = new FileInfo(fileToImport);
				using (var excel = new ExcelPackage(fileInfo)) {
					var worksheet = excel.Workbook.Worksheets[1];
					for (int row = worksheet.Dimension.Start.Row; row <= worksheet.Dimension.End.Row; row++) {
						var articleNo = worksheet.Cells[row, 1].Value == null ? "" : worksheet.Cells[row, 1].Value.ToString();
						if (!string.IsNullOrEmpty(articleNo)) {
							// The leading "types bool;" is a System.Data.SQLite directive that
							// returns the next result column as a Boolean, which lets the scalar
							// be cast to bool; doubling single quotes keeps a quote inside the
							// article number from ending the SQL literal.
							var rc = (bool)SqliteHelper.ExecuteScalar(string.Format(@"
								types bool;
								select case 
											when exists(select * from GlobalVarsArticle where ArticleNo = '{0}') 
											then 1 
											else 0 
										 end;
								", articleNo.Replace("'", "''")));
							if (rc) {
								// A row is skipped when column 2, 4, 5, 6 or 7 is empty. Numbers
								// are parsed with the current culture.
								if (worksheet.Cells[row, 2].Value != null &&
									worksheet.Cells[row, 4].Value != null &&
									worksheet.Cells[row, 5].Value != null &&
									worksheet.Cells[row, 6].Value != null &&
									worksheet.Cells[row, 7].Value != null) {
									var description = worksheet.Cells[row, 2].Value.ToString();
									// A cell that Decimal.Parse cannot read throws, the catch
									// below shows the message and the remaining rows are not read.
									var weight = Decimal.Parse(worksheet.Cells[row, 4].Value.ToString());
									var assemblyTime = Decimal.Parse(worksheet.Cells[row, 5].Value.ToString());
									var listPrice = Decimal.Parse(worksheet.Cells[row, 6].Value.ToString());
									var purchasingPrive = Decimal.Parse(worksheet.Cells[row, 7].Value.ToString());

									SqliteHelper.ExecuteNonQuery(@"
										update GlobalVarsArticle set
										  ListPrice = @ListPrice,
										  PurchasingPrice = @PurchasingPrice,
										  Description = @Description,
										  Weight = @Weight,
										  AssemblyTime = @AssemblyTime
										where ArticleNo = @ArticleNo
										",
										new SqliteHelperParameter("@ArticleNo", DbType.String, articleNo),
										new SqliteHelperParameter("@ListPrice", DbType.Decimal, listPrice),
										new SqliteHelperParameter("@PurchasingPrice", DbType.Decimal, purchasingPrive),
										new SqliteHelperParameter("@Description", DbType.String, description),
										new SqliteHelperParameter("@Weight", DbType.Decimal, weight),
										new SqliteHelperParameter("@AssemblyTime", DbType.Decimal, assemblyTime));
								}
							}
						}
					}
				}
			}
			catch (Exception ex) {
				MessageBox.Show(string.Format("SafeCAD Error! {0}\nSource: {1}\nStack Trace: {2}", ex.Message,
					ex.Source, ex.StackTrace), "SafeCAD",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Turns DbxUtil2008.EnableUpdate on for the run and restores the previous value in
		/// finally. The drawing transaction opened here is the one the GetObject calls in
		/// InsertAllBlocksAndBlockReferences and InsertElectricalCables rely on. On error the
		/// message goes to the command line, and the database copy stays in the report folder.
		/// </summary>
		public void Generate() {
			bool dbxUpdateEnabled = DbxUtil2008.EnableUpdate;
			DbxUtil2008.EnableUpdate = true;
			var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
			try {
				ReportsInit();

				// Initialize global Data Source Name; used by all sql calls.
				var reportFileDsn = Path.Combine(_reportsFolder, "ScReport.db");
				// Overwrites any copy left in the report folder, so each run starts from the
				// template data.
				File.Copy(Path.Combine(GlobalVariables.ReportsTemplateFolder, "ScReport.db"), reportFileDsn, true);
				// Also repoints SqliteHelper.Dsn at the copy, so every later call in this method,
				// the report writers included, works on the copy and the template file stays
				// unchanged.
				InsertAllBlocksAndBlockReferences(reportFileDsn);
				// Reads the vRpt views, so it must follow the block insert that fills
				// DrawingArticle.
				InsertCalculatedArticles();
				InsertElectricalCables();

				// Each call gives the template name, which is also the output name, then the view,
				// the column list with aliases and the sort columns; the last four reports read
				// the same vRptQuote view with different columns.
				XlsxReport("Jsma44a.xlsx", "vRptProfile44x44", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("Jsma44x16_5.xlsx", "vRptProfile44x16_5", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("Jsma88x88.xlsx", "vRptProfile88x88", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("Jsma4488a.xlsx", "vRptProfile44x88", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("JsmAS1.xlsx", "vRptProfileJsmAS1", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("JsmAS2.xlsx", "vRptProfileJsmAS2", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("JsmAS3.xlsx", "vRptProfileJsmAS3", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("JsmA12.xlsx", "vRptProfileJsma12", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("JsmA13.xlsx", "vRptProfileJsma13", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("JsmaProfilesOtherThanJsma44a.xlsx", "vRptProfileOther", "ArticleNo Article, Description Desc, Quantity Qty, Length", "ArticleNo, Length");
				XlsxReport("Polycarbonate.xlsx", "vRptPolycarbonate", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("WovenSteelmesh.xlsx", "vRptWovensteelmesh", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("WeldedSteelMesh30x30.xlsx", "vRptWeldedsteelmesh30x30", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("WeldedSteelMesh40x40.xlsx", "vRptWeldedsteelmesh40x40", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("SteelPanel.xlsx", "vRptSteelpanel", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("SoundAbsorbing25mm.xlsx", "vRptSoundAbsorbing25", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("SoundAbsorbing50mm.xlsx", "vRptSoundAbsorbing50", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("WeldSheet.xlsx", "vRptWeldSheet", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("ToughenedGlass.xlsx", "vRptToughenedglass", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("LaminatedGlass.xlsx", "vRptLaminatedglass", "ArticleNo Article, Description Desc, Quantity Qty, Width, Height", "ArticleNo, Width, Height");
				XlsxReport("Quote.xlsx", "vRptQuote", "ArticleNo Article, Description Desc, Quantity Qty, Unit, ListPrice Price", "ArticleNo");
				XlsxReport("PartList.xlsx", "vRptQuote", "ArticleNo Article, Description Desc, Quantity Qty, Unit", "ArticleNo");
				XlsxReport("Calculation.xlsx", "vRptQuote", "ArticleNo Article, Description Desc, Quantity Qty, Unit, PurchasingPrice Price, ListPrice", "ArticleNo");
				XlsxReport("Weight.xlsx", "vRptQuote", "ArticleNo Article, Description Desc, Quantity Qty, Unit, Weight", "ArticleNo");

				XlsxReportForEstimatedAssemblyTime("EstimatedAssemblyTime.xlsx");

				// Electrical cable
				XlsxReportForElectricalCable("ElectricalCable.xlsx");

				TxtRptQuote();

				// Delete temporary copy of report database.
				File.Delete(reportFileDsn);

				tr.Commit();
				OpenReportsFolder();
			} catch (Exception ex) {
				tr.Abort();
				Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(string.Format("\nSafeCAD Error! {0}\nSource: {1}\nStack Trace: {2}", ex.Message,
					ex.Source, ex.StackTrace));
			} finally {
				tr.Dispose();
				DbxUtil2008.EnableUpdate = dbxUpdateEnabled;
			}
		}

		/// <summary>
		/// Derives the report folder by cutting the drawing's full name at its last ".dwg", e.g.
		/// D:\Jobs\Plant.dwg gives D:\Jobs\Plant. The search is ordinal and case-sensitive: a name
		/// without a lower-case ".dwg" gives -1, Substring throws and Generate's catch reports it.
		/// </summary>
		void ReportsInit() {
			String dwgPathName = Application.DocumentManager.MdiActiveDocument.Name;

			_templateFolder = GlobalVariables.ReportsTemplateFolder;
			_reportsFolder = dwgPathName.Substring(0, dwgPathName.LastIndexOf(".dwg", StringComparison.Ordinal));

			if (!Directory.Exists(_reportsFolder))
				Directory.CreateDirectory(_reportsFolder);
		}

		/// <summary>
		/// Writes vRptQuote as semicolon-separated lines sorted by article number. Quantity uses
		/// the "N" format of the current culture, so 1234.5 prints as 1,234.50 under en-US.
		/// </summary>
		void TxtRptQuote() {
			var txtPath = Path.Combine(_reportsFolder, "Quote.txt");
			var tbl = SqliteHelper.ExecuteDataTable(@"
				select ArticleNo, Description, Quantity, Unit
				from vRptQuote
				order by ArticleNo
			");

			// File.Delete does nothing when the file is missing, so a first run does not fail
			// here.
			File.Delete(txtPath);
			var sw = new StreamWriter(txtPath);
			foreach (DataRow rw in tbl.Rows) {
				sw.WriteLine("{0};{1};{2:N};{3}", rw["ArticleNo"], rw["Description"], rw["Quantity"], rw["Unit"]);
			}
			sw.Close();
		}

		/// <summary>
		/// Handles block names of the form JSMAS3_&lt;length&gt;: the text after the prefix is
		/// parsed with the current culture. Each of the numRecords references becomes a row under
		/// the base name JSMAS3 with ScaleX and ScaleY 1 and the length as ScaleZ. JSMAS3_2450.5
		/// with three references gives three rows (JSMAS3, 1, 1, 2450.5). Names whose suffix does
		/// not parse, JSMAS3 itself included, add nothing.
		/// </summary>
		static void InsertAllJsmAs3Elements(SQLiteConnection sqlConnect, string blockName, int numRecords) {
			double jsmAs3Length;
			if (blockName.StartsWith("JSMAS3_") && double.TryParse(blockName.Substring("JSMAS3_".Length), out jsmAs3Length)) {
				for (int i = 0; i < numRecords; i++) {
					// Writes through the caller's open connection rather than a new one from Dsn.
					SqliteHelper.ExecuteNonQuery(sqlConnect,
						"insert into DrawingArticle(BlockName, ScaleX, ScaleY, ScaleZ) values(@BlockName, @ScaleX, @ScaleY, @ScaleZ);",
						new SqliteHelperParameter("@BlockName", DbType.String, "JSMAS3"),
						new SqliteHelperParameter("@ScaleX", DbType.Decimal, 1d),
						new SqliteHelperParameter("@ScaleY", DbType.Decimal, 1d),
						new SqliteHelperParameter("@ScaleZ", DbType.Decimal, Math.Round(jsmAs3Length, 2)));
				}
			}
		}

		/// <summary>
		/// Fills DrawingArticle in the report copy with one row per direct reference of each named
		/// block. A single prepared command is reused in one SQLite transaction, and only its
		/// parameter values change per row. It must run inside a drawing transaction, since objects
		/// are opened through the working database's transaction manager.
		/// </summary>
		static void InsertAllBlocksAndBlockReferences(string reportFileDsn) {
			// Initialize global Data Source Name; used by all sql calls.
			SqliteHelper.Dsn = String.Format("Data Source={0};", reportFileDsn);

			// batch insert for faster insert using sqlite.
			var sqlConnect = SqliteHelper.GetAndOpenConnection();
			using (var sqlTran = sqlConnect.BeginTransaction()) {
				using (var insertCommand = new SQLiteCommand(sqlConnect)) {
					insertCommand.CommandText = "insert into DrawingArticle(BlockName, ScaleX, ScaleY, ScaleZ, IsFromDoublePolycarbonate) values(@BlockName, @ScaleX, @ScaleY, @ScaleZ, @IsFromDoublePolycarbonate);";
					foreach (var prm in new SqliteHelperParameter[] {
						new SqliteHelperParameter("@BlockName", DbType.String),
						new SqliteHelperParameter("@ScaleX", DbType.Decimal),
						new SqliteHelperParameter("@ScaleY", DbType.Decimal),
						new SqliteHelperParameter("@ScaleZ", DbType.Decimal),
						new SqliteHelperParameter("@IsFromDoublePolycarbonate", DbType.Boolean),
					}) {
						insertCommand.Parameters.Add(new SQLiteParameter(prm.Name, prm.Type));
					}

					var bt = (BlockTable)(HostApplicationServices.WorkingDatabase.TransactionManager.GetObject(
						HostApplicationServices.WorkingDatabase.BlockTableId, OpenMode.ForRead));
					foreach (var objId in bt) {
						var btr = (BlockTableRecord)HostApplicationServices.WorkingDatabase.TransactionManager.GetObject(objId, OpenMode.ForRead);
						var blockName = btr.Name;
						// The arguments ask for direct references only, so references inside
						// nested blocks are not collected through this block.
						var blockIds = btr.GetBlockReferenceIds(true, false);

						// Names starting with '*' are anonymous blocks and are skipped; a block
						// with no references runs the loop zero times and adds nothing.
						if (!blockName.StartsWith("*")) {
							if (blockName.StartsWith("JSMAS3")) {
								InsertAllJsmAs3Elements(sqlConnect, blockName, blockIds.Count);
								continue;
							}

							foreach (var blId in blockIds) {
								var blkRef = (BlockReference)HostApplicationServices.WorkingDatabase.TransactionManager.GetObject((ObjectId)blId, OpenMode.ForRead);
								insertCommand.Parameters[0].Value = btr.Name;
								// Scales are rounded to two decimals and made positive, so a
								// mirrored reference with X scale -1.004 is stored as 1.
								insertCommand.Parameters[1].Value = Math.Abs(Math.Round(blkRef.ScaleFactors.X, 2));
								insertCommand.Parameters[2].Value = Math.Abs(Math.Round(blkRef.ScaleFactors.Y, 2));
								insertCommand.Parameters[3].Value = Math.Abs(Math.Round(blkRef.ScaleFactors.Z, 2));
								// The check through DbxUtil2008 runs only for POLYCARBONATE
								// references; every other row stores false.
								insertCommand.Parameters[4].Value = (blockName == "POLYCARBONATE" && DbxUtil2008.isFromDoublePolycarbonate((ObjectId)blId));
								insertCommand.ExecuteNonQuery();

								blkRef.Dispose();
							}
						}

						btr.Dispose();
					}

					bt.Dispose();
				}

				// One commit after all rows; an exception before this point disposes the
				// transaction uncommitted, which rolls its inserts back.
				sqlTran.Commit();
			}

			sqlConnect.Close();
			sqlConnect.Dispose();
		}

		/// <summary>
		/// Selects every entity of DXF type POLYLINE that carries xdata under the SafeCAD
		/// application name (group code 1001). Each match is stored as its length divided by 1000
		/// and rounded to two decimals, e.g. 12340 gives 12.34, which the cable report labels 'm'.
		/// When nothing matches, the status is not OK and no row is added.
		/// </summary>
		static void InsertElectricalCables() {
			var ps = new SelectionFilter(new[] {
				new TypedValue(0, "POLYLINE"),
				new TypedValue(1001, DbxUtil2008.SafeCAD_XDataAppName),
			});

			var psr = Application.DocumentManager.MdiActiveDocument.Editor.SelectAll(ps);
			if (psr.Status == PromptStatus.OK) {
                for (var i = 0; i < psr.Value.Count; i++) {
                    var pl = (Polyline3d)HostApplicationServices.WorkingDatabase.TransactionManager.GetObject(psr.Value[i].ObjectId, OpenMode.ForRead);
                    SqliteHelper.ExecuteNonQuery("insert into ElectricalCable(Length) values (@Length)",
                        new SqliteHelperParameter("@Length", DbType.Decimal, Math.Round(pl.Length / 1000, 2)));

                    pl.Dispose();
                }
			}
		}

		/// <summary>
		/// For each of four panel views that has rows, adds one DrawingArticle row named
		/// 'NonExistingBlock-&lt;article&gt;'. Its ScaleX is the summed perimeter of all panels
		/// times 1.03, so two 1000 by 500 panels give 2 * 2 * 1500 * 1.03 = 6180. Steel panel and
		/// weld sheet add separate rows under one article, as do the two glass views.
		/// </summary>
		static void InsertCalculatedArticles() {
			// 740: Steelpanel
			if ((long)SqliteHelper.ExecuteScalar(
					"select case when exists(select * from vRptSteelPanel) then 1 else 0 end") == 1) {
				SqliteHelper.ExecuteNonQuery(@"
					insert into DrawingArticle(BlockName, ScaleX)
					  select 'NonExistingBlock-' || '40-038-06',  
								(select round(sum(2 * Quantity * (Width + Height)) * 1.03, 2) from vRptSteelPanel);
				");
			}

			// 730: Weldsheet
			if ((long)SqliteHelper.ExecuteScalar(
					"select case when exists(select * from vRptWeldSheet) then 1 else 0 end") == 1) {
				SqliteHelper.ExecuteNonQuery(@"
					insert into DrawingArticle(BlockName, ScaleX)
					  select 'NonExistingBlock-' || '40-038-06',  
								(select round(sum(2 * Quantity * (Width + Height)) * 1.03, 2) from vRptWeldSheet);
				");
			}

			// Tempered glass
			if ((long)SqliteHelper.ExecuteScalar(
					"select case when exists(select * from vRptToughenedGlass) then 1 else 0 end") == 1) {
				SqliteHelper.ExecuteNonQuery(@"
					insert into DrawingArticle(BlockName, ScaleX)
					  select 'NonExistingBlock-' || '41-930-06',  
								(select round(sum(2 * Quantity * (Width + Height)) * 1.03, 2) from vRptToughenedGlass);
				");
			}

			// Laminated glass
			if ((long)SqliteHelper.ExecuteScalar(
					"select case when exists(select * from vRptLaminatedGlass) then 1 else 0 end") == 1) {
				SqliteHelper.ExecuteNonQuery(@"
					insert into DrawingArticle(BlockName, ScaleX)
					  select 'NonExistingBlock-' || '41-930-06',  
								(select round(sum(2 * Quantity * (Width + Height)) * 1.03, 2) from vRptLaminatedGlass);
				");
			}

			// closers
			SqliteHelper.ExecuteNonQuery(@"
				delete from NonExistingArticle;

				CREATE TEMPORARY TABLE tMaterials (
				  Quantity numeric(10, 2), 
				  Width numeric(10, 2),
				  Height numeric(10, 2)
				);

				insert into tMaterials(Quantity, Width, Height)
				  select Quantity, Width, Height from vRptPolycarbonate where IsFromDoublePolycarbonate = 0; 
				insert into tMaterials(Quantity, Width, Height)
				  select Quantity, Width, Height from vRptSteelpanel;
				insert into tMaterials(Quantity, Width, Height) 
				  select Quantity, Width, Height from vRptWeldSheet;
                      
				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-04', 2 * Quantity
				  from tMaterials
				  where Width <= 754;
              
				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-04', 2 * Quantity
				  from tMaterials
				  where Height <= 754;

				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-01', 2 * Quantity
				  from tMaterials
				  where 754 < Width and Width <= 864; 

				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-01', 2 * Quantity
				  from tMaterials
				  where 754 < Height and Height <= 864; 

				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-02', 2 * Quantity
				  from tMaterials
				  where 864 < Width and Width <= 1174; 

				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-02', 2 * Quantity
				  from tMaterials
				  where 864 < Height and Height <= 1174; 

				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-03', 2 * Quantity
				  from tMaterials
				  where 1174 < Width and Width <= 2020; 

				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-03', 2 * Quantity
				  from tMaterials
				  where 1174 < Height and Height <= 2020; 
 
				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-03', 2 * ifnull(sum(Quantity * cast(round((Width / 2000.0)) as int)), 0)
				  from tMaterials
				  where Width > 2020;
 
				insert into NonExistingArticle(ArticleNoOld, Quantity)
				  select '40-038-03', 2 * ifnull(sum(Quantity * cast(round((Height / 2000.0)) as int)), 0)
				  from tMaterials
				  where Height > 2020;
  
				DROP TABLE tMaterials;
			");
		}

		/// <summary>
		/// Starts Explorer with the report folder as its argument so the user sees the new files.
		/// </summary>
		void OpenReportsFolder() {
			var proc = new System.Diagnostics.Process {
				StartInfo = { FileName = "explorer.exe ", Arguments = _reportsFolder }
			};
			proc.Start();
		}

		/// <summary>
		/// Writes the output next to the drawing under the template's file name. The view, column
		/// list and sort order are pasted into the SELECT text, so each must be a valid SQL
		/// fragment. The Polycarbonate call runs "select ArticleNo Article, Description Desc,
		/// Quantity Qty, Width, Height from vRptPolycarbonate order by ArticleNo, Width, Height".
		/// The same table is bound to both Table1 and Table2 of the template.
		/// </summary>
		void XlsxReport(string templateFile, string viewName, string attributeList, string orderBy) {
			var templateFileName = Path.Combine(_templateFolder, templateFile);
			var outputFileName = Path.Combine(_reportsFolder, templateFile);
			var templateFileInfo = new FileInfo(templateFileName);
			using (var pkg = new ExcelPackage(new FileInfo(outputFileName), templateFileInfo)) {
				var excellBinding = new ExcellBinding(pkg);
				var today = DateTime.Now;
				excellBinding.BindCellData(String.Format("Generated {0:yyyy-MM-dd} for {1}", today, Application.DocumentManager.MdiActiveDocument.Name), "Generated");

				var dt = SqliteHelper.ExecuteDataTable(String.Format(@"
					select {1}
					from {0}
					order by {2}
				", viewName, attributeList, orderBy));
				excellBinding.BindTableData(dt, "Table1");
				excellBinding.BindTableData(dt, "Table2");
				dt.Dispose();

				pkg.Save();
			}
		}

		/// <summary>
		/// Works like XlsxReport on a fixed vRptQuote query with an Assembly column, and also fills
		/// the TimeTotal cell with the summed assembly time.
		/// </summary>
		void XlsxReportForEstimatedAssemblyTime(string templateFile) {
			var templateFileName = Path.Combine(_templateFolder, templateFile);
			var outputFileName = Path.Combine(_reportsFolder, templateFile);
			var templateFileInfo = new FileInfo(templateFileName);
			using (var pkg = new ExcelPackage(new FileInfo(outputFileName), templateFileInfo)) {
				var excellBinding = new ExcellBinding(pkg);
				var today = DateTime.Now;
				// The sum is taken as seconds; a drawing without quote rows sums to NULL, which
				// counts as 0. Hours do not wrap at 24 and have at least two digits: 93784 s
				// prints 26:03:04.
				var sum = SqliteHelper.ExecuteScalar("select sum(Quantity * AssemblyTime) from vRptQuote");
				var secondsTotal = sum == DBNull.Value ? 0 : Convert.ToDouble(sum);
				var tsTotal = TimeSpan.FromSeconds(secondsTotal);

				excellBinding.BindCellData(String.Format("Generated {0:yyyy-MM-dd} for {1}", today, Application.DocumentManager.MdiActiveDocument.Name), "Generated");
				excellBinding.BindCellData(String.Format("{0:#00}:{1:D2}:{2:D2}", (int)tsTotal.TotalHours, tsTotal.Minutes, tsTotal.Seconds), "TimeTotal");

				var dt = SqliteHelper.ExecuteDataTable(string.Format(@"
					select ArticleNo Article, Description Desc, Quantity Qty, Unit, AssemblyTime Assembly
					from vRptQuote
					order by ArticleNo"));

				excellBinding.BindTableData(dt, "Table1");
				excellBinding.BindTableData(dt, "Table2");

				pkg.Save();
			}
		}

		/// <summary>
		/// The batch copies cable lengths into a temporary table longest first, so rowid numbers
		/// them in descending order: lengths 3.5, 12.34 and 7 come out as 1 → 12.34, 2 → 7, 3 →
		/// 3.5, each with the description 'Electrical Cable' and unit 'm'.
		/// </summary>
		void XlsxReportForElectricalCable(string templateFile = "ElectricalCable.xlsx") {
			var templateFileName = Path.Combine(_templateFolder, templateFile);
			var outputFileName = Path.Combine(_reportsFolder, templateFile);
			var templateFileInfo = new FileInfo(templateFileName);
			using (var pkg = new ExcelPackage(new FileInfo(outputFileName), templateFileInfo)) {
				var excellBinding = new ExcellBinding(pkg);
				excellBinding.BindCellData(String.Format("Generated {0:yyyy-MM-dd} for {1}", DateTime.Now, Application.DocumentManager.MdiActiveDocument.Name), "Generated");

				var dt = SqliteHelper.ExecuteDataTable(@"
					CREATE TEMPORARY TABLE t1(Length numeric(10, 2));

					insert into t1(Length)
					  select Length 
					  from ElectricalCable
					  order by Length desc;
  
					select rowid No, 
							 'Electrical Cable' Desc,
							 Length Qty,
							 'm' Unit
					from t1 order by rowid;

					DROP TABLE t1;
				");
				excellBinding.BindTableData(dt, "Table1");

				pkg.Save();
			}
		}

		#endregion

	}
}
