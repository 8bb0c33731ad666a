/*
 * Drives the ManagedDialogN entry points through scripted forms. Each test queues handlers on a Ui
 * for the forms and message boxes it expects, calls the dialog method, and then checks two things:
 * the values handed back by ref and the messages the Ui collected. A handler fills controls found
 * by name and clicks a button. An Answer placed between two handlers of the same form answers the
 * message box that the first click raises, so the second handler can correct the input. The
 * constructor starts the host on a freshly copied data folder, so sets and templates saved by one
 * test do not reach the next.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Melsatia.SafeCAD6.UI;
using Melsatia.SafeCAD6.UI.UserControls;
using Melsatia.Utilities;
using Xunit;
using AE = Melsatia.Utilities.DW_AdditionalEquipmentW.AdditionalEquipment;
using Result = Melsatia.Utilities.ManagedDialogN.DialogResult;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// The dialogs the drawing engine opens through ManagedDialogN, driven as a user would.
    /// </summary>
    public class DialogTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test starts the host on a new drawing
        /// with no console input, after FreshData has replaced the data folder the dialogs save
        /// into.
        /// </summary>
        public DialogTests()
        {
            Host.Start(null);
        }

        /// <summary>
        /// Finds the distance box of one fence row. Rows are numbered from 1 in the control names,
        /// and row 1 is the lowest, as the 666.67 and 733.33 asserts show.
        /// </summary>
        private static TextBox RowDistance(Form form, int row)
        {
            return Ui.Get<TextBox>(Ui.Get<UcRowMaterial>(form, "ucRowMaterial" + row), "textBoxDistance");
        }

        /// <summary>
        /// Types a word into the box and moves on: the box keeps the focus, and then takes the
        /// text.
        /// </summary>
        private static void KeepsTheFocusOn(Form form, Control box, string text)
        {
            // Focus only moves within the active form, so the form is activated first; otherwise
            // the Focused assert below would not test the validation.
            form.Activate();
            box.Focus();
            // A text that is not a number, so leaving the box is refused and the assert can check
            // that the focus stays.
            box.Text = "abc";
            Ui.Get<ComboBox>(form, "comboBoxNumRows").Focus();
            Assert.True(box.Focused);
            // A valid value goes in only after the check, so the form holds a number when the
            // caller clicks OK.
            box.Text = text;
        }

        [Fact]
        public void TheTypeChoiceHandsBackTheCheckedTypeOnOkOnly()
        {
            // A value that is not a type name, so the assert after OK proves the dialog wrote the
            // checked type into it.
            string dwType = "old";
            using (new Ui().On<FormSelectDoorWindowType>(f => { Ui.Get<RadioButton>(f, "radioButtonSlidingHatch").Checked = true; Ui.Click(f, "buttonOK"); }))
                Assert.True(ManagedDialogN.DlgSelectDWType(ref dwType));
            Assert.Equal(DoorWindowCollectionW.SlidingHatch, dwType);
            // Cancel returns false and leaves dwType at the type chosen before.
            using (new Ui().On<FormSelectDoorWindowType>(f => Ui.Click(f, "buttonCancel")))
                Assert.False(ManagedDialogN.DlgSelectDWType(ref dwType));
            Assert.Equal(DoorWindowCollectionW.SlidingHatch, dwType);

            // A new item: the type, then its parameters.
            using (new Ui().On<FormSelectDoorWindowType>(f => { Ui.Get<RadioButton>(f, "radioButtonHatch").Checked = true; Ui.Click(f, "buttonOK"); })
                           .On<FormDoorWindowParameters>(f =>
                           {
                               // The parameterless overload asks for the type first, and the
                               // parameters form carries the chosen type as its title.
                               Assert.Equal(DoorWindowCollectionW.Hatch, f.Text);
                               // With a gas spring, a rotation that is not a number keeps the focus.
                               Ui.Get<ComboBox>(f, "comboBoxGasSpringType").SelectedItem = "JSM D22";
                               KeepsTheFocusOn(f, Ui.Get<TextBox>(f, "textBoxLeftFrameRotation"), "45");
                               Ui.Click(f, "buttonOK");
                           }))
                Assert.True(ManagedDialogN.DlgDoorWindowParameters());
        }

        [Fact]
        public void TheDoorDialogHandsBackItsEditsOnOkAndChecksRowsAndLockPlacement()
        {
            // original keeps the reference passed in, so its single row after OK shows the dialog
            // hands back another object rather than editing this one.
            var door = new DoorWindowParametersW(DoorWindowCollectionW.Door);
            var original = door;
            using (var ui = new Ui().On<FormDoorWindowParameters>(f =>
                {
                    Ui.Get<TextBox>(f, "textBoxLeftFrameRotation").Text = "45";
                    Ui.Get<ComboBox>(f, "comboBoxDoorLock").SelectedItem = "Magne 2A";
                    // With this lock at height 2000 the engine's maximum lock distance is 1740
                    // (see EngineTests), and the placement box starts at the middle, 1740 / 2 =
                    // 870.
                    Assert.Equal("[0-1740.00mm]", Ui.Get<Label>(f, "labelPlacementInHeight2").Text);
                    var placement = Ui.Get<ComboBox>(f, "comboBoxMagneDistance");
                    Assert.Equal("870", placement.Text);
                    // A placement that is not a number keeps the focus.
                    KeepsTheFocusOn(f, placement, "700");
                    // A new row count keeps the last row, spaces the others below it and keeps
                    // the typed placement.
                    Ui.Get<ComboBox>(f, "comboBoxNumRows").SelectedItem = "3";
                    // The last row stays at 2000 and the rows below it are spaced evenly, so row 1
                    // gets 2000 / 3 = 666.67.
                    Assert.Equal("666.67", RowDistance(f, 1).Text);
                    Assert.Equal("700", placement.Text);
                    // 700 lies only 33.33 above row 1, so the OK click raises the distances
                    // warning. Answer closes that message box, and the next handler moves row 2 to
                    // 1300 before confirming.
                    RowDistance(f, 2).Text = "700";
                    Ui.Click(f, "buttonOK");
                }).Answer(DialogResult.OK).On<FormDoorWindowParameters>(f =>
                {
                    RowDistance(f, 2).Text = "1300";
                    Ui.Click(f, "buttonOK");
                }))
            {
                // NewData with a height of 2000. The result is OK only once the second click gets
                // through.
                Assert.Equal(Result.OK, ManagedDialogN.DlgDoorWindowParameters(ref door, ManagedDialogN.DialogAction.NewData, 2000, false));
                Assert.Equal(new[] { "Check the the middle line distances from the ground." }, ui.Messages);
            }
            Assert.Equal(45, door.LeftFrameRot);
            // Row 1 keeps its computed value, row 2 the corrected one and row 3 the height.
            Assert.Equal(new[] { 666.67, 1300, 2000 }, EngineTests.Distances(door.FenceRows));
            Assert.True(door.AdditionalEquipment.itemExists(AE.MagneD2A));
            // The typed placement of 700, not the 870 middle, is what the door keeps.
            Assert.Equal(700, door.DistanceInHeight);
            Assert.Equal(1, original.FenceRows.Length);

            var edited = door;
            // Cancel after changing the row count must leave both the reference and its three rows
            // untouched.
            using (new Ui().On<FormDoorWindowParameters>(f => { Ui.Get<ComboBox>(f, "comboBoxNumRows").SelectedItem = "1"; Ui.Click(f, "buttonCancel"); }))
                Assert.Equal(Result.Cancel, ManagedDialogN.DlgDoorWindowParameters(ref door, ManagedDialogN.DialogAction.EditData, 2000, false));
            Assert.Same(edited, door);
            Assert.Equal(3, door.FenceRows.Length);
        }

        [Fact]
        public void EquipmentSetsAreSavedAndAppliedAsCodes()
        {
            // A set is a row of TblDwTemplateOptions for the door type, holding its equipment as a
            // comma-separated code string and a UserDefault flag.
            var door = new DoorWindowParametersW(DoorWindowCollectionW.Door);
            using (new Ui().On<FormDoorWindowParameters>(f =>
                {
                    // Opening the sets applies the user's default set; the new set takes what is shown.
                    Ui.Click(f, "buttonAES");
                    // The shown boxes are changed before buttonCreateNew, so the new set, item 1,
                    // stores this changed selection.
                    Ui.Get<CheckBox>(f, "checkBoxJsmD11b").Checked = true;
                    Ui.Get<CheckBox>(f, "checkBoxJsmd12").Checked = false;
                    Ui.Click(f, "buttonCreateNew");
                    // Choosing a set shows its equipment.
                    var list = Ui.Get<ListView>(f, "listViewAES");
                    // Moving the selection away and back to item 0 reloads the first set into the
                    // check boxes, which the two asserts then read.
                    list.Items[0].Selected = false;
                    list.Items[1].Selected = true;
                    list.Items[1].Selected = false;
                    list.Items[0].Selected = true;
                    Assert.False(Ui.Get<CheckBox>(f, "checkBoxJsmD11b").Checked);
                    Assert.True(Ui.Get<CheckBox>(f, "checkBoxJsmd12").Checked);
                    list.Items[0].Selected = false;
                    list.Items[1].Selected = true;
                    // Checking item 1 makes it the user default, and buttonSelectSet applies it to
                    // the door before OK.
                    list.Items[1].Checked = true;
                    Ui.Click(f, "buttonSelectSet");
                    Ui.Click(f, "buttonOK");
                }))
                ManagedDialogN.DlgDoorWindowParameters(ref door, ManagedDialogN.DialogAction.NewData, 2000, false);
            Assert.True(door.AdditionalEquipment.itemExists(AE.JSM_D11B));
            Assert.False(door.AdditionalEquipment.itemExists(AE.JSM_D12));

            var sets = GlobalVariables.TblDwTemplateOptions.GetRows(DoorWindowCollectionW.Door);
            // Sets are compared by their stored code strings in table order: the first set, then
            // the new one.
            Assert.Equal(new[] { "1,9", "28,9" }, sets.Select(row => (string)row["AdditionalEquipment"]));
            Assert.Equal(new[] { false, true }, sets.Select(row => (bool)row["UserDefault"]));

            // A new item starts from the user's default set.
            var next = new DoorWindowParametersW(DoorWindowCollectionW.Door);
            // Nothing is changed in the form, so JSM_D11B can only come from the default set saved
            // above.
            using (new Ui().On<FormDoorWindowParameters>(f => Ui.Click(f, "buttonOK")))
                ManagedDialogN.DlgDoorWindowParameters(ref next, ManagedDialogN.DialogAction.Add, 2000, false);
            Assert.True(next.AdditionalEquipment.itemExists(AE.JSM_D11B));
        }

        [Fact]
        public void TheFenceDialogChecksTheGapAndRowsAndHandsBackACopy()
        {
            // These parameters hold two rows (see the check on original below) and end at 2000,
            // the case the numbers below rest on.
            var fence = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false);
            var original = fence;
            var keep = true;
            using (var ui = new Ui().On<FormFenceParameters>(f =>
                {
                    // Three rows at height 2000 allow a gap of at most 1824, so 1900 is refused
                    // with the gap message.
                    Ui.Get<ComboBox>(f, "comboBoxNumRows").SelectedItem = "3";
                    Ui.Get<TextBox>(f, "textBoxGap").Text = "1900";
                    Ui.Click(f, "buttonOK");
                }).Answer(DialogResult.OK).On<FormFenceParameters>(f =>
                {
                    // With a gap of 100, the rows share the remaining 1900: row 1 is at 100 + 1900
                    // / 3 = 733.33. Row 2 at 760 is only 26.67 above it and raises the distances
                    // warning.
                    Ui.Get<TextBox>(f, "textBoxGap").Text = "100";
                    RowDistance(f, 2).Text = "760";
                    Ui.Click(f, "buttonOK");
                }).Answer(DialogResult.OK).On<FormFenceParameters>(f =>
                {
                    RowDistance(f, 2).Text = "1300";
                    Ui.Click(f, "buttonOK");
                }))
            {
                // Create with keep passed in as true; the dialog sets it to false, as asserted
                // below.
                Assert.Equal(Result.OK, ManagedDialogN.DlgFenceParameters(ref fence, ManagedDialogN.DialogAction.Create, ref keep, false, true, true));
                Assert.Equal(new[] { "'Gap' value is too big!", "Check the the middle line distances from the ground." }, ui.Messages);
            }
            Assert.Equal(new[] { 733.33, 1300, 2000 }, EngineTests.Distances(fence.FenceRows));
            Assert.False(keep);
            // The caller's object still has its two rows, so OK hands back a copy.
            Assert.Equal(2, original.FenceRows.Length);

            var edited = fence;
            // Cancel hands back the very reference it got, even though the gap box was changed.
            using (new Ui().On<FormFenceParameters>(f => { Ui.Get<TextBox>(f, "textBoxGap").Text = "50"; Ui.Click(f, "buttonCancel"); }))
                Assert.Equal(Result.Cancel, ManagedDialogN.DlgFenceParameters(ref fence, ManagedDialogN.DialogAction.Modify, ref keep, false, true, true));
            Assert.Same(edited, fence);

            // A double profile keeps its L4 end cap, and a comma culture reads back the fraction
            // the dialog shows.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under de-DE the form shows 100,5, and reading that back must give 100.5 again. The
            // finally restores the culture for the tests that follow.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            fence.VerticalProfileType = FenceParametersW.VerticalProfileTypeW.DoubleProfile;
            fence.EndCapType = FenceParametersW.EndCapTypeW.JsmL4A;
            fence.Gap = 100.5;
            try
            {
                // Only OK is clicked, so the end cap and the gap must survive the round trip
                // through the form's controls.
                using (new Ui().On<FormFenceParameters>(f => Ui.Click(f, "buttonOK")))
                    ManagedDialogN.DlgFenceParameters(ref fence, ManagedDialogN.DialogAction.Modify, ref keep, false, true, true);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(FenceParametersW.EndCapTypeW.JsmL4A, fence.EndCapType);
            Assert.Equal(100.5, fence.Gap);
        }

        [Fact]
        public void FenceTemplatesAreCreatedUpdatedMadeDefaultAndDeletedInTheDefaultsWindow()
        {
            // keep is false here, unlike the fence test above. The dialog is opened only to reach
            // the defaults window through _buttonDefaults.
            var fence = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false);
            var keep = false;
            DataRow created = null;
            using (new Ui().On<FormFenceParameters>(f => Ui.Click(f, "_buttonDefaults")).On<FormFenceParametersDefaults>(d =>
                {
                    // Opening the window loads its first template; a new one takes what is shown.
                    var list = Ui.Get<ListView>(d, "listViewDefaults");
                    // The template values are read from the owning parameters form, so the gap is
                    // typed there before a template is created.
                    Ui.Get<TextBox>(d.Owner, "textBoxGap").Text = "150";
                    Ui.Click(d, "buttonCreateNew");
                    // The new template appears as item 1, with its DataRow kept in the Tag, and it
                    // stores the typed gap of 150.
                    created = (DataRow)list.Items[1].Tag;
                    Assert.Equal(150.0, created["Gap"]);
                    list.Items[1].Selected = true;
                    // Update writes the shown gap, now 120, into the selected item 1.
                    Ui.Get<TextBox>(d.Owner, "textBoxGap").Text = "120";
                    Ui.Click(d, "buttonUpdate");
                    // Checking the item makes it the user default at once, as the
                    // GetUserDefaultParameters read shows.
                    list.Items[1].Checked = true;
                    Assert.Equal(120.0, GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false).Gap);
                    // Delete removes that default template. buttonSelect then leaves the window,
                    // and the next handler confirms the parameters form.
                    Ui.Click(d, "buttonDelete");
                    Ui.Click(d, "buttonSelect");
                }).On<FormFenceParameters>(f => Ui.Click(f, "buttonOK")))
                ManagedDialogN.DlgFenceParameters(ref fence, ManagedDialogN.DialogAction.Create, ref keep, false, true, true);

            // Deleting the user default handed it back to the built-in standard template.
            var templates = GlobalVariables.DsGlobalVariables.Tables[GlobalVariables.TblFenceDefaults.Name].Select("", "TemplateNo");
            Assert.Equal(2, templates.Length);
            Assert.True((bool)templates[0]["UserDefault"]);
            Assert.Equal(100, GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false).Gap);
        }

        [Fact]
        public void TheAnnotationIsBuiltFromArticleDimensionAndDescriptionAndMustNotBeEmpty()
        {
            // Without a description, the lines shown come back apart.
            var data = new DlgBlockAnnotationDataW { ArticleNo = "40-039-10", ArticleLength = 2020, ArticleHeight = 864 };
            using (new Ui().On<FormAnnotation>(f => Ui.Click(f, "buttonOK")))
                Assert.Equal(Result.OK, ManagedDialogN.DlgBlockAnnotation(ref data));
            Assert.Equal("40-039-10\r\nLxH=2020x864\r\n", data.Annotation);

            data.ArticleDescription = "Polycarbonate panel";
            using (var ui = new Ui().On<FormAnnotation>(f =>
                {
                    // A lone space counts as empty: OK is refused with the message, and the next
                    // handler retries.
                    Ui.Get<TextBox>(f, "textBoxAnnotation").Text = " ";
                    Ui.Click(f, "buttonOK");
                }).Answer(DialogResult.OK).On<FormAnnotation>(f =>
                {
                    Ui.Get<TextBox>(f, "textBoxAnnotation").Text = "";
                    // After the box is emptied and the description box is checked, the annotation
                    // handed back is the description line alone.
                    Ui.Get<CheckBox>(f, "checkBoxArticleDescription").Checked = true;
                    // A prefix typed over the old one, letter by letter, leaves the other lines alone.
                    foreach (var typed in new[] { "c", "ca", "ca." })
                        Ui.Get<TextBox>(f, "textBoxDimensionPrefix").Text = typed;
                    // Selected as an int, matching the type of the box's items; NumberOfLines
                    // comes back as 2.
                    Ui.Get<ComboBox>(f, "comboBoxNumberOfLines").SelectedItem = 2;
                    Ui.Click(f, "buttonOK");
                }))
            {
                Assert.Equal(Result.OK, ManagedDialogN.DlgBlockAnnotation(ref data));
                Assert.Equal(new[] { "Annotation string can't be empty." }, ui.Messages);
            }
            Assert.Equal("Polycarbonate panel\r\n", data.Annotation);
            Assert.Equal(2, data.NumberOfLines);
            Assert.Equal("ca.", data.DimensionPrefix);
            Assert.False(data.IsFirstTime);
        }

        [Fact]
        public void TheExpirationWarningTellsTheDaysLeftAndAsksToGoOn()
        {
            // Answer queues Yes for the message box, which makes the call return true; the shown
            // text holds the day count.
            using (var ui = new Ui().Answer(DialogResult.Yes))
            {
                Assert.True(ManagedDialogN.DlgExpirationWarning(14));
                Assert.Contains("14 day", ui.Messages[0]);
            }
            // A No answer makes the call return false, here with one day left.
            using (new Ui().Answer(DialogResult.No))
                Assert.False(ManagedDialogN.DlgExpirationWarning(1));
        }
    }
}
