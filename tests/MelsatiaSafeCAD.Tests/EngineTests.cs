/*
 * Checks the library's parameter objects directly, without forms. It covers fence defaults, row
 * spacing and the gap limit, cloning and resizing of the row array, the equipment each door or
 * window type allows, and the door lock distances. The constructor sets the global values before
 * each test, and those values feed the defaults asserted here. Distances is shared with
 * DialogTests to compare row heights as arrays. The assembly attribute stops xUnit from running
 * test classes in parallel, because the classes share static state.
 */
using System.Linq;
using Melsatia.Utilities;
using Xunit;
using AE = Melsatia.Utilities.DW_AdditionalEquipmentW.AdditionalEquipment;

// The engine, the AutoCAD stand-in and the settings are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// The rules of the library's engine that the dialogs and commands rest on.
    /// </summary>
    public class EngineTests
    {
        public EngineTests()
        {
            // The height of 2000 and the vertical distance of 1056 that the defaults below return
            // come from this call. It runs before each test because the values are static.
            DbxUtil2008.SetGlobalVariables(2000, 400, 1056, 10, 300, 50, 100, "", "", "", "", "", 0);
        }

        /// <summary>
        /// Reads DistanceFromGround of each row from index 0 up, giving the heights in row order.
        /// </summary>
        internal static double[] Distances(FenceRowParametersArrayW rows)
        {
            return Enumerable.Range(0, rows.Length).Select(i => rows.Item(i).DistanceFromGround).ToArray();
        }

        [Fact]
        public void FenceDefaultsComeFromTheGlobalValuesAndRowsRiseMoreThan44UpToTheGapLimit()
        {
            var standard = new FenceParametersW();
            standard.SetDefaults(false);
            Assert.False(standard.IsEconomy);
            Assert.Equal(2000, standard.Height);
            // The standard fence gets two rows, 1050 and 2000, the last one at the full height.
            Assert.Equal(new[] { 1050.0, 2000.0 }, Distances(standard.FenceRows));
            Assert.Equal(WallMaterialCollectionW.WeldedSteelMesh, standard.FenceRows.Item(0).Material);

            var express = new FenceParametersW();
            // SetDefaults(true) gives the economy variant: one row at the top, floor brackets on
            // both sides and its own mesh material.
            express.SetDefaults(true);
            Assert.True(express.IsEconomy);
            Assert.Equal(1056, express.VerticalDistance);
            Assert.Equal(FenceParametersW.FloorBracketsPositionW.BothSides, express.FloorBracketsPosition);
            Assert.Equal(new[] { 2000.0 }, Distances(express.FenceRows));
            Assert.Equal(WallMaterialCollectionW.EconomyFenceWeldedSteelMesh, express.FenceRows.Item(0).Material);

            // The largest gap the dialog accepts for 3 rows at 2000 is 2000 - (44 + 3 * 44).
            standard.FenceRows.Length = 3;
            // Exactly the limit: 44 + 3 * 44 = 176, and 2000 - 176 = 1824.
            standard.Gap = 1824;
            // InitFenceRows respaces the three rows for the gap. The asserts need the top row at
            // the height, each row more than 44 above the one below, and the first row more than
            // 44 above the gap.
            standard.InitFenceRows();
            var rows = Distances(standard.FenceRows);
            Assert.Equal(2000, rows[2]);
            Assert.All(Enumerable.Range(1, 2), i => Assert.True(rows[i - 1] + 44 < rows[i]));
            Assert.True(1824 + 44 < rows[0]);
        }

        [Fact]
        public void CloneCopiesTheRowsAndLengthKeepsTheRowsThatStay()
        {
            var original = new FenceParametersW();
            original.SetDefaults(false);
            // Clone copies the row array too, so the changes below to the copy's height, row
            // material and row count leave the original untouched.
            var copy = original.Clone();
            copy.Height = 2500;
            copy.FenceRows.Item(0).Material = WallMaterialCollectionW.Polycarbonate;
            copy.FenceRows.Length = 1;
            Assert.Equal(2000, original.Height);
            Assert.Equal(2, original.FenceRows.Length);
            Assert.Equal(WallMaterialCollectionW.WeldedSteelMesh, original.FenceRows.Item(0).Material);

            original.FenceRows.Item(1).Material = WallMaterialCollectionW.SteelPanel;
            // Growing the array gives the new row a distance of 0 and the material of the row that
            // was last before, here SteelPanel.
            original.FenceRows.Length = 3;
            Assert.Equal(new[] { 1050.0, 2000.0, 0.0 }, Distances(original.FenceRows));
            Assert.Equal(WallMaterialCollectionW.SteelPanel, original.FenceRows.Item(2).Material);
            // Shrinking to 0 drops all rows, so growing again yields a row with an empty material,
            // and an index past the length throws.
            original.FenceRows.Length = 0;
            original.FenceRows.Length = 1;
            Assert.Equal("", original.FenceRows.Item(0).Material);
            Assert.Throws<System.IndexOutOfRangeException>(() => original.FenceRows.Item(1));
        }

        [Fact]
        public void EachDoorWindowTypeHasItsHingesApplicableAndDefaultEquipment()
        {
            // A door starts with two hinges, no lock placement (-1), and the plain end cap already
            // set.
            var door = new DoorWindowParametersW(DoorWindowCollectionW.Door);
            Assert.Equal(AE.JSMD1A, door.AdditionalEquipment.Hinges);
            Assert.Equal(2, door.NumOfHinges);
            Assert.Equal(-1, door.DistanceInHeight);
            Assert.True(door.AdditionalEquipment.isApplicable(AE.KnoxD1A));
            Assert.False(door.AdditionalEquipment.isApplicable(AE.KnoxD1F));
            Assert.False(door.AdditionalEquipment.isApplicable(AE.GasSpringD22));
            // The plain end cap applies to an upright door, the coloured one to a lying hatch.
            Assert.True(door.AdditionalEquipment.itemExists(AE.JSML1A));
            Assert.False(door.AdditionalEquipment.isApplicable(AE.JSML1A_yellow));

            // A sliding door has no hinges and allows equipment the door does not, such as
            // KnoxD1F.
            var sliding = new DoorWindowParametersW(DoorWindowCollectionW.SlidingDoorJsma56);
            Assert.Equal(0, sliding.NumOfHinges);
            Assert.True(sliding.AdditionalEquipment.isApplicable(AE.KnoxD1F));
            Assert.True(sliding.AdditionalEquipment.isApplicable(AE.JSM_D23));

            // The hatch's default equipment is read by index from its collection entry, in stored
            // order.
            var hatch = DoorWindowCollectionW.GetDoorWindow(DoorWindowCollectionW.Hatch);
            Assert.True(new DoorWindowParametersW(DoorWindowCollectionW.Hatch).IsHorizontal);
            Assert.Equal(new[] { (int)AE.JSM_D12, (int)AE.JSML1A_yellow },
                Enumerable.Range(0, hatch.DefaultEquipmentLength).Select(hatch.GetDefaultEquipmentItem));
            // A name that is not in the collection throws ArgumentException.
            Assert.Throws<System.ArgumentException>(() => DoorWindowCollectionW.GetDoorWindow("Garage"));
        }

        [Fact]
        public void DoorRowsKeepTheLastDistanceAndLockDistancesFollowTheLock()
        {
            var door = new DoorWindowParametersW(DoorWindowCollectionW.Door);
            Assert.Equal(new[] { 2000.0 }, Distances(door.FenceRows));
            door.FenceRows.Length = 3;
            // The last row is set to 1950 and the others are spaced evenly below it: 1950 / 3 =
            // 650, giving 650, 1300 and 1950.
            door.InitDwRows(2000, 1950);
            Assert.Equal(new[] { 650.0, 1300.0, 1950.0 }, Distances(door.FenceRows));

            var equipment = door.AdditionalEquipment;
            // With no lock the maximum is the full height. This lock lowers it to 1740 and puts
            // the middle at 870, half of that.
            Assert.Equal(2000, equipment.GetDoorLockMaxDistance(2000));
            equipment.setItem(AE.MagneD2A, true);
            Assert.Equal(1740, equipment.GetDoorLockMaxDistance(2000));
            Assert.Equal(870, equipment.GetDoorLockMiddleDistance(2000));
            equipment.setItem(AE.MagneD2A, false);
            equipment.setItem(AE.KnoxD1A, true);
            // Another lock gives its own maximum, 1850; at a height of 100 the maximum comes out
            // as 0.
            Assert.Equal(1850, door.AdditionalEquipment.GetDoorLockMaxDistance(2000));
            Assert.Equal(0, equipment.GetDoorLockMaxDistance(100));
        }
    }
}
