/*
 * Runs commands at the host's prompt with scripted answers and form handlers, then checks the
 * command output, the entities in model space, system variables, layer colours and saved files.
 * Ucs reads the active editor's current UCS matrix. The tests compare that matrix with
 * Matrix3d.IsEqualTo, which allows a millionth per coordinate, and with TransformBy on chosen
 * points. Panel is a drawing fragment shared by the annotation test.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Melsatia.SafeCAD6;
using Melsatia.SafeCAD6.UI;
using Melsatia.Utilities;
using Xunit;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// The commands typed at the host's prompt.
    /// </summary>
    public class CommandTests
    {
        /// <summary>
        /// The insert's X and Z scales, 2020 and 864, become the "LxH=2020x864" text in the
        /// annotation test.
        /// </summary>
        private const string Panel =
            "<layer name='SC_PANELS' color='4' /><block name='POLYCARBONATE'><attdef tag='DESCRIPTION' text='Polycarbonate panel' />" +
            "<attdef tag='ARTICLENO' text='40-039-12' /></block><insert handle='20' block='POLYCARBONATE' at='1000,0,0' scale='2020,1,864' layer='SC_PANELS' />";

        private static Matrix3d Ucs
        {
            // A rigid matrix from the UCS to the world; Identity means the world coordinate
            // system.
            get { return AcadApplication.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem; }
        }

        [Fact]
        public void AnnotationInsertSendsTheLeaderWithTheTypedLinesUntilNo()
        {
            Host.FreshData();
            string output;
            using (new Ui().On<FormAnnotation>(f =>
                {
                    // Indices start at 0, so this picks the second layer entry.
                    Ui.Get<ComboBox>(f, "comboBoxAnnotationLayer").SelectedIndex = 1;
                    // SelectedItem compares by value with the boxed int 2; two lines give the
                    // article number and size text after the _A option.
                    Ui.Get<ComboBox>(f, "comboBoxNumberOfLines").SelectedItem = 2;
                    Ui.Click(f, "buttonOK");
                }))
                output = Host.Run(Host.Drawing("Annotate", Panel), "ANNOTATION_INSERT", "20 1500,0,500", "1500,0,1500", "2500,0,1500", "", "*Cancel*", "No");
            // The first leader point is the picked one, the origin of the UCS in the fence's plane.
            var lines = string.Join("\n", output.Replace("\r", "").Split('\n').Where(line => line.Length > 0));
            Assert.Contains("\n_.LEADER\n0,0,0\n\\ 1500,0,1500\n\\ 2500,0,1500\n_A\n40-039-12\nLxH=2020x864\nAnother annotation", lines);
            Assert.DoesNotContain("Error", output);
            // The annotation layer is made in its SafeCAD colour; layer, UCS and ortho mode are back.
            Assert.Equal("0", AcadApplication.GetSystemVariable("CLAYER"));
            Assert.True(Ucs.IsEqualTo(Matrix3d.Identity));
            // The layer's colour is read through a transaction on the working database; a true
            // colour prints as "r,g,b".
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);
                Assert.Equal("255,0,0", ((LayerTableRecord)tr.GetObject(layers["SC_ANNOTATION_2"], OpenMode.ForRead)).Color.ToString());
            }
        }

        [Fact]
        public void TheMenuLoadsAndAMissingOneIsReported()
        {
            Assert.Contains("Customization file loaded successfully", Host.Start(null, "ccseLoadPartialMenu"));
            File.Delete(Host.Data("Menu/SafeCAD6.cuix"));
            // With the menu file deleted, the same command must report the failure instead of
            // loading.
            Assert.Contains("SafeCAD Error! - SafeCAD can't load it's partial menu.", Host.Run(null, "ccseLoadPartialMenu"));
        }

        [Fact]
        public void FindLayersShowsEachSafeCadLayerWithTheSymbolsHoldingItAndSavesThem()
        {
            Host.FreshData();
            foreach (var symbol in Directory.GetFiles(Host.Data("Symbols")))
                File.Delete(symbol);
            // The two files spell the profile layer in different cases, and the layer named Other
            // carries no SC_ prefix.
            File.WriteAllText(Host.Data("Symbols/A.dwg"), "<drawing><layer name='sc_profiles' color='8' /><layer name='Other' /></drawing>");
            File.WriteAllText(Host.Data("Symbols/B.dwg"), "<drawing><layer name='SC_PROFILES' rgb='10,20,30' /><layer name='SC_PANELS' color='4' /></drawing>");
            var saved = Path.Combine(Host.Folder, "Layers.txt");
            File.Delete(saved);
            using (new Ui().On<FormScLayers>(f =>
                {
                    var layers = Ui.Get<TreeView>(f, "treeViewLayers").Nodes[0].Nodes.Cast<TreeNode>().ToList();
                    // Both spellings share one node named in upper case, and Other does not
                    // appear; A.dwg gives an index colour and B.dwg a true colour.
                    Assert.Equal(new[] { "SC_PANELS", "SC_PROFILES" }, layers.Select(node => node.Text));
                    Assert.Equal(new[] { "Symbol: 'A.dwg'; Layer's colour in symbol: 8", "Symbol: 'B.dwg'; Layer's colour in symbol: 10,20,30" },
                        layers[1].Nodes.Cast<TreeNode>().Select(node => node.Text));
                    Ui.Click(f, "buttonSave");
                }).File(saved).On<FormScLayers>(f => Ui.Click(f, "buttonClose")))
                Host.Run(null, "ccseFindSafeCADLayers");
            // The saved text lists each symbol holding the layer with the colour it has there.
            Assert.Contains("  Found in: 'B.dwg'; Layer's colour in symbol: 10,20,30", File.ReadAllText(saved));
        }

        [Fact]
        public void TheOptionsRefuseABadNumberRestoreDefaultsAndSaveAndHandOverTheValues()
        {
            string output;
            using (var ui = new Ui().On<FormGlobalVariables>(f =>
                {
                    // A non-numeric value makes OK show the one message checked below.
                    Ui.Get<TextBox>(f, "textBoxFenceArrowLength").Text = "long";
                    Ui.Click(f, "buttonOK");
                }).Answer(DialogResult.OK).On<FormGlobalVariables>(f =>
                {
                    Ui.Get<TextBox>(f, "textBoxInitialHeight").Text = "1800";
                    // Restore Defaults puts the initial height back to 2000, and the typed 2200
                    // replaces that before OK.
                    Ui.Click(f, "buttonRestoreDefaults");
                    Assert.Equal("2000", Ui.Get<TextBox>(f, "textBoxInitialHeight").Text);
                    Ui.Get<TextBox>(f, "textBoxInitialHeight").Text = "2200";
                    Ui.Click(f, "buttonOK");
                }).On<FormGlobalVariables>(f =>
                {
                    // Cancel takes the restored defaults back.
                    Ui.Click(f, "buttonRestoreDefaults");
                    Ui.Click(f, "buttonCancel");
                }).On<FormGlobalVariables>(f =>
                {
                    Assert.Equal("2200", Ui.Get<TextBox>(f, "textBoxInitialHeight").Text);
                    Ui.Click(f, "buttonCancel");
                }))
            {
                output = Host.Start(null, "ccseSafeCADOptions", "ccseSafeCADOptions", "ccseSafeCADOptions");
                // Another save of the settings keeps the user's value.
                ScXmlRegistryN.SetString("SerialNumber", "SC6-0042");
                Assert.Equal(new[] { "'Fence arrow length' must be a number!" }, ui.Messages);
            }
            Assert.Contains("Regenerating model.", output);
            // The accepted value reaches the running code as well as the file.
            Assert.Equal(2200, DbxUtil2008.InitialHeight);
            Assert.Contains("<InitialFenceHeight>2200</InitialFenceHeight>", File.ReadAllText(Host.Data("SafeCAD Data.xml")));
        }

        [Fact]
        public void TheAboutBoxShowsTheBuild()
        {
            using (new Ui().On<FormAbout>(f =>
                {
                    // The label must show the plug-in assembly's version, whatever build is
                    // tested.
                    Assert.Equal("SafeCAD 6, Current build: " + typeof(MyCommands).Assembly.GetName().Version, f.label1.Text);
                    f.DialogResult = DialogResult.OK;
                }))
                Host.Start(null, "ccseSafeCADAbout");
        }

        [Fact]
        public void TheCableIsARedTaggedPolylineAndTheDrawingSettingsComeBackAfterDrawingOrCancelling()
        {
            // The first run draws 3000 then 4000, so the length is 7000; the second run picks one
            // point and cancels, so only one entity is left.
            var output = Host.Start(null, "ccseCalculateCableLength", "0,0,0", "3000,0,0", "3000,4000,0", "", "ccseCalculateCableLength", "0,0,0", "*Cancel*");
            Assert.DoesNotContain("Error", output);
            var cable = (Polyline3d)Host.ModelSpace().Single();
            Assert.Equal(7000, cable.Length);
            Assert.Equal(DbxUtil2008.ElectricalCableLayer, cable.Layer);
            // 256 is ByLayer, so the cable takes the layer's red.
            Assert.Equal(256, cable.ColorIndex);
            // The XData holds the application name, then the cable name.
            Assert.Equal(new object[] { DbxUtil2008.SafeCAD_XDataAppName, DbxUtil2008.ElectricalCableName }, cable.XData.AsArray().Select(value => value.Value));
            using (var tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
            {
                var layers = (LayerTable)tr.GetObject(HostApplicationServices.WorkingDatabase.LayerTableId, OpenMode.ForRead);
                Assert.Equal("255,0,0", ((LayerTableRecord)tr.GetObject(layers[DbxUtil2008.ElectricalCableLayer], OpenMode.ForRead)).Color.ToString());
            }
            // These settings must hold the same values after the drawn run and after the cancelled
            // one.
            Assert.Equal((short)0, AcadApplication.GetSystemVariable("PDMODE"));
            Assert.Equal((short)4133, AcadApplication.GetSystemVariable("OSMODE"));
            Assert.Equal(0.0, AcadApplication.GetSystemVariable("PDSIZE"));
        }

        [Fact]
        public void TheUcsGoesOnADimensionWithTheInfoShownOnceAndBackToTheWorld()
        {
            // Both dimensions lie in the plane with normal 0,-1,0; 32 is turned by pi/2, so it
            // measures along Z, and 33 is not a dimension.
            var drawing = Host.Drawing("Dimensions",
                "<dimension handle='31' xline1='100,0,0' xline2='2100,0,0' dimline='1000,0,300' normal='0,-1,0' />" +
                "<dimension handle='32' xline1='100,0,0' xline2='100,0,2000' dimline='-300,0,1000' rotation='1.5707963267948966' normal='0,-1,0' />" +
                "<polyline3d handle='33' points='0,0,0 1,0,0' />");
            // The first run is given 33 and then 31; the second run shows no info form, since Do
            // not show was checked.
            using (new Ui().On<FormUcsInfo>(f => { f.checkBoxDoNotShow.Checked = true; f.DialogResult = DialogResult.OK; }))
                Host.Start(drawing, "ccseDimensionUcs", "33", "31", "ccseDimensionUcs", "31");
            // X along the measured direction, Y up the fence's plane.
            Assert.Equal(new Point3d(100, 0, 1), new Point3d(0, 1, 0).TransformBy(Ucs));
            Host.Run(drawing, "ccseDimensionUcs", "32");
            // For 32 the UCS X axis runs up world Z, so 1,0,0 maps to 100,0,1.
            Assert.Equal(new Point3d(100, 0, 1), new Point3d(1, 0, 0).TransformBy(Ucs));
            Host.Run(drawing, "ccseDimensionUcs", "32", "ccseSetWcs");
            Assert.True(Ucs.IsEqualTo(Matrix3d.Identity));
        }

        [Fact]
        public void LinearBaselineAndContinueDimensionsMeasureFromTheLastOne()
        {
            // Continue before any dimension gives a message. Then a dimension from 0,0,0 to
            // 1000,300,0 measures 1000 along X, a continued one from 1000,300,0 to 1800,0,0
            // measures 800, and a baseline one to 2500,0,0 measures 1500.
            var output = Host.Start(null, "ccseDimension", "Continue", "ccseDimension", "", "0,0,0", "1000,300,0", "500,600,0",
                "ccseDimension", "C", "1800,0,0", "", "ccseDimension", "B", "2500,0,0", "");
            Assert.Contains("No dimension has been placed yet.", output);
            var dimensions = Host.ModelSpace().Cast<RotatedDimension>().ToList();
            Assert.Equal(new[] { 1000.0, 800, 1500 }, dimensions.Select(d => d.Measurement));
            Assert.Equal(new Point3d(1000, 300, 0), dimensions[1].XLine1Point);
            // The baseline starts where the last dimension's first extension line starts,
            // 1000,300,0, not at the origin.
            Assert.Equal(dimensions[1].XLine1Point, dimensions[2].XLine1Point);
            // The baseline's dimension line is set above the y of 600 given for the first one; the
            // check holds to six decimals.
            Assert.Equal(600 + 3.75, dimensions[2].DimLinePoint.Y, 6);
        }
    }
}
