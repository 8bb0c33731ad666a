/*
 * Starts the plug-in through Host and checks what it leaves behind: the value given to the engine,
 * the saved "SafeCAD Data.xml" data set, the door and window templates, and the fence templates.
 * Each test calls Host.Start first, so every later call on GlobalVariables, the registry handler
 * and the template tables runs against the state that start set up.
 */
using System.Data;
using System.IO;
using System.Linq;
using Melsatia.SafeCAD6.UI;
using Melsatia.Utilities;
using Xunit;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// The plug-in's start and the settings it reads and writes.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LoadingThePlugInReadsTheSettingsAndHandsThemToTheEngine()
        {
            var output = Host.Start(null);
            Assert.DoesNotContain("Error", output);
            Assert.Contains("Command:", output);
            Assert.Equal(1056, DbxUtil2008.InitialVertDistanceForEconomyFence);
            // The built-in fence templates are made from those values and saved.
            var saved = new DataSet();
            // Reads the saved file into a new DataSet, so the asserts check what was written to
            // disk, not the tables in memory.
            saved.ReadXml(Host.Data("SafeCAD Data.xml"));
            var templates = saved.Tables[GlobalVariables.TblFenceDefaults.Name].Rows;
            Assert.Equal(2, templates.Count);
            // The cast to double works only if the file carries column types, because ReadXml
            // reads untyped columns as strings.
            Assert.Equal(2000.0, (double)templates[1]["Height"]);
        }

        [Fact]
        public void SettingsWritesThroughTheRegisteredHandlerAreSavedAndReadBack()
        {
            Host.Start(null);
            // Another handler being built leaves the registered one in place.
            new ScXmlRegistryGlobal().Dispose();
            ScXmlRegistryN.SetString("SerialNumber", "SC6-0042");
            ScXmlRegistryN.SetInt64("Reserved1", 7300);
            // Only the two known keys are asserted; the unknown key's write must simply not break
            // saving.
            ScXmlRegistryN.SetString("Unknown", "ignored");
            // The key "SerialNumber" is stored under the element SafeCADSerialNumber.
            Assert.Contains("<SafeCADSerialNumber>SC6-0042</SafeCADSerialNumber>", File.ReadAllText(Host.Data("SafeCAD Data.xml")));

            // Reading again makes the next asserts check the values as read back.
            GlobalVariables.Read();
            Assert.Equal("SC6-0042", GlobalVariables.SerialNumber);
            Assert.Equal(7300, GlobalVariables.Reserved1);
        }

        [Fact]
        public void EveryDoorWindowTypeGetsItsDefaultTemplateWithItsDefaultEquipment()
        {
            Host.Start(null);
            // Runs from 0 to Length - 1, visiting every door and window type.
            foreach (var i in Enumerable.Range(0, DoorWindowCollectionW.Length))
            {
                var type = DoorWindowCollectionW.GetDoorWindow(i);
                var rows = GlobalVariables.TblDwTemplateOptions.GetRows(type.DWName);
                Assert.Single(rows);
                Assert.True((bool)rows[0]["UserDefault"]);
            }
            Assert.Equal("1,9", GlobalVariables.TblDwTemplateOptions.GetRows(DoorWindowCollectionW.Door)[0]["AdditionalEquipment"]);
        }

        [Fact]
        public void FenceTemplatesKeepOneUserDefaultPerKindAndTheirRows()
        {
            Host.Start(null);
            var threeRows = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false);
            // Item(2) below is the third row of the three.
            threeRows.FenceRows.Length = 3;
            threeRows.FenceRows.Item(2).DistanceFromGround = 1999.5;
            threeRows.FenceRows.Item(2).Material = WallMaterialCollectionW.Polycarbonate;
            GlobalVariables.TblFenceDefaults.AddRow(GlobalVariables.TblFenceDefaults.GetNewTemplateNo(), "Three rows", false, threeRows);
            var express = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(true);
            express.FenceRows.Length = 0;
            GlobalVariables.TblFenceDefaults.AddRow(GlobalVariables.TblFenceDefaults.GetNewTemplateNo(), "No rows", false, express);

            // This relies on the new templates getting numbers 2 and 3. Setting 3 must not clear
            // 2, since each kind, standard and express, keeps its own user default.
            GlobalVariables.TblFenceDefaults.SetUserDefault(2);
            GlobalVariables.TblFenceDefaults.SetUserDefault(3);
            var standard = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false);
            Assert.Equal(3, standard.FenceRows.Length);
            Assert.Equal(1999.5, standard.FenceRows.Item(2).DistanceFromGround);
            Assert.Equal(WallMaterialCollectionW.Polycarbonate, standard.FenceRows.Item(2).Material);
            Assert.Equal(0, GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(true).FenceRows.Length);
        }
    }
}
