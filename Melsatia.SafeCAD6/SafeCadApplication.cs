using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Melsatia.SafeCAD6;
using Melsatia.SafeCAD6.UI;
using Melsatia.Utilities;

[assembly: ExtensionApplication(typeof(SafeCadApplication))]
[assembly: CommandClass(typeof(MyCommands))]

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// Runs when AutoCAD loads the plug-in: reads the settings, hands them to the drawing engine,
    /// makes sure the built-in fence templates exist, registers the XData application name in the
    /// drawing and registers the handlers that the engine's settings writes and dialogs go to.
    /// </summary>
    public class SafeCadApplication : IExtensionApplication
    {
        public void Initialize()
        {
            try
            {
                GlobalVariables.Read();
                // The built-in fence templates are made from the engine's global values, so these
                // are handed over first.
                GlobalVariables.SaveToDbx();
                GlobalVariables.TblFenceDefaults.InitializeIfTableIsEmpty();
                RegisterXDataApplication();
                ScXmlRegistryN.SetInstance(new ScXmlRegistryGlobal());
                ManagedDialogN.SetInstance(new ManagedDialogGlobal());
            }
            catch (System.Exception ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nSafeCAD Error! " + ex.Message);
            }
        }

        /// <summary>
        /// Settings are saved as they change, so nothing is left to do.
        /// </summary>
        public void Terminate()
        {
        }

        /// <summary>
        /// AutoCAD rejects XData whose application name the drawing has not registered.
        /// </summary>
        private static void RegisterXDataApplication()
        {
            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                RegAppTable regApps = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite);
                if (!regApps.Has(DbxUtil2008.SafeCAD_XDataAppName))
                {
                    RegAppTableRecord regApp = new RegAppTableRecord { Name = DbxUtil2008.SafeCAD_XDataAppName };
                    regApps.Add(regApp);
                    tr.AddNewlyCreatedDBObject(regApp, true);
                }
                tr.Commit();
            }
        }
    }
}
