/*
 * Registers AutoCAD commands in the "SafeCAD 6" group through CommandMethod attributes. Each
 * command shows a dialog, prompts the user, or scripts built-in AutoCAD commands through
 * Editor.CommandAsync. Most commands that touch the drawing follow one pattern: save the static
 * DbxUtil2008.EnableUpdate flag and set it true, work inside a transaction on the working
 * database, commit on success or abort on an AutoCAD exception, and restore the flag in finally.
 * The annotation command calls InsertOneAnnotation in a loop with one shared
 * DlgBlockAnnotationDataW, so each dialog opens with the values entered last time. The cable
 * command swaps system variables while a 3D polyline is drawn, then moves the polyline onto a
 * cable layer and tags it with XData.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Melsatia.SafeCAD6.UI;
using Melsatia.Utilities;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using AplicationCore = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// Commands class - Tool Palette.
    /// </summary>
    public class MyCommands
    {
        #region Annotation Insert 
        /// <summary>
        /// Shows flex dialog to enter annotation data.
        /// </summary>
        /// <param name="dlgData">Previous annotation data.</param>
        /// <returns>Annotation data.</returns>
        private static async Task<DlgBlockAnnotationDataW> InsertOneAnnotation(DlgBlockAnnotationDataW dlgData)
        {
            // The editor is fetched before the try block so the catch handler can still write to
            // it.
            Editor ed = AplicationCore.DocumentManager.MdiActiveDocument.Editor;

            try
            {
                #region Collect Annotation data from selected block

                // These defaults are passed by ref to GetAnnotationParameters, which fills them
                // from the block the user picks.
                string articleDescription = null;
                string articleNo = null;
                double articleLength = 0.0;
                double articleHeight = 0.0;
                // The block position, picked point and block id are not stored in dlgData; they
                // are handed on to AnnotationSetLayerAndUcs and AnnotationInsertFinish.
                Point3d blockPosition = new Point3d();
                Point3d onPoint = new Point3d();
                ObjectId blockId = new ObjectId();

                // Collect annotation data from selected block.
                DbxUtil2008.GetAnnotationParameters(ref articleNo, ref articleDescription, ref articleLength, ref articleHeight,
                                                    ref blockPosition, ref onPoint, ref blockId);
                // This overwrites the article fields left from the previous pass. Layer, plane,
                // line count and annotation text stay as the user last entered them, so the dialog
                // opens with those values.
                dlgData.ArticleNo = articleNo;
                dlgData.ArticleDescription = articleDescription;
                dlgData.ArticleLength = articleLength;
                dlgData.ArticleHeight = articleHeight;

                #endregion

                // Nothing is drawn unless the dialog returns OK. On cancel, dlgData still goes
                // back to the caller holding the newly collected article fields.
                if (AcadApplication.ShowModalDialog(new FormAnnotation(dlgData)) == System.Windows.Forms.DialogResult.OK)
                {
                    // Both values are filled by AnnotationSetLayerAndUcs. leaderCmd becomes the
                    // first answer to LEADER, and orthoState is passed to AnnotationInsertFinish.
                    string leaderCmd = string.Empty;
                    bool orthoState = false;
                    // Setup layer and plane.
                    DbxUtil2008.AnnotationSetLayerAndUcs(dlgData.AnnotationLayer, dlgData.Plane, blockPosition,
                                                         onPoint, blockId, ref leaderCmd, ref orthoState);

                    // Annotation create command.
                    await ed.CommandAsync("_.LEADER");

                    // The order matters because each CommandAsync call answers the next prompt of
                    // the running LEADER command. leaderCmd must come straight after the command
                    // name.
                    await ed.CommandAsync(leaderCmd);

                    // Each "\\" pauses for one pick by the user. With NumberOfLines 3 the user
                    // picks three more leader points; with 0 the text options start at once.
                    for (int count = 0; count < dlgData.NumberOfLines; count++)
                        await ed.CommandAsync("\\");

                    // Annotation insert.
                    string[] textSplit = dlgData.Annotation.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    // "_A" chooses the annotation option. Lines are split on CRLF with empty
                    // entries dropped, because an empty answer ends text entry. For example,
                    // "A\r\n\r\nB" sends only "A" and "B".
                    await ed.CommandAsync("_A");

                    foreach (string sl in textSplit)
                        await ed.CommandAsync(sl);

                    // This empty answer closes the multiline text entry and ends LEADER.
                    // AnnotationInsertFinish runs only after it.
                    await ed.CommandAsync("");

                    // End and clean annotation insert.
                    DbxUtil2008.AnnotationInsertFinish(dlgData.AnnotationLayer, blockId, orthoState);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // A user break such as Esc is swallowed silently and other AutoCAD errors are
                // printed. Exceptions of other types are not caught here.
                if (ex.ErrorStatus != ErrorStatus.UserBreak)
                    ed.WriteMessage("\nError! {0}", ex.Message);
            }

            // dlgData is returned even after a cancel or an error, so the caller's loop keeps the
            // latest values for the next dialog.
            return dlgData;
        }
        #endregion

        #region Command (SC_ANNOTATION_INSERT)
        /// <summary>
        /// SafeCAD6 new annotation insert command.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ANNOTATION_INSERT", CommandFlags.Modal)]
        public async static void CcseAnnotationInsert()
        {
            // This is created once, outside the loop, so every annotation in the session starts
            // from the previous one's settings.
            DlgBlockAnnotationDataW dlgData = new DlgBlockAnnotationDataW();

            // The old flag value is kept so finally can restore it whatever happens inside.
            bool bEnableUpdateOld = DbxUtil2008.EnableUpdate;
            DbxUtil2008.EnableUpdate = true;
            // CMDECHO is saved, then set to 0 so the scripted LEADER answers are not echoed. The
            // cast expects the value to come back boxed as a short.
            short oldCmdEcho = (short)AplicationCore.GetSystemVariable("CMDECHO");
            AplicationCore.SetSystemVariable("CMDECHO", 0);
            
            var tr1 = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (tr1)
            {
                try
                {
                    bool oneMoreAnnotation = true;
                    while(oneMoreAnnotation)
                    {
                        // Each pass awaits the full scripted LEADER sequence before the next
                        // prompt appears, so annotations never overlap.
                        dlgData = await InsertOneAnnotation(dlgData);
                   
                        // Yes is the default, so pressing Enter inserts another annotation.
                        PromptKeywordOptions pko = new PromptKeywordOptions("\nAnother annotation [Yes/No]: ", "Yes No");
                        pko.Keywords.Default = "Yes";
                        PromptResult pr = AplicationCore.DocumentManager.MdiActiveDocument.Editor.GetKeywords(pko);
                        AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                            "\nChoosen: {0}", pr.StringResult);

                        // The loop ends on No, on Esc, or on any prompt status other than OK.
                        if (pr.Status != PromptStatus.OK || pr.StringResult != "Yes")
                            oneMoreAnnotation = false;
                    }
                    // The commit is reached only when the loop ends without an AutoCAD exception.
                    tr1.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    // AutoCAD exceptions abort the transaction. As in InsertOneAnnotation, a user
                    // break is not reported.
                    tr1.Abort();
                    if (ex.ErrorStatus != ErrorStatus.UserBreak)
                        AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                            "\nError! {0}", ex.Message);
                }
                finally
                {
                    // CMDECHO and the update flag are restored on every path out of the try,
                    // including the abort path.
                    AplicationCore.SetSystemVariable("CMDECHO", oldCmdEcho);
                    DbxUtil2008.EnableUpdate = bEnableUpdateOld;
                }
            }
        }
        #endregion

        #region Command (SC_LOAD_PARTIAL_MENU)
        /// <summary>
        /// The menu path is built from the process's current directory, not from the assembly
        /// location. A current directory D gives D\ProgramData\Menu\SafeCAD6.cuix.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseLoadPartialMenu", CommandFlags.NoHistory)]
        public static void CcseLoadPartialMenu()
        {
            string filename = Path.Combine(Directory.GetCurrentDirectory(), "ProgramData\\Menu", "SafeCAD6.cuix");
            // A failed load is reported by the false return value, and only a message is printed.
            if (!AcadApplication.LoadPartialMenu(filename))
            {
                AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage
                    ("\nSafeCAD Error! - SafeCAD can't load it's partial menu.");
            }
        }
        #endregion

        #region Command (SC_FIND_LAYERS)
        /// <summary>
        /// Command to find all SafeCAD layers in active document.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseFindSafeCADLayers", CommandFlags.Modal)]
        public static void CcseFindSafeCadLayers()
        {
            // The result of FindLayersAndSymbols goes straight into the dialog constructor. The
            // dialog result is not used.
            AcadApplication.ShowModalDialog(new FormScLayers(Utilities.FindLayersAndSymbols()));
        }
        #endregion

        #region Command (SC_OPTIONS)
        /// <summary>
        /// Command to show dialog with SafeCAD options.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseSafeCADOptions", CommandFlags.Modal)]
        public static void CcseSafeCadOptions()
        {
            // This follows the same save, set and restore pattern for EnableUpdate as the other
            // transaction commands.
            bool bEnableUpdateOld = DbxUtil2008.EnableUpdate;
            DbxUtil2008.EnableUpdate = true;
            var tr1 = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (tr1)
            {
                try
                {
                    // A regen runs only when the options dialog returns OK, so new settings show
                    // in the drawing. The transaction is committed either way.
                    if (AcadApplication.ShowModalDialog(new FormGlobalVariables()) == System.Windows.Forms.DialogResult.OK)
                        AutoCADCommands.Regen();
                    
                    tr1.Commit();

                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    tr1.Abort();
                    // Unlike the annotation commands, a user break here is printed as an error as
                    // well.
                    AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                        "\nError! " + ex.Message);
                }
                finally
                {
                    DbxUtil2008.EnableUpdate = bEnableUpdateOld;
                }
            }
        }
        #endregion

        #region Command (SC_EDIT_ARTICLES)
        /// <summary>
        /// Command to show dialog to edit articles defined by user.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseEditArticles", CommandFlags.UsePickSet)]
        public static void CcseEditArticles()
        {
            // The dialog is modal and its result is ignored.
            AcadApplication.ShowModalDialog(new FormArticle());
        }
        #endregion

        #region Command (SC_ABOUT)
        /// <summary>
        /// Command to show about dialog.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseSafeCADAbout", CommandFlags.UsePickSet)]
        public static void CcseSafeCadAbout()
        {
            // The version comes from the executing assembly's metadata. The object initializer
            // sets the nested label text before the dialog is shown.
            string currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            AcadApplication.ShowModalDialog(new FormAbout() { label1 = { Text = "SafeCAD 6, Current build: " + currentVersion } });
        }
        #endregion

        #region Command (SC_CALCULATE_CABLE_LENGTH)
        /// <summary>
        /// Command to Calculate Cable Length.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseCalculateCableLength", CommandFlags.UsePickSet)]
        public static void CcseCalculateCableLength()
        {
            // The update flag is saved here and restored in finally, after the system variables
            // have been set back.
            bool bEnableUpdateOld = DbxUtil2008.EnableUpdate;
            DbxUtil2008.EnableUpdate = true;

            // This is constructed before newSystemVariables.Set runs. It is applied again in
            // finally, after the cable has been drawn.
            AutoCADCommands.SystemVariables savedSystemVariables = new AutoCADCommands.SystemVariables();
            AutoCADCommands.SystemVariables newSystemVariables = new AutoCADCommands.SystemVariables(
                                                                     PDMode: 35, PDSize: -15.0,
                                                                     Blipmode: 8, OsMode: 0, Lunits: 5, Luprec: 1,
                                                                     AngDir: 1, DimZin: 5);

            // The new settings are applied before the transaction starts, so the polyline drawing
            // command runs under them.
            newSystemVariables.Set(true);

            var tr1 = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (tr1)
            {
                try
                {
                    // The created entity is processed only when the drawing command returns
                    // RTNORM. Otherwise the transaction commits with no changes made here.
                    if (AutoCADCommands.Create3DPolyline() == AutoCADCommands.CommandResult.RTNORM)
                    {
                        // SelectLast returns the most recently created entity, and its first item
                        // is taken as the new cable polyline.
                        PromptSelectionResult ss = AplicationCore.DocumentManager.MdiActiveDocument.Editor.SelectLast();
                        Polyline3d electriclCable = tr1.GetObject(ss.Value[0].ObjectId, OpenMode.ForWrite) as Polyline3d;

                        // The layer table is opened for write because the cable layer may have to
                        // be added.
                        LayerTable acLyrTbl = tr1.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForWrite) as LayerTable;
                        ObjectId cableLayerId = ObjectId.Null;
                        // An existing cable layer is reused as it is. Only a missing one is
                        // created.
                        if (acLyrTbl.Has(DbxUtil2008.ElectricalCableLayer))
                        {
                            cableLayerId = acLyrTbl[DbxUtil2008.ElectricalCableLayer];
                        }
                        else
                        {
                            // Create our new layer table record...
                            LayerTableRecord acLyrTblRec = new LayerTableRecord();
                            // Assign the layer a red color and a name
                            acLyrTblRec.Name = DbxUtil2008.ElectricalCableLayer;
                            // A new layer is created thawed, on and unlocked, with a pure red RGB
                            // color.
                            acLyrTblRec.IsFrozen = false;
                            acLyrTblRec.IsOff = false;
                            acLyrTblRec.ViewportVisibilityDefault = false;
                            acLyrTblRec.IsLocked = false;
                            acLyrTblRec.Color = Color.FromRgb(255, 0, 0);
                            // Add the new layer to the layer table
                            acLyrTbl.Add(acLyrTblRec);
                            acLyrTblRec.Dispose();
                        }

                        // The layer is assigned by name after it is known to exist. ColorIndex 256
                        // is ByLayer, so the cable takes the layer's color.
                        electriclCable.Layer = DbxUtil2008.ElectricalCableLayer;
                        electriclCable.ColorIndex = 256;

                        ResultBuffer rb;
                        // The first XData value must be the registered application name. The cable
                        // name string then tags the polyline as an electrical cable.
                        rb = new ResultBuffer(
                            new TypedValue((int)DxfCode.ExtendedDataRegAppName, DbxUtil2008.SafeCAD_XDataAppName),
                            new TypedValue((int)DxfCode.ExtendedDataAsciiString, DbxUtil2008.ElectricalCableName));
                        electriclCable.XData = rb;

                        electriclCable.Dispose();
                        acLyrTbl.Dispose();
                    }

                    // The commit runs whether or not a polyline was drawn.
                    tr1.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    tr1.Abort();
                    AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage(
                        "\nError! " + ex.Message);
                }
                finally
                {
                    // The saved system variables are reapplied after either a commit or an abort.
                    savedSystemVariables.Set(true);
                    DbxUtil2008.EnableUpdate = bEnableUpdateOld;
                }
            }
        }
        #endregion

        #region Command (SC_REPORTS)
        /// <summary>
        /// Report command.
        /// </summary>
        [CommandMethod("SafeCAD 6", "SC_REPORTS", CommandFlags.UsePickSet)]
        public static void CcseScReports()
        {
            // Report generation is handed entirely to ReportSql, with no transaction or
            // EnableUpdate change here.
            ReportSql reportGenerator = new ReportSql();
            reportGenerator.Generate();
        }
        #endregion

        #region Command INSERT USER ARTICLE (SC_INSERT_USER_ARTICLE)
        /// <summary>
        /// SafeCAD wrapper command - insert user defined article.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseInsertUserArticle", CommandFlags.UsePickSet)]
        public async static void CcseInsertUserArticle()
        {
            // The form is built before it is shown so AreThereArticles can be checked first.
            FormSelectUserArticle formSelectUserArticle = new FormSelectUserArticle();

            // With no user articles, a message box points to the article editor and no dialog is
            // shown.
            if (formSelectUserArticle.AreThereArticles)
            {
                if (AcadApplication.ShowModalDialog(formSelectUserArticle) == System.Windows.Forms.DialogResult.OK)
                {
                    // Only the dialog's OK button leads to the INSERT step.
                    Editor ed = AplicationCore.DocumentManager.MdiActiveDocument.Editor;
                    //  Insert user defined article.
                    string blockPath = Path.Combine(GlobalVariables.SymbolFolder,
                                       (string)formSelectUserArticle.SelectedRow["DrawingName"]);

                    // The block path is SymbolFolder joined with the DrawingName column of the
                    // selected row. For example, folder S and "valve.dwg" give S\valve.dwg. The
                    // following "\\" pauses for the user's input at the next INSERT prompt.
                    await ed.CommandAsync("_.INSERT");

                    await ed.CommandAsync(blockPath);
                    await ed.CommandAsync("\\");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                    "There are no user defined articles!\n\n" +
                    "Use command 'Edit SafeCAD articles' \nto define a new article.", 
                    "SafeCAD",
                    System.Windows.Forms.MessageBoxButtons.OK, 
                    System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region Command (SC_DIMENSION_UCS)
        /// <summary>
        /// This static flag lasts as long as the assembly stays loaded. Once the user ticks the
        /// checkbox, the UCS info dialog is skipped for the rest of the session.
        /// </summary>
        private static bool _showUcsInfo = true;
        /// <summary>
        /// SafeCAD command - set current UCS to the current dimension.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseDimensionUcs", CommandFlags.UsePickSet)]
        public static void CcseDimensionUcs()
        {
            // Create new transaction
            bool bEnableUpdateOld = DbxUtil2008.EnableUpdate;
            DbxUtil2008.EnableUpdate = true;
            var tr1 = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (tr1)
            {
                try
                {
                    // SetRejectMessage must be called before AddAllowedClass. The exact-match
                    // argument false also accepts classes derived from Dimension.
                    PromptEntityOptions peo = new PromptEntityOptions("\nSelect a dimension object:");
                    peo.SetRejectMessage("\nEntity must be a dimension object.");
                    peo.AddAllowedClass(typeof(Dimension), false);

                    PromptEntityResult per = AplicationCore.DocumentManager.MdiActiveDocument.Editor.GetEntity(peo);

                    if (per.Status == PromptStatus.OK)
                    {
                        // The dimension is opened for read only and then passed to SetCurentUcs.
                        Dimension dimension = (Dimension)tr1.GetObject(per.ObjectId, OpenMode.ForRead);

                        // The info dialog is shown only when the UCS was actually set.
                        if (Utilities.SetCurentUcs(dimension))
                        {
                            if (_showUcsInfo)
                            {
                                FormUcsInfo formUcsInfo = new FormUcsInfo();
                                AcadApplication.ShowModalDialog(formUcsInfo);
                                // The checkbox is read after the modal dialog closes and turns the
                                // flag off for later runs.
                                if (formUcsInfo.checkBoxDoNotShow.Checked)
                                    _showUcsInfo = false;
                            }
                        }

                        dimension.Dispose();
                    }

                    // The transaction is committed even when the selection was cancelled.
                    tr1.Commit();
                }
                catch (Autodesk.AutoCAD.Runtime.Exception ex)
                {
                    tr1.Abort();
                    AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nError! " + ex.Message);
                }
                finally
                {
                    DbxUtil2008.EnableUpdate = bEnableUpdateOld;
                }
            }
        }
        #endregion

        #region Command (SC_DIMENSION)
        /// <summary>
        /// SafeCAD6 new dimension command.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseDimension", CommandFlags.UsePickSet)]
        public static void CcseDimension()
        {
            // This command uses no transaction and only saves and restores the update flag.
            bool bEnableUpdateOld = DbxUtil2008.EnableUpdate;
            DbxUtil2008.EnableUpdate = true;
            try
            {
                // Get SafeCAD dimension type.
                PromptKeywordOptions peo = new PromptKeywordOptions("\nSelect type of dimension (Linear, Baseline or Continue <L>):") { AllowNone = false };
                // The keyword names added here are the strings matched by the switch below.
                peo.Keywords.Add("Linear");
                peo.Keywords.Add("Baseline");
                peo.Keywords.Add("Continue");
                peo.Keywords.Default = "Linear";

                PromptResult per = AplicationCore.DocumentManager.MdiActiveDocument.Editor.GetKeywords(peo);
                if (per.Status == PromptStatus.OK)
                {
                    // A StringResult that matches no case falls through, and nothing is done.
                    switch (per.StringResult)
                    {
                        case "Linear":
                            // Enter SafeCAD6 dimension mode.
                            Utilities.DimLinear();
                            break;
                        case "Baseline":
                            Utilities.DimensionBaseline();
                            break;
                        case "Continue":
                            Utilities.DimensionContinue();
                            break;
                    }
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                // There is no transaction to abort here, so the error is only printed.
                AplicationCore.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nError! " + ex.Message);
            }
            finally
            {
                DbxUtil2008.EnableUpdate = bEnableUpdateOld;
            }
        }
        #endregion

        #region Command SET WCS (SC_SET_WCS)
        /// <summary>
        /// SafeCAD wrapper command - set WCS.
        /// </summary>
        [CommandMethod("SafeCAD 6", "ccseSetWcs", CommandFlags.UsePickSet)]
        public static void CcseSetWcs()
        {
            // The whole command is handed to AutoCADCommands.SetUcsWorld.
            AutoCADCommands.SetUcsWorld();
        }
        #endregion
    }
}
