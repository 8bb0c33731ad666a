using System;
using System.Windows.Forms;
using Melsatia.Utilities;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// The dialogs the drawing engine asks for. Each opens its form modally and hands the result
    /// back; Cancel leaves the caller's values as they were, except in the annotation dialog, which
    /// edits the data in place.
    /// </summary>
    public class ManagedDialogGlobal : ManagedDialogN
    {
        private static DialogResult Result(System.Windows.Forms.DialogResult result)
        {
            return result == System.Windows.Forms.DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// The form edits a copy, which replaces the caller's parameters on OK.
        /// </summary>
        protected override DialogResult fDlgDoorWindowParameters(ref DoorWindowParametersW dwParams, DialogAction dialogAction, double dwHeight, bool frameOnly)
        {
            using (FormDoorWindowParameters form = new FormDoorWindowParameters(dwParams.Clone(), dialogAction, dwHeight, frameOnly))
            {
                System.Windows.Forms.DialogResult result = AcadApplication.ShowModalDialog(form);
                if (result == System.Windows.Forms.DialogResult.OK)
                    dwParams = form.CurrentParams;
                return Result(result);
            }
        }

        /// <summary>
        /// A new door or window: the type first, then its parameters at the initial height.
        /// </summary>
        protected override bool fDlgDoorWindowParameters()
        {
            string dwType = null;
            if (!fDlgSelectDWType(ref dwType))
                return false;
            DoorWindowParametersW dwParams = new DoorWindowParametersW(dwType);
            return fDlgDoorWindowParameters(ref dwParams, DialogAction.NewData, DbxUtil2008.InitialHeight, false) == DialogResult.OK;
        }

        protected override bool fDlgSelectDWType(ref string DwType)
        {
            using (FormSelectDoorWindowType form = new FormSelectDoorWindowType())
            {
                if (AcadApplication.ShowModalDialog(form) != System.Windows.Forms.DialogResult.OK)
                    return false;
                DwType = form.DoorWindowType;
                return true;
            }
        }

        /// <summary>
        /// The form edits a clone; on OK it replaces the caller's parameters and KeepDoorsWindows
        /// is read back.
        /// </summary>
        protected override DialogResult fDlgFenceParameters(ref FenceParametersW FenceParams, DialogAction DialogAction, ref bool KeepDoorsWindows,
            bool SegmentOnly, bool FirstVerticalExists, bool LastVerticalExists)
        {
            using (FormFenceParameters form = new FormFenceParameters(FenceParams, DialogAction, SegmentOnly, FirstVerticalExists, LastVerticalExists))
            {
                System.Windows.Forms.DialogResult result = AcadApplication.ShowModalDialog(form);
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    FenceParams = form.CurrentParams;
                    KeepDoorsWindows = form.KeepDoorsWindows;
                }
                return Result(result);
            }
        }

        /// <summary>
        /// The form edits the data in place.
        /// </summary>
        protected override DialogResult fDlgBlockAnnotation(ref DlgBlockAnnotationDataW dlgData)
        {
            using (FormAnnotation form = new FormAnnotation(dlgData))
                return Result(AcadApplication.ShowModalDialog(form));
        }

        /// <summary>
        /// Tells how many days are left; true when the user goes on.
        /// </summary>
        protected override bool fDlgExpirationWarning(int numDaysLeft)
        {
            return MessageBox.Show(string.Format("SafeCAD expires in {0} day(s).\n\nDo you want to continue?", numDaysLeft),
                "SafeCAD", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes;
        }
    }
}
