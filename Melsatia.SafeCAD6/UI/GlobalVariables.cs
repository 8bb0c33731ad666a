/*
 * Keeps the application's settings in one static DataSet loaded from an XML file in a ProgramData
 * folder under the current directory. The typed properties read and write single cells of row 0 of
 * the "GlobalVariable" table, so Read must run before any property or nested-class member is used.
 * Read adds the door/window template table and the fence defaults table when the file lacks them.
 * SaveToXml writes the whole DataSet back with its schema. SaveToDbx pushes values, layers and a
 * focus light list from the report SQLite database into DbxUtil2008, while SaveArticlesToDb
 * applies an edited article table to that database in one transaction.
 */
using System;
using System.Linq;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Data;
using Melsatia.Utilities;
using System.Xml.Serialization;

namespace Melsatia.SafeCAD6.UI
{
    public class GlobalVariables
    {
		#region Data
		public const string ScMenuFileName = "SafeCAD6.cuix";
        /// <summary>
        /// Resolved once, when the type is first used, from the current directory at that moment; a
        /// later change of the current directory does not move this folder or the XML path below.
        /// </summary>
        private static readonly string SafeCadRootFolder = Path.Combine(Directory.GetCurrentDirectory(), "ProgramData");
        /// <summary>
        /// The relative part is joined with a backslash, so this path assumes Windows separators.
        /// </summary>
        private static readonly string m_AppDataFilePath = Path.Combine(Directory.GetCurrentDirectory(), @"ProgramData\SafeCAD Data.xml");

        /// <summary>
        /// Null until Read runs; every property and nested-class method dereferences it, so a call
        /// before Read throws NullReferenceException.
        /// </summary>
        private static DataSet _dsGlobalVariables;
		#endregion

		#region Properties
		/// <summary>
		/// Returns the live DataSet itself, so changes made through it show up in every property
		/// and are written by the next SaveToXml.
		/// </summary>
		public static DataSet DsGlobalVariables { get { return _dsGlobalVariables; } }
        public static string SafeCadLayerTable { get { return "SafeCADLayer"; } }
		public static string AppDataFilePath { get { return m_AppDataFilePath; } }

        /// <summary>
        /// Each settings property reads and writes a cell of row 0 of "GlobalVariable"; setters
        /// only change memory, and nothing reaches disk until SaveToXml is called.
        /// </summary>
        public static double MinDistanceBetweenVerticals
        {
            get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["MinDistBetweenVerticals"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["MinDistBetweenVerticals"] = value; }
        }

        public static double InitialHeight
        {
            get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["InitialFenceHeight"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["InitialFenceHeight"] = value; }
        }

        public static double InitialVertDistanceForEconomyFence
        {
            get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["InitialVertDistanceForEconomy"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["InitialVertDistanceForEconomy"] = value; }
        }

        public static double AdditionalFenceThickness
        {
            get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["AdditionalFenceThickness"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["AdditionalFenceThickness"] = value; }
        }

        public static double MaterialDimensionTextHeight
        {
            get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["MaterialDimensionTextHeight"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["MaterialDimensionTextHeight"] = value; }
        }

        public static double SegmentNumberTextHeight
        {
            get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["SegmentNumberTextHeight"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["SegmentNumberTextHeight"] = value; }
        }

        public static long Reserved1
        {
            get { return Convert.ToInt64(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["Reserved1"]); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["Reserved1"] = value; }
        }
		public static double FenceArrowLength
        {
			get { return Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["FenceArrowLength"]); }
			set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["FenceArrowLength"] = value; }
        }

        public static string SerialNumber
        {
            // ToString turns a DBNull cell into an empty string instead of throwing, unlike the
            // numeric properties.
            get { return _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["SafeCADSerialNumber"].ToString(); }
            set { _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["SafeCADSerialNumber"] = value; }
        }

        public static string SafeCadFolder 
		{ 
			// The only folder property with a trailing backslash; the three below end without one.
			get { return SafeCadRootFolder + @"\"; }
		}

		public static string SymbolFolder
		{
			// Root, a backslash and the directory name stored in the settings row; an empty cell
			// yields the root followed by a backslash.
			get { return SafeCadRootFolder + @"\" + _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["SymbolDirectory"]; }
		}

		public static string ReportsFolder
        {
			get { return SafeCadRootFolder + @"\" + _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["ReportsDirectory"]; }
        }

		public static string ReportsTemplateFolder
        {
			get { return SafeCadRootFolder + @"\" + _dsGlobalVariables.Tables["GlobalVariable"].Rows[0]["ReportsTemplateDirectory"]; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Rebuilds the DataSet from disk on every call, discarding unsaved in-memory changes;
        /// ReadXml throws if the XML file is missing.
        /// </summary>
        public static void Read()
        {
            _dsGlobalVariables = new DataSet();
            _dsGlobalVariables.ReadXml(AppDataFilePath);

            // First-run setup: when the file has no door/window template table, one is built with
            // a single default row for each door/window.
            if (!_dsGlobalVariables.Tables.Contains(TblDwTemplateOptions.Name))
            {
                DataTable tbl = _dsGlobalVariables.Tables.Add(TblDwTemplateOptions.Name);
                tbl.Columns.Add(new DataColumn("DwName", Type.GetType("System.String")));
                tbl.Columns.Add(new DataColumn("TemplateNo", Type.GetType("System.Int32")));
                tbl.Columns.Add(new DataColumn("TemplateName", Type.GetType("System.String")));
                tbl.Columns.Add(new DataColumn("ApplicationDefault", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("UserDefault", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("AdditionalEquipment", Type.GetType("System.String")));

                // Each row gets template 0 "SafeCAD Default", flagged both as application and as
                // user default, so every door/window starts with exactly one template.
                int n = DoorWindowCollectionW.Length;
                for (int i = 0; i < n; i++)
                {
					DataRow row = tbl.NewRow();
                    row["DwName"] = DoorWindowCollectionW.GetDoorWindow(i).DWName;
					row["TemplateNo"] = 0;
                    row["TemplateName"] = "SafeCAD Default";
                    row["ApplicationDefault"] = true;
                    row["UserDefault"] = true;
					// The default equipment items are joined with commas in invariant culture; for
					// example, two items formatting as 3 and 7 give "3,7", and no items give "".
					string strAdditionalEquipment = "";
					DoorWindowDescriptionW dwDesc = DoorWindowCollectionW.GetDoorWindow(i);
					for (int j = 0; j < dwDesc.DefaultEquipmentLength; j++)
					{
						if (strAdditionalEquipment != "") strAdditionalEquipment += ",";
						strAdditionalEquipment += dwDesc.GetDefaultEquipmentItem(j).ToString(CultureInfo.InvariantCulture);
					}
                    row["AdditionalEquipment"] = strAdditionalEquipment;
					tbl.Rows.Add(row);
                }
                // Saved at once so the new table persists; later runs find it and skip this block.
                SaveToXml();
            }
            if (!_dsGlobalVariables.Tables.Contains(TblFenceDefaults.Name))
            {
                // Only the empty table is created here, and Create also saves it; the two default
                // rows are added by InitializeIfTableIsEmpty.
                TblFenceDefaults.Create();
            }
        }

        /// <summary>
        /// Copies six values from row 0 of "GlobalVariableDefault" into the live settings;
        /// AdditionalFenceThickness, Reserved1, the serial number and the folders are left alone,
        /// and nothing is saved.
        /// </summary>
        public static void RestoreDefaults()
        {
            InitialHeight = Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariableDefault"].Rows[0]["InitialFenceHeight"]);
            InitialVertDistanceForEconomyFence = Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariableDefault"].Rows[0]["InitialVertDistanceForEconomy"]);
            MinDistanceBetweenVerticals = Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariableDefault"].Rows[0]["MinDistBetweenVerticals"]);
			FenceArrowLength = Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariableDefault"].Rows[0]["FenceArrowLength"]);
			MaterialDimensionTextHeight = Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariableDefault"].Rows[0]["MaterialDimensionTextHeight"]);
            SegmentNumberTextHeight = Convert.ToDouble(_dsGlobalVariables.Tables["GlobalVariableDefault"].Rows[0]["SegmentNumberTextHeight"]);
        }

        public static void SaveToXml()
        {
            // The schema is written inline so that the next Read restores column types, which the
            // direct casts in the nested classes rely on.
            _dsGlobalVariables.WriteXml(AppDataFilePath, XmlWriteMode.WriteSchema);
        }

        public static void SaveToDbx()
        {
            // Arguments are positional; their order must match the parameter order of
            // SetGlobalVariables.
            DbxUtil2008.SetGlobalVariables(InitialHeight, MinDistanceBetweenVerticals, InitialVertDistanceForEconomyFence,
                                    AdditionalFenceThickness, FenceArrowLength,
                                    MaterialDimensionTextHeight, SegmentNumberTextHeight, SafeCadFolder,
                                    ReportsFolder, ReportsTemplateFolder, SymbolFolder,
                                    SerialNumber,
                                    Reserved1);

            // A file without the layer table leaves tbl null, and the loop below then throws.
            DataTable tbl = _dsGlobalVariables.Tables[SafeCadLayerTable];
            // The layer list is cleared first so that it mirrors this table instead of growing on
            // every call.
            DbxUtil2008.GlobVarsClearScLayers();
            foreach (DataRow row in tbl.Rows)
            {
                // The direct Int16 casts unbox, so the color columns must hold Int16 values; any
                // other stored type throws InvalidCastException.
                DbxUtil2008.GlobVarsAddScLayer(row["LayerName"].ToString(), (Int16)row["ColorIndex"], (Int16)row["A"], (Int16)row["R"], (Int16)row["G"], (Int16)row["B"]);
            }

            // Dsn is static on SqliteHelper, so this also redirects every later helper call to
            // ScReport.db in the reports template folder.
            SqliteHelper.Dsn = string.Format("Data Source={0};", Path.Combine(ReportsTemplateFolder, "ScReport.db"));
            // Rows come back ordered by ArticleNo, and the focus light collection is filled in
            // that order after being cleared.
            DataTable tblFLC = SqliteHelper.ExecuteDataTable("select * from FocusLightCurtain order by ArticleNo;");
            DbxUtil2008.FocusLightCollectionClear();
            foreach (DataRow rowFLC in tblFLC.Rows)
            {
                DbxUtil2008.FocusLightCollectionAdd(
                    rowFLC["Name"].ToString(),
                    rowFLC["Description"].ToString(),
                    rowFLC["ArticleNo"].ToString(),
                    (double)(decimal)rowFLC["ProtectionHeight"]);
            }
        }

		/// <summary>
		/// Inserts one new article into GlobalVarsArticle and Article on the caller's connection,
		/// then copies its drawing into the symbol folder. The numbers are rounded to two places
		/// (banker's rounding) and made non-negative; for example, -12.345 rounds to -12.34 and is
		/// stored as 12.34.
		/// </summary>
		private static void InsertNewArticle(System.Data.SQLite.SQLiteConnection sqlConnect, DataRow row)
		{
			SqliteHelper.ExecuteNonQuery(sqlConnect, @"insert into GlobalVarsArticle(ArticleNo, Description, Unit, Weight, AssemblyTime, PurchasingPrice, ListPrice)
					values(@ArticleNo, @Description, @Unit, @Weight, @AssemblyTime, @PurchasingPrice, @ListPrice);",
			new SqliteHelperParameter("@ArticleNo", System.Data.DbType.String, row["ArticleNo"]),
			new SqliteHelperParameter("@Description", System.Data.DbType.String, row["Description"]),
			new SqliteHelperParameter("@Unit", System.Data.DbType.String, row["Unit"]),
			new SqliteHelperParameter("@Weight", System.Data.DbType.Decimal, Math.Abs(Math.Round((decimal)row["Weight"], 2))),
			new SqliteHelperParameter("@AssemblyTime", System.Data.DbType.Decimal, Math.Abs(Math.Round((decimal)row["AssemblyTime"], 2))),
			new SqliteHelperParameter("@PurchasingPrice", System.Data.DbType.Decimal, Math.Abs(Math.Round((decimal)row["PurchasingPrice"], 2))),
			new SqliteHelperParameter("@ListPrice", System.Data.DbType.Decimal, Math.Abs(Math.Round((decimal)row["ListPrice"], 2)))
			);

			// BlockName is the drawing file name without its extension; for example, a path ending
			// in "Post.dwg" gives "Post".
			SqliteHelper.ExecuteNonQuery(sqlConnect, "insert into Article(ArticleNo, Description, BlockName) values(@ArticleNo, @Description, @BlockName);",
				new SqliteHelperParameter("@ArticleNo", System.Data.DbType.String, row["ArticleNo"]),
				new SqliteHelperParameter("@Description", System.Data.DbType.String, row["Description"]),
				new SqliteHelperParameter("@BlockName", System.Data.DbType.String, Path.GetFileNameWithoutExtension((string)row["NewDrawingPath"])));

			// The copy overwrites a same-named file and happens on the file system, outside the
			// database transaction, so a rollback does not undo it.
			File.Copy((string)row["NewDrawingPath"], Path.Combine(GlobalVariables.SymbolFolder, Path.GetFileName((string)row["NewDrawingPath"])), true);
		}

		/// <summary>
		/// Writes every added, modified or deleted row of articleTbl to ScReport.db within one
		/// transaction. Any exception skips Commit, so the transaction is disposed uncommitted and
		/// its database changes roll back, while files already copied or deleted stay as they are.
		/// The row states of articleTbl are not reset here.
		/// </summary>
		public static void SaveArticlesToDb(DataTable articleTbl)
		{
			try
			{
				SqliteHelper.Dsn = string.Format("Data Source={0};", Path.Combine(ReportsTemplateFolder, "ScReport.db"));
                System.Data.SQLite.SQLiteConnection sqlConnect = SqliteHelper.GetAndOpenConnection();
                using (System.Data.SQLite.SQLiteTransaction transaction = sqlConnect.BeginTransaction())
                {
                    using (System.Data.SQLite.SQLiteCommand sqlcmd = new System.Data.SQLite.SQLiteCommand(sqlConnect))
                    {
                        // The update is keyed by SQLite rowid, so the modified rows must carry the
                        // "rowid" column from the load.
                        sqlcmd.CommandText = @"
							update GlobalVarsArticle set 								
								ArticleNo = @ArticleNo,
								Description = @Description, 
								Unit = @Unit, 
								Weight = @Weight, 
								AssemblyTime = @AssemblyTime, 
								PurchasingPrice = @PurchasingPrice, 
								ListPrice = @ListPrice
							where rowid = @rowid;";

                        // Parameters are created once and reused for each modified row; their
                        // positions 0 to 7 are the indexes used in the Modified case.
                        foreach (SqliteHelperParameter param in new SqliteHelperParameter[] {
							new SqliteHelperParameter("@rowid", System.Data.DbType.Int64),
							new SqliteHelperParameter("@ArticleNo", System.Data.DbType.String),
							new SqliteHelperParameter("@Description", System.Data.DbType.String),
							new SqliteHelperParameter("@Unit", System.Data.DbType.String),
							new SqliteHelperParameter("@Weight", System.Data.DbType.Decimal),
							new SqliteHelperParameter("@AssemblyTime", System.Data.DbType.Decimal),
							new SqliteHelperParameter("@PurchasingPrice", System.Data.DbType.Decimal),
							new SqliteHelperParameter("@ListPrice", System.Data.DbType.Decimal),
						})
                        {
                            sqlcmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter(param.Name, param.Type));
                        }

                        // Unchanged and detached rows fall through the switch untouched.
                        foreach (DataRow row in articleTbl.Rows)
                        {
                            switch (row.RowState)
                            {
                                case DataRowState.Added:
                                    InsertNewArticle(sqlConnect, row);
                                    break;
                                case DataRowState.Modified:
                                    // Values go in by index, so this order must match the
                                    // parameter array above.
                                    sqlcmd.Parameters[0].Value = (long)row["rowid"];
                                    sqlcmd.Parameters[1].Value = row["ArticleNo"];
                                    sqlcmd.Parameters[2].Value = row["Description"];
                                    sqlcmd.Parameters[3].Value = row["Unit"];
                                    // The same rounding and sign rule as InsertNewArticle, so
                                    // inserted and updated rows store values the same way.
                                    sqlcmd.Parameters[4].Value = Math.Abs(Math.Round((decimal)row["Weight"], 2));
                                    sqlcmd.Parameters[5].Value = Math.Abs(Math.Round((decimal)row["AssemblyTime"], 2));
                                    sqlcmd.Parameters[6].Value = Math.Abs(Math.Round((decimal)row["PurchasingPrice"], 2));
                                    sqlcmd.Parameters[7].Value = Math.Abs(Math.Round((decimal)row["ListPrice"], 2));
                                    sqlcmd.ExecuteNonQuery();

                                    // When the article number was edited, the matching Article
                                    // rows are renamed from the original number to the new one, so
                                    // both tables keep the same number.
                                    if ((string)row["ArticleNo"] != (string)row["ArticleNo", DataRowVersion.Original])
                                    {
                                        SqliteHelper.ExecuteNonQuery(sqlConnect, @"
											update Article set 
												ArticleNo = @NewArticleNo
											where ArticleNo = @OldArticleNo;",
                                            new SqliteHelperParameter("@NewArticleNo", System.Data.DbType.String, row["ArticleNo"]),
                                            new SqliteHelperParameter("@OldArticleNo", System.Data.DbType.String, row["ArticleNo", DataRowVersion.Original]));
                                    }
                                    break;
                                // A deleted row's current values cannot be read, so the original
                                // version supplies the article number and drawing name.
                                case DataRowState.Deleted:
                                    SqliteHelper.ExecuteNonQuery(sqlConnect, @"
										delete from Article where ArticleNo = @ArticleNo; 
										delete from GlobalVarsArticle where ArticleNo = @ArticleNo; ",
										new SqliteHelperParameter("@ArticleNo", System.Data.DbType.String, row["ArticleNo", DataRowVersion.Original]));
                                    // Only the file name part of DrawingName is used, joined to
                                    // the symbol folder.
                                    File.Delete(Path.Combine(GlobalVariables.SymbolFolder, Path.GetFileName((string)row["DrawingName", DataRowVersion.Original])));
                                    break;
                            }
                        }
                    }
                    // Reached only when every row succeeded; this single commit makes all the
                    // inserts, updates and deletes visible at once.
                    transaction.Commit();
                }
                sqlConnect.Close();
                sqlConnect.Dispose();
			}
            catch (Exception ex)
			{
				// Failures are shown to the user and not rethrown, so the caller cannot tell
				// whether the save succeeded.
				MessageBox.Show(ex.Message, "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
        #endregion

        #region Nested Classes
        /// <summary>
        /// Works on the table of door/window templates that Read creates; each door/window has its
        /// own list of rows, numbered by TemplateNo.
        /// </summary>
        public class TblDwTemplateOptions
        {
            public static string Name { get { return "DWTemplateOptions"; } }

            /// <summary>
            /// New rows are never application defaults, and this does not clear UserDefault on
            /// other rows of the same door/window; the table is saved at once.
            /// </summary>
            public static DataRow AddRow(string dwName, int templateNo, string templateName, bool userDefault, string additionalEquipment)
            {
                DataRow row = _dsGlobalVariables.Tables[Name].NewRow();
                row["DwName"] = dwName;
                row["TemplateNo"] = templateNo;
                row["TemplateName"] = templateName;
                row["ApplicationDefault"] = false;
                row["UserDefault"] = userDefault;
                row["AdditionalEquipment"] = additionalEquipment;
                _dsGlobalVariables.Tables[Name].Rows.Add(row);
                GlobalVariables.SaveToXml();
                return row;
            }

            public static DataRow[] GetRows(string dwName)
            {
                // Returns that door/window's rows sorted by TemplateNo, or an empty array when
                // none match.
                return _dsGlobalVariables.Tables[TblDwTemplateOptions.Name].Select(
               string.Format("DwName = '{0}'", dwName), "TemplateNo ASC");
            }

            public static void Update()
            {
                // Makes the current row values the new baseline for change tracking, then writes
                // the file.
                _dsGlobalVariables.Tables[TblDwTemplateOptions.Name].AcceptChanges();
                GlobalVariables.SaveToXml();
            }
        }
        
        /// <summary>
        /// Works on the table of fence templates keyed by TemplateNo, where for each fence kind
        /// (standard or express, by IsExpressFence) exactly one row is meant to carry UserDefault.
        /// </summary>
        public class TblFenceDefaults
        {
            public static string Name { get { return "FenceDefaults"; } }
            
            public static void Create()
            {
                // Tables.Add throws if a table with this name already exists, which is why Read
                // calls this only when it is missing.
                DataTable tbl = _dsGlobalVariables.Tables.Add(TblFenceDefaults.Name);

                DataColumn col = new DataColumn("TemplateNo", Type.GetType("System.Int32"));
                tbl.Columns.Add(col);
                tbl.Columns.Add(new DataColumn("TemplateName", Type.GetType("System.String")));
                tbl.Columns.Add(new DataColumn("ApplicationDefault", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("UserDefault", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("IsExpressFence", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("Height", Type.GetType("System.Double")));
                tbl.Columns.Add(new DataColumn("DistanceBetweenVerticals", Type.GetType("System.Double")));
                tbl.Columns.Add(new DataColumn("Gap", Type.GetType("System.Double")));
                tbl.Columns.Add(new DataColumn("LT_ElementsOnRightSide", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("FloorBrackets", Type.GetType("System.Int32")));
                tbl.Columns.Add(new DataColumn("FloorBracketsPosition", Type.GetType("System.Int32")));
                tbl.Columns.Add(new DataColumn("EndCapType", Type.GetType("System.Int32")));
                tbl.Columns.Add(new DataColumn("EndCapPosition", Type.GetType("System.Int32")));
                tbl.Columns.Add(new DataColumn("EcReduceProfile", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("VerticalProfileType", Type.GetType("System.Int32")));
                tbl.Columns.Add(new DataColumn("IsFirstVerticalDoubleProfile", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("IsLastVerticalDoubleProfile", Type.GetType("System.Boolean")));
                tbl.Columns.Add(new DataColumn("FenceRows", Type.GetType("System.String")));

                // TemplateNo is the primary key, so adding a row with a number already in use
                // throws ConstraintException.
                tbl.PrimaryKey = new DataColumn[] { col };
                GlobalVariables.SaveToXml();
            }

            /// <summary>
            /// Seeds the empty table with template 0 for standard fences and template 1 for express
            /// fences, both flagged as application and user default; a table with any rows is left
            /// as it is.
            /// </summary>
            public static void InitializeIfTableIsEmpty()
            {
                DataTable tbl = _dsGlobalVariables.Tables[TblFenceDefaults.Name];
                if (tbl.Rows.Count == 0)
                {
                    FenceParametersW fenceParams = new FenceParametersW();
                    fenceParams.SetDefaults(false);
                    DataRow row = tbl.NewRow();
                    row["TemplateNo"] = 0;
                    row["TemplateName"] = "SafeCAD Default For Standard";
                    row["ApplicationDefault"] = true;
                    row["UserDefault"] = true;
                    tbl.Rows.Add(row);
                    // The row is filled after Rows.Add; SetFenceParameters copies IsExpressFence
                    // from the parameters, which sets the fence kind of this template.
                    SetFenceParameters(row, fenceParams);

                    FenceParametersW fenceParams2 = new FenceParametersW();
                    fenceParams2.SetDefaults(true);
                    row = tbl.NewRow();
                    row["TemplateNo"] = 1;
                    row["TemplateName"] = "SafeCAD Default For Express";
                    row["ApplicationDefault"] = true;
                    row["UserDefault"] = true;
                    tbl.Rows.Add(row);
                    SetFenceParameters(row, fenceParams2);
                    GlobalVariables.SaveToXml();
                }
            }

            /// <summary>
            /// Removes a template and shifts every higher number down by one so the numbers stay
            /// contiguous; deleting 2 from 0 to 4 turns 3 into 2 and 4 into 3. The template must
            /// exist, or the first Select's [0] throws IndexOutOfRangeException.
            /// </summary>
            public static void Delete(int templateNo)
            {
                DataTable tbl = _dsGlobalVariables.Tables[TblFenceDefaults.Name];
                DataRow row = tbl.Select(string.Format("TemplateNo = {0:D}", templateNo))[0];
                // The higher rows are collected before the delete, so the renumbering works on a
                // fixed list.
                DataRow[] rows = tbl.Select(string.Format("TemplateNo > {0:D}", templateNo));
                // If the deleted template was the user default, that flag passes to the
                // application default of the same fence kind, so that kind keeps a user default.
                if ((bool)row["UserDefault"])
                {
                    tbl.Select(string.Format("ApplicationDefault and (IsExpressFence = {0})", row["IsExpressFence"]))[0]["UserDefault"] = true;
                }
                row.Delete();
                for (int i = 0; i < rows.Length; i++)
                {
                    rows[i]["TemplateNo"] = (int)rows[i]["TemplateNo"] - 1;
                }
                // A deleted row that was already accepted stays in Rows until the deletion is
                // accepted, and reading it there throws.
                tbl.AcceptChanges();
                GlobalVariables.SaveToXml();
            }

            public static int GetNewTemplateNo()
            {
                // Starting at -1 means an empty table yields 0; otherwise the result is the
                // highest number plus one, so 0, 1 and 3 give 4.
                int newTemplateNo = -1;
                DataTable tbl = _dsGlobalVariables.Tables[TblFenceDefaults.Name];
                for (int i = 0; i < tbl.Rows.Count; i++)
                {
                    if ((int)tbl.Rows[i]["TemplateNo"] > newTemplateNo) newTemplateNo = (int)tbl.Rows[i]["TemplateNo"];
                }
                newTemplateNo++;
                return newTemplateNo;
            }

            /// <summary>
            /// templateNo must not already be in use because of the primary key; the row is filled
            /// before it is added and the table is saved at once.
            /// </summary>
            public static DataRow AddRow(int templateNo, string templateName, bool userDefault, FenceParametersW fenceParams)
            {
                DataRow row = _dsGlobalVariables.Tables[TblFenceDefaults.Name].NewRow();
                row["TemplateNo"] = templateNo;
                row["TemplateName"] = templateName;
                row["ApplicationDefault"] = false;
                row["UserDefault"] = userDefault;
                SetFenceParameters(row, fenceParams);
                _dsGlobalVariables.Tables[TblFenceDefaults.Name].Rows.Add(row);
                GlobalVariables.SaveToXml();
                return row;
            }

            public static void SetUserDefault(int templateNo)
            {
                DataTable tbl = _dsGlobalVariables.Tables[TblFenceDefaults.Name];
                // Both lookups index [0], so an unknown template or a fence kind with no current
                // user default throws IndexOutOfRangeException.
                DataRow rowNew = tbl.Select(string.Format("TemplateNo = {0:D}", templateNo))[0];
                DataRow rowOld = tbl.Select(string.Format("UserDefault and (IsExpressFence = {0})", rowNew["IsExpressFence"]))[0];
                // The old flag is cleared before the new one is set, so choosing the current
                // default again leaves it flagged.
                if (rowOld != null) rowOld["UserDefault"] = false;
                if (rowNew != null) rowNew["UserDefault"] = true;
                GlobalVariables.SaveToXml();
            }

            /// <summary>
            /// Encodes the fence rows as "distance~material" entries joined by "|", with the
            /// distance in invariant culture; rows (0, "Mesh") and (1200.5, "Panel") give
            /// "0~Mesh|1200.5~Panel", and no rows give "".
            /// </summary>
            private static string FenceRowsToString(FenceRowParametersArrayW fenceRows)
            {
                string strFenceRows = "";
                for (int i = 0; i < fenceRows.Length; i++)
                {
                    if (strFenceRows != "") strFenceRows += "|";
                    strFenceRows += string.Format("{0}~{1}",
                        fenceRows.Item(i).DistanceFromGround.ToString(NumberFormatInfo.InvariantInfo),
                        fenceRows.Item(i).Material);
                }
                return strFenceRows;
            }

            /// <summary>
            /// Reverses FenceRowsToString; a material containing "|" or "~" would not read back the
            /// same, because only those characters separate the parts.
            /// </summary>
            private static void SetFenceRowsFromString(FenceParametersW fenceParams, string strFenceRows)
            {
                string[] arrFenceRows = strFenceRows.Split(new char[] { '|' });
                fenceParams.FenceRows.Length = arrFenceRows.Length;
                // Splitting "" yields one empty element, so this case is reset to zero rows
                // instead of failing to parse.
                if (fenceParams.FenceRows.Length == 1 && arrFenceRows[0].Length == 0)
                {
                    fenceParams.FenceRows.Length = 0;
                }
                for (int i = 0; i < fenceParams.FenceRows.Length; i++)
                {
                    string[] arrDistFromGr = arrFenceRows[i].Split(new char[] { '~' });
                    // Parsed in invariant culture to match how FenceRowsToString wrote it, so a
                    // decimal point reads back the same under any locale.
                    fenceParams.FenceRows.Item(i).DistanceFromGround = double.Parse(arrDistFromGr[0], NumberFormatInfo.InvariantInfo);
                    fenceParams.FenceRows.Item(i).Material = arrDistFromGr[1];
                }
            }

            /// <summary>
            /// Copies the parameters into an existing row without saving; the caller adds the row
            /// or calls Update and saves.
            /// </summary>
            public static void SetFenceParameters(DataRow row, FenceParametersW fenceParams)
            {
                row["IsExpressFence"] = fenceParams.IsEconomy;
                row["Height"] = fenceParams.Height;
                row["DistanceBetweenVerticals"] = fenceParams.VerticalDistance;
                row["Gap"] = fenceParams.Gap;
                row["LT_ElementsOnRightSide"] = fenceParams.LT_ElementsOnRightSide;
                row["FloorBrackets"] = fenceParams.FloorBrackets;
                row["FloorBracketsPosition"] = fenceParams.FloorBracketsPosition;
                row["EndCapType"] = fenceParams.EndCapType;
                row["EndCapPosition"] = fenceParams.EndCapPosition;
                row["EcReduceProfile"] = fenceParams.EcReduceProfile;
                row["VerticalProfileType"] = fenceParams.VerticalProfileType;
                row["IsFirstVerticalDoubleProfile"] = fenceParams.IsFirstVerticalDoubleProfile;
                row["IsLastVerticalDoubleProfile"] = fenceParams.IsLastVerticalDoubleProfile;
                row["FenceRows"] = FenceRowsToString(fenceParams.FenceRows);
            }

            public static FenceParametersW GetFenceParameters(DataRow row)
            {
                // The direct casts require the column types set in Create; the Int32 cells are
                // unboxed straight into their enum types.
                FenceParametersW fenceParams = new FenceParametersW();
                fenceParams.IsEconomy = (bool)row["IsExpressFence"];
                fenceParams.Height = (double)row["Height"];
                fenceParams.VerticalDistance = (double)row["DistanceBetweenVerticals"];
                fenceParams.Gap = (double)row["Gap"];
                fenceParams.LT_ElementsOnRightSide = (bool)row["LT_ElementsOnRightSide"];
                fenceParams.FloorBrackets = (FenceParametersW.FloorBracketsW)row["FloorBrackets"];
                fenceParams.FloorBracketsPosition = (FenceParametersW.FloorBracketsPositionW)row["FloorBracketsPosition"];
                fenceParams.EndCapType = ((FenceParametersW.EndCapTypeW)row["EndCapType"]);
                fenceParams.EndCapPosition = ((FenceParametersW.EndCapPositionW)row["EndCapPosition"]);
                fenceParams.EcReduceProfile = (bool)row["EcReduceProfile"];
                fenceParams.VerticalProfileType = (FenceParametersW.VerticalProfileTypeW)row["VerticalProfileType"];
                fenceParams.IsFirstVerticalDoubleProfile = (bool)row["IsFirstVerticalDoubleProfile"];
                fenceParams.IsLastVerticalDoubleProfile = (bool)row["IsLastVerticalDoubleProfile"];
                SetFenceRowsFromString(fenceParams, (string)row["FenceRows"]);
                return fenceParams;
            }

            public static FenceParametersW GetUserDefaultParameters(bool forExpress)
            {
                // Returns the user default of the requested fence kind; if none is flagged, [0]
                // throws IndexOutOfRangeException.
                DataRow row = _dsGlobalVariables.Tables[TblFenceDefaults.Name].Select(
                    string.Format("UserDefault and (IsExpressFence = {0})", forExpress))[0];
                return GetFenceParameters(row);
            }

            public static void Update()
            {
                // Makes current values the baseline for change tracking and writes the file; edits
                // made with SetFenceParameters reach disk only through this call.
                _dsGlobalVariables.Tables[TblFenceDefaults.Name].AcceptChanges();
                GlobalVariables.SaveToXml();
            }
        }
		#endregion
	}
}
