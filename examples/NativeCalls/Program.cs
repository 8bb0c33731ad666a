// An example that plays the drawing engine's native part: it starts the plug-in through
// the console host (so its start class registers the dialog and settings handlers), then makes the
// call named on its command line and prints what comes back. Run it from the plug-in's output
// folder, which holds ProgramData:
//   NativeCalls.exe type                          choose a door/window type
//   NativeCalls.exe door                          choose a type, then its parameters
//   NativeCalls.exe door <type> <height> [frame]  the parameters of a new door/window of that type
//   NativeCalls.exe fence standard|express [new|edit]
//   NativeCalls.exe annotation <article> <length> <height>
//   NativeCalls.exe expiration <days left>
//   NativeCalls.exe serial <serial number>
//   NativeCalls.exe reserved1 <number>
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Melsatia.SafeCAD6;
using Melsatia.SafeCAD6.UI;
using Melsatia.Utilities;

namespace NativeCalls
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            // The host starts the plug-in; with no commands to read it returns at once.
            var stdin = Console.In;
            Console.SetIn(new StringReader(""));
            AutoCADHost.Program.Main(new[] { typeof(SafeCadApplication).Assembly.Location });
            Console.SetIn(stdin);

            var call = args.Length > 0 ? args[0] : "";
            var number = args.Length > 1 && call != "door" ? args[1] : "0";
            switch (call)
            {
                case "type":
                    string dwType = null;
                    Console.WriteLine(ManagedDialogN.DlgSelectDWType(ref dwType) ? "Type: " + dwType : "Cancelled");
                    break;
                case "door":
                    if (args.Length == 1)
                    {
                        Console.WriteLine("Door/window accepted: " + ManagedDialogN.DlgDoorWindowParameters());
                        break;
                    }
                    var dwParams = new DoorWindowParametersW(args[1]);
                    dwParams.FenceRows.Item(0).DistanceFromGround = double.Parse(args[2], CultureInfo.InvariantCulture);
                    var result = ManagedDialogN.DlgDoorWindowParameters(ref dwParams, ManagedDialogN.DialogAction.NewData,
                        double.Parse(args[2], CultureInfo.InvariantCulture), args.Length > 3 && args[3] == "frame");
                    Console.WriteLine("{0}: {1}, rotations {2}/{3}, hinges {4} x {5}, lock at {6}, rows {7}, equipment {8}", result, dwParams.DwType,
                        dwParams.LeftFrameRot, dwParams.RightFrameRot, dwParams.NumOfHinges, dwParams.AdditionalEquipment.Hinges,
                        dwParams.DistanceInHeight, Rows(dwParams.FenceRows),
                        string.Join(",", Enumerable.Range(0, DW_AdditionalEquipment.Count).Where(i => dwParams.AdditionalEquipment.itemExists((DW_AdditionalEquipmentW.AdditionalEquipment)i))));
                    break;
                case "fence":
                    var fence = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(number == "express");
                    var keep = false;
                    var fenceResult = ManagedDialogN.DlgFenceParameters(ref fence, args.Length > 2 && args[2] == "edit" ? ManagedDialogN.DialogAction.EditData : ManagedDialogN.DialogAction.NewData,
                        ref keep, false, true, true);
                    Console.WriteLine("{0}: {1}, height {2}, distance {3}, gap {4}, rows {5}, keep doors/windows {6}", fenceResult,
                        fence.IsEconomy ? "express" : "standard", fence.Height, fence.VerticalDistance, fence.Gap, Rows(fence.FenceRows), keep);
                    break;
                case "annotation":
                    var data = new DlgBlockAnnotationDataW
                    {
                        ArticleNo = number,
                        ArticleLength = double.Parse(args[2], CultureInfo.InvariantCulture),
                        ArticleHeight = double.Parse(args[3], CultureInfo.InvariantCulture)
                    };
                    Console.WriteLine("{0}: {1} lines on {2}, \"{3}\"", ManagedDialogN.DlgBlockAnnotation(ref data), data.NumberOfLines, data.AnnotationLayer, data.Annotation);
                    break;
                case "expiration":
                    Console.WriteLine("Go on: " + ManagedDialogN.DlgExpirationWarning(int.Parse(number)));
                    break;
                case "serial":
                    ScXmlRegistryN.SetString("SerialNumber", number);
                    GlobalVariables.Read();
                    Console.WriteLine("Serial number saved: " + GlobalVariables.SerialNumber);
                    break;
                case "reserved1":
                    ScXmlRegistryN.SetInt64("Reserved1", long.Parse(number));
                    GlobalVariables.Read();
                    Console.WriteLine("Reserved1 saved: " + GlobalVariables.Reserved1);
                    break;
                default:
                    Console.Error.WriteLine("Usage: NativeCalls.exe type | door [<type> <height> [frame]] | fence standard|express [new|edit] | " +
                                            "annotation <article> <length> <height> | expiration <days> | serial <text> | reserved1 <number>");
                    return 2;
            }
            return 0;
        }

        private static string Rows(FenceRowParametersArrayW rows)
        {
            return string.Join("; ", Enumerable.Range(0, rows.Length).Select(i => rows.Item(i).DistanceFromGround + " " + rows.Item(i).Material));
        }
    }
}
