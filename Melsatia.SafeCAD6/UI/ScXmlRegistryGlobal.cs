/*
 * Routes two registry-style key writes into GlobalVariables: an Int64 write to "RESERVED1" sets
 * Reserved1, and a string write to "SERIALNUMBER" sets the serial number, each saved to XML at
 * once. Key names are matched after ToUpper, so case does not matter; other keys are ignored, and
 * any exception is shown in a message box instead of being passed on.
 */
using System;
using Melsatia.Utilities;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    public class ScXmlRegistryGlobal : ScXmlRegistryN
    {
        protected override void fSetInt64(string keyName, Int64 keyValue)
        {
            try
            {
                switch (keyName.ToUpper())
                {
                    case "RESERVED1":
                        GlobalVariables.Reserved1 = keyValue;
                        GlobalVariables.SaveToXml();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        protected override void fSetString(string keyName, string keyValue)
        {
            try
            {
                switch (keyName.ToUpper())
                {
                    case "SERIALNUMBER":
                        GlobalVariables.SerialNumber = keyValue;
                        GlobalVariables.SaveToXml();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
