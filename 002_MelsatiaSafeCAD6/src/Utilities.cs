using System.Windows.Forms;

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// Helpers for the commands and dialogs. The class sits in Melsatia.SafeCAD6 so that the name
    /// Utilities finds it from the commands and the dialogs before the Melsatia.Utilities namespace.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The first control named name among the parent's controls and theirs, or null.
        /// </summary>
        public static Control GetControlByName(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }
    }
}
