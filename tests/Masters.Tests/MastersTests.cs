/*
 * Drives the welding, segment-heating and additive masters and two standalone row controls through
 * the Ui helper as a user would, then checks the condition lines, callbacks and saved config they
 * produce. Each test sets groups, lists and callbacks on a master before Ui.Show puts it in a
 * form. It then fills the editors and clicks buttons, and reads results from captured callback
 * arguments, grid rows or returned line arrays. Lines generated by one master are fed to a fresh
 * master to check they come back unchanged. Two tests switch the thread culture to ru-RU, whose
 * decimal separator is a comma, and restore it in a finally block.
 */
using System.Windows.Forms;
using Masters.Additive.Args;
using System.Threading.Tasks;
using MasterInterface;
using Masters.Additive;
using Masters.Common;
using Masters.SegmentHeating;
using Masters.Welding;
using Xunit;

/// <summary>
/// xUnit never runs tests of one collection in parallel, so these tests, which open real forms and
/// pump messages, take turns with any other test marked Windows.
/// </summary>
[Collection("Windows")]
public class MastersTests
{
    /// <summary>
    /// A new dictionary is built on each call, so the generating master and the restoring master
    /// get separate copies: three node groups, one 2D group and one 3D group, keyed by group id.
    /// </summary>
    private static Dictionary<GroupType, Dictionary<int, string>> WeldingGroups() => new()
    {
        { GroupType.Node, new() { { 1, "Опора" }, { 2, "Шов" }, { 3, "Опорная" } } },
        { GroupType.Element2D, new() { { 4, "Поверхность" } } },
        { GroupType.Element3D, new() { { 5, "Деталь" } } },
    };

    /// <summary>
    /// One line per control, in the order the test expects generation to give them. Each line holds
    /// a kind, " : ", the values, the axis, the group name, then start and stop times. In the
    /// heating line, 1500 is the typed arc energy, Width=5 is the weld pool, Шов|Опорная are the
    /// trajectory and reference groups, 10 is the velocity, and the six zeros are the shift and
    /// rotation boxes.
    /// </summary>
    private static readonly string[] Expected =
    {
        "Материал : 1 * * None Деталь 0 10 Ст3",
        "Среда : 20 FHEX,TEMPM=20,HEX=0.000025 * None Поверхность 0 10",
        "Нагрев : 1500 SPH,X=VAR,Y=VAR,Z=VAR,Width=5 MRF(Шов|Опорная,10,0|0|0|0|0|0) None Деталь 1 10",
        "Закрепление : 0 * * X Опора 0 10 Жесткое",
        "Нагрузка : 100 * * Z Опора 0 10 Сила",
    };

    [Fact]
    public void WeldingConditionsAreGeneratedAndRestored()
    {
        // Groups, materials, functions and the motion-time callback are set before the form is
        // shown, so the combo boxes already hold their items when the controls are filled.
        var master = new WeldingMaster();
        master.InitialGroupFilling(WeldingGroups());
        master.SetMaterials(new[] { "Ст3", "АМг6" });
        master.SetFunctions(new[] { "Теплопроводность" });
        // The motion-time callback returns 10 for any line, and no stop time is typed for the
        // heating row.
        master.SetMotionTimeCalculation(line => 10);
        // This stays null unless GenerateConditionsEvent fires, so a missing event makes the later
        // Assert.Equal fail on null.
        string[] generated = null;
        master.GenerateConditionsEvent += lines => generated = lines;
        // Disposing the form at the end of the using block closes it, so the assertions that
        // follow only use the lines captured from the event.
        using (Ui.Show(master))
        {
            // Ui.Find searches child controls recursively by name and throws if none matches, so a
            // renamed designer control fails here rather than later.
            var materials = Ui.Find<MaterialsControl>(master, "materialsControl1");
            // The element combo lists each group as its type and name joined by a comma.
            Ui.Choose(materials, "cmbEl", "Element3D,Деталь");
            Ui.Choose(materials, "cmbMat", "Ст3");
            Ui.Type(materials, "txbStartTime", "0");
            Ui.Type(materials, "txbStopTime", "10");
            Ui.Click(materials, "btnAddNewRow");

            var media = Ui.Find<Control>(master, "weldingMediaControl1");
            Ui.Choose(media, "cmbGroup", "Поверхность");
            Ui.Choose(media, "cmbKind", "FHEX");
            Ui.Type(media, "txbTemperature", "20");
            // The coefficient box is a combo but Ui.Type sets its Text, so a value that is not
            // among its items can still be given; it appears as HEX=0.000025 in the expected line.
            Ui.Type(media, "cmbCoefficient", "0.000025");
            Ui.Type(media, "txbStartTime", "0");
            Ui.Type(media, "txbStopTime", "10");
            Ui.Click(media, "btnAdd");

            var heat = Ui.Find<Control>(master, "weldingHeatingControl1");
            // Each laser diameter box stands beside the label that names it.
            var laser = Ui.Find<TableLayoutPanel>(heat, "tlpLW");
            // For each diameter box, GetRow finds the box's row in the panel, and the control in
            // column 0 of that row must have text starting with the label.
            foreach (var (box, label) in new[] { ("txbLWBeamUpperDiam", "Верхний"), ("txbLWBeamBottomDiam", "Нижний") })
                Assert.StartsWith(label, laser.GetControlFromPosition(0, laser.GetRow(Ui.Find<Control>(heat, box))).Text);
            // The radio button is set directly rather than clicked; the arc energy and weld pool
            // typed next are the values that appear in the expected heating line.
            Ui.Find<RadioButton>(heat, "rdbARC").Checked = true;
            Ui.Type(heat, "txbARCWeldPool", "5");
            Ui.Type(heat, "txbARCEnergy", "1500");
            Ui.Choose(heat, "cmbTraj", "Шов");
            Ui.Choose(heat, "cmbRef", "Опорная");
            Ui.Type(heat, "txbVelosity", "10");
            // These six zeros become the six values after the velocity in MRF(...,10,0|0|0|0|0|0).
            foreach (var box in new[] { "txbShiftX", "txbShiftY", "txbShiftZ", "txbRotX", "txbRotY", "txbRotZ" })
                Ui.Type(heat, box, "0");
            Ui.Type(heat, "txbStartTime", "1");
            Ui.Choose(heat, "cmbWeldZone", "Деталь");
            Ui.Click(heat, "addRowButton");

            var clamp = Ui.Find<ClampControl>(master, "clampControl1");
            // The clamp kind is chosen by its item text "Hard", while the generated line ends in
            // Жесткое.
            Ui.Choose(clamp, "cmbKind", "Hard");
            Ui.Choose(clamp, "cmbNodeGr", "Опора");
            // The checked X box gives the X in the clamp line; a row is made for each checked
            // axis, as the clamp test below shows with two boxes.
            Ui.Find<CheckBox>(clamp, "chbX").Checked = true;
            Ui.Type(clamp, "txbStartTime", "0");
            Ui.Type(clamp, "txbStopTime", "10");
            Ui.Click(clamp, "btnAddNewRow");

            var load = Ui.Find<LoadControl>(master, "loadControl1");
            Ui.Choose(load, "cmbNodeGr", "Опора");
            Ui.Choose(load, "cmbKind", "Сила");
            Ui.Find<CheckBox>(load, "chbZ").Checked = true;
            Ui.Type(load, "txbValue", "100");
            Ui.Type(load, "txbStartTime", "0");
            Ui.Type(load, "txbStopTime", "10");
            Ui.Click(load, "btnAdd");

            // Ui.Click brings the button's tab page forward and pumps messages before and after
            // the click, so the event has run by the time the using block ends.
            Ui.Click(master, "generateButton");
        }

        // The lines must match in content and in order.
        Assert.Equal(Expected, generated);

        var restored = new WeldingMaster();
        restored.InitialGroupFilling(WeldingGroups());
        // The restoring master gets the same groups first, because the lines name groups that must
        // already be known to it.
        restored.SetDataFromConditionsStrings(generated);
        // Lines parsed into a fresh master and prepared again must equal the generated ones
        // exactly.
        Assert.Equal(Expected, restored.GetPreparedConditionStrings());
        // A kind the master does not know is expected to raise KeyNotFoundException, the exception
        // a dictionary indexer throws for a missing key.
        Assert.Throws<KeyNotFoundException>(() => restored.SetDataFromConditionsStrings(new[] { "Неизвестно : 1 2" }));
    }

    [Fact]
    public void SegmentHeatingRowsAreCreatedSubmittedAndDeleted()
    {
        var master = new WSJMaster();
        // The Line and Source groups are present but empty; only trajectories and one heating
        // zone, id 3, are offered.
        master.InitialGroupFilling(new Dictionary<GroupType, Dictionary<int, string>>
        {
            { GroupType.Trajectory, new() { { 1, "Траектория1" }, { 2, "Траектория2" } } },
            { GroupType.Line, new() },
            { GroupType.Source, new() },
            { GroupType.HeatingZone, new() { { 3, "Зона" } } },
        });
        var created = new List<WSJEventArgs>();
        // The callback records each argument object and returns it unchanged, so the row shown is
        // built from exactly what the master passed out.
        master.CreateRow = args => { created.Add(args); return args; };
        var submitted = false;
        int[] deleted = null;
        master.OnMasterSubmit += () => submitted = true;
        master.OnSelectedRowsDeleted += rows => deleted = rows;
        // A Guid formatted with "N" is 32 hex digits with no hyphens, which gives each run its own
        // script file name.
        var script = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".py");
        // The script defines CalcPower(x, y, z) returning 1, so the script box holds a path to a
        // file that exists.
        File.WriteAllText(script, "def CalcPower(x, y, z):\n    return 1\n");
        using (Ui.Show(master))
        {
            // The row buttons can be seen and clicked: each has a size and lies inside the master, clear of the grid.
            var grid = Ui.Find<DataGridView>(master, "dgvPreview");
            foreach (var name in new[] { "addRowButton", "btnRefresh", "btnDeleteSelected", "btnClearAll" })
            {
                var button = Ui.Find<Button>(master, name);
                // The button's client rectangle goes to screen coordinates and then into the
                // master's client coordinates, so the bounds can be compared with the master and
                // the grid in one frame.
                var bounds = master.RectangleToClient(button.RectangleToScreen(button.ClientRectangle));
                // The failure message carries the button name and its bounds, so a failing layout
                // shows which button is misplaced.
                Assert.True(button.Visible && bounds.Width > 0 && bounds.Height > 0 && master.ClientRectangle.Contains(bounds), name + " " + bounds);
                Assert.False(bounds.IntersectsWith(master.RectangleToClient(grid.RectangleToScreen(grid.ClientRectangle))), name + " " + bounds);
            }
            Ui.Choose(master, "cmbTrajectory", "Траектория1");
            // The reference line combo is filled from the trajectory group, as its item list
            // checked below shows.
            Ui.Choose(master, "cmbRefLine", "Траектория2");
            Ui.Choose(master, "cmbHeatingZone", "Зона");
            Ui.Type(master, "txbHeatingScript", script);
            Ui.Type(master, "txbStartTime", "2");
            Ui.Type(master, "txbHeatingTime", "5");
            Ui.Type(master, "txbPower", "1000");
            Ui.Type(master, "txbSourceWidth", "2");
            Ui.Type(master, "txbSourceDepth", "1");
            foreach (var box in new[] { "txbShiftX", "txbShiftY", "txbShiftZ", "txbRotX", "txbRotY", "txbRotZ" })
                Ui.Type(master, box, "0");
            Ui.Click(master, "addRowButton");

            // Single also checks that CreateRow was called exactly once for one click.
            Assert.Equal("Траектория1", created.Single().baseLine);
            Assert.Equal(1000f, created.Single().InputPower);
            var row = Ui.Rows(master, "dgvPreview").Single();
            // The last two cells, 2 and 7, are the start time 2 and start plus heating time 2 + 5.
            Assert.EndsWith("Траектория1|Траектория2 Зона 0;2;1 0;0;0;0;0;0 2 7", row);

            // The timer must be armed before the click, because the confirmation box is modal and
            // PerformClick does not return until it closes; the timer ticks in the box's own
            // message loop and presses its first button.
            Ui.AnswerYes();
            Ui.Click(master, "btnGenerate");
            // The submit event is expected only after the confirmation is answered.
            Assert.True(submitted);

            grid.Rows[0].Selected = true;
            Ui.Click(master, "btnDeleteSelected");
            // The deletion event passes the indexes of the deleted rows, here only row 0.
            Assert.Equal(new[] { 0 }, deleted);
            Assert.Empty(Ui.Rows(master, "dgvPreview"));

            // Groups added later can be renamed twice and deleted.
            master.AddGroup(GroupType.Trajectory, 7, "Новая");
            master.RenameGroup(GroupType.Trajectory, 7, "Другая");
            master.RenameGroup(GroupType.Trajectory, 7, "Третья");
            master.DeleteGroup(GroupType.Trajectory, 7);
            // After a later group is added, renamed twice and deleted, the reference combo must
            // hold only the two original trajectories, in their order.
            Assert.Equal(new[] { "Траектория1", "Траектория2" }, Ui.Find<ComboBox>(master, "cmbRefLine").Items.Cast<string>());

            // The efficiency is read whatever the culture's decimal separator.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // ru-RU writes decimals with a comma, so 0.8 would read as 0,8 under this culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                Ui.Find<NumericUpDown>(master, "nudEfficiency").Value = 0.8m;
                // The script path is typed again before adding the three rows.
                Ui.Type(master, "txbHeatingScript", script);
                // Three rows are added, with powers 1, 2 and 3; the grid was emptied before, so
                // they are its only rows.
                foreach (var power in new[] { "1", "2", "3" })
                {
                    Ui.Type(master, "txbPower", power);
                    Ui.Click(master, "addRowButton");
                }
                // The efficiency set as 0.8m in the numeric box must arrive as 0.8f whatever the
                // culture.
                Assert.Equal(0.8f, created.Last().efficiency);

                // Refresh replaces the row whose header was clicked, even once the selection is gone.
                master.UpdateRow = args => args;
                grid.Rows[0].Selected = true;
                // The protected header-click handler is called through reflection with column -1
                // and row 0, which raises the header click for the first row without a real mouse.
                typeof(DataGridView).GetMethod("OnRowHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(-1, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
                grid.ClearSelection();
                Ui.Type(master, "txbPower", "4");
                Ui.Click(master, "btnRefresh");
                // Before the refresh the rows begin with powers 1, 2, 3; afterwards row 1 is gone
                // and the refreshed row, power 4, comes last.
                Assert.Equal(new[] { "2", "3", "4" }, Ui.Rows(master, "dgvPreview").Select(r => r.Split(' ')[0]));
            }
            finally
            {
                // The culture is restored in finally, so a failed assertion does not leave ru-RU
                // on the thread for later tests.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // A key deletion tells each deleted row on its own; the button deletes the selected rows.
            grid.Rows[2].Selected = true;
            grid.Rows[0].Selected = true;
            // The protected OnUserDeletingRow handler is called through reflection for row 2
            // alone, as a Delete key press would, while rows 0 and 2 are both selected.
            typeof(DataGridView).GetMethod("OnUserDeletingRow", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewRowCancelEventArgs(grid.Rows[2]) });
            // Only the row named by the event is reported, not the whole selection.
            Assert.Equal(new[] { 2 }, deleted);
            Ui.Click(master, "btnDeleteSelected");
            // Rows 0 and 2 held powers 2 and 4, so the one row left is the one with power 3.
            Assert.Equal(new[] { "3" }, Ui.Rows(master, "dgvPreview").Select(r => r.Split(' ')[0]));
        }
    }

    /// <summary>
    /// Builds an additive master whose model file path lies in the given folder, with one material,
    /// stub plate callbacks and every printed message added to the list. The plate and layer boxes
    /// are filled before the master is shown.
    /// </summary>
    private static AdditiveMechanicalShrinkageMaster Additive(string dir, List<string> messages)
    {
        var master = new AdditiveMechanicalShrinkageMaster { ModelFilePath = Path.Combine(dir, "model.bpf2") };
        master.SetMaterials(new[] { "Ст3" });
        // The model is said to fit the plate for any length and width, so plate-fit checks pass
        // whatever sizes are typed.
        master.IsModelWithinPlate = (length, width) => true;
        master.GetModelTouchingPlatePointCount = () => 4;
        master.PrintInfoEvent += (message, color) => messages.Add(message);
        // Layer 0.5 and plate thickness 10 give 10 / 0.5 = 20 whole layers, so these values pass
        // the thickness check.
        Ui.Type(master, "layerThicknessTextBox", "0.5");
        Ui.Type(master, "accuracyTextBox", "0.01");
        Ui.Type(master, "buildPlateLengthTextBox", "200");
        Ui.Type(master, "buildPlateWidthTextBox", "150");
        Ui.Type(master, "buildPlateThicknessTextBox", "10");
        Ui.Type(master, "angleTextBox", "45");
        Ui.Type(master, "sinteringTemperatureTextBox", "1400");
        return master;
    }

    [Fact]
    public void AdditiveBuildIsPreviewedConfiguredAndLaunched()
    {
        // Each run gets a folder of its own, because the generated config file is written next to
        // the model path.
        var dir = Path.Combine(Path.GetTempPath(), "add_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var messages = new List<string>();
        var master = Additive(dir, messages);
        PreviewAdditiveModelEventArgs preview = null;
        master.PreviewEvent += (s, e) => preview = e;
        string launched = null;
        // The stub records the config path it is given and returns a completed task with true, so
        // no mesh is built.
        master.LaunchMeshAndGetResultAsync = path => { launched = path; return Task.FromResult(true); };
        using (Ui.Show(master))
        {
            Ui.Choose(master, "materialsComboBox", "Ст3");
            Ui.Click(master, "previewButton");
            Assert.NotNull(preview);

            Ui.Click(master, "generateButton");
            // The config is expected as tempWorkAdditiveConf.json in the folder of the model path.
            Assert.Equal(Path.Combine(dir, "tempWorkAdditiveConf.json"), launched);
            // Reading the written file back checks the typed plate values and the chosen material.
            var config = AdditiveConfigProvider.DeserializeJsonConfig(launched);
            Assert.Equal(200f, config.PlateLength);
            Assert.Equal(10f, config.PlateThickness);
            Assert.Equal("Ст3", config.Material);
            Assert.Contains("Сетка построена", messages);

            // launched is reset so that a null afterwards shows this click launched nothing.
            launched = null;
            // 10 / 3 is not a whole number, so this layer must be refused with the message checked
            // below.
            Ui.Type(master, "layerThicknessTextBox", "3");
            Ui.Click(master, "generateButton");
            Assert.Null(launched);
            Assert.Contains("Толщина плиты должна быть кратна толщине слоя", messages);
            // 10 / 0.1 gives 100 layers, so the build is launched again.
            Ui.Type(master, "layerThicknessTextBox", "0.1");
            Ui.Click(master, "generateButton");
            Assert.NotNull(launched);
        }
    }

    [Fact]
    public void AdditiveConfigurationSavesAndLoads()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".json");
        var config = new AdditiveConfig { ModelPath = "model.bpf2", ShouldBuild1DSupports = true, Support1DAngle = 45, LayerThickness = 0.5f, EPS = 0.01f, PlateLength = 200, PlateWidth = 150, PlateThickness = 10, Material = "Ст3", SinteringTemperature = 1400 };
        AdditiveConfigProvider.SerializeToJson(config, path);
        var loaded = AdditiveConfigProvider.DeserializeJsonConfig(path);
        // Both sides are boxed object arrays, so the numbers are written as floats: a boxed int 45
        // would not equal a boxed float 45.
        Assert.Equal(new object[] { "model.bpf2", true, 45f, 0.5f, 0.01f, 200f, 150f, 10f, "Ст3", 1400f },
            new object[] { loaded.ModelPath, loaded.ShouldBuild1DSupports, loaded.Support1DAngle, loaded.LayerThickness, loaded.EPS, loaded.PlateLength, loaded.PlateWidth, loaded.PlateThickness, loaded.Material, loaded.SinteringTemperature });
        // The plate size reads back in a culture whose decimal separator is a comma.
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The width 150.5 is written and read under a culture whose decimal separator is a comma.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
        try
        {
            config.PlateWidth = 150.5f;
            AdditiveConfigProvider.SerializeToJson(config, path);
            Assert.Equal(150.5f, AdditiveConfigProvider.DeserializeJsonConfig(path).PlateWidth);
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
        }
        // The JSON holds only an unknown key, so reading it is expected to fail with
        // KeyNotFoundException.
        File.WriteAllText(path, "{ \"Деталь\": \"m\" }");
        Assert.Throws<KeyNotFoundException>(() => AdditiveConfigProvider.DeserializeJsonConfig(path));
    }

    [Fact]
    public void ClampAndMaterialRowsGiveTheirLinesAndEmptyFieldsAreRefused()
    {
        var clamp = new ClampControl();
        // The controls are built and given groups directly, without a master.
        clamp.SetGroups(new[] { "Опора" });
        var materials = new MaterialsControl();
        materials.SetGroups(new[] { Tuple.Create(GroupType.Element3D, "Деталь"), Tuple.Create(GroupType.Circle, "Труба"), Tuple.Create(GroupType.Plate, "Лист") });
        materials.SetMaterials(new[] { "Ст3" });
        using (Ui.Show(clamp))
        using (Ui.Show(materials))
        {
            Ui.Choose(clamp, "cmbKind", "Hard");
            Ui.Choose(clamp, "cmbNodeGr", "Опора");
            Ui.Find<CheckBox>(clamp, "chbY").Checked = true;
            Ui.Find<CheckBox>(clamp, "chbZ").Checked = true;
            Ui.Type(clamp, "txbStartTime", "0");
            // With no stop time typed, the add click must make no row.
            Ui.Click(clamp, "btnAddNewRow");
            Assert.Empty(clamp.GetDataGridLines());
            Ui.Type(clamp, "txbStopTime", "5");
            Ui.Click(clamp, "btnAddNewRow");
            // With Y and Z both checked, one click makes one row per axis, in the order Y then Z.
            Assert.Equal(new[] { "Закрепление : 0 * * Y Опора 0 5 Жесткое", "Закрепление : 0 * * Z Опора 0 5 Жесткое" }, clamp.GetDataGridLines());
            Ui.Choose(clamp, "cmbKind", "Symmetric");
            // The same axes are still checked, so this click adds rows of the new kind and the
            // last ends in Симметрия.
            Ui.Click(clamp, "btnAddNewRow");
            Assert.EndsWith("Опора 0 5 Симметрия", clamp.GetDataGridLines().Last());

            Ui.Choose(materials, "cmbMat", "Ст3");
            Ui.Type(materials, "txbStartTime", "0");
            Ui.Type(materials, "txbStopTime", "10");
            Ui.Choose(materials, "cmbEl", "Element3D,Деталь");
            Ui.Click(materials, "btnAddNewRow");
            Ui.Choose(materials, "cmbEl", "Circle,Труба");
            // A circle row carries its radius after the word Circle.
            Ui.Type(materials, "txbRadius", "2.5");
            Ui.Click(materials, "btnAddNewRow");
            Ui.Choose(materials, "cmbEl", "Plate,Лист");
            // No thickness has been typed yet, so this plate row is refused; the expected list has
            // only one plate row, the one made after the thickness is typed.
            Ui.Click(materials, "btnAddNewRow");
            Ui.Type(materials, "txbThickness", "4");
            Ui.Click(materials, "btnAddNewRow");
            Assert.Equal(new[]
            {
                "Материал : 1 * * None Деталь 0 10 Ст3",
                "Материал : 1 * * None Труба Circle 2.5 0 10 Ст3",
                "Материал : 1 * * None Лист Plate 4 0 10 Ст3",
            }, materials.GetDataGridLines());
            // The lines read back as they were given.
            var lines = materials.GetDataGridLines().ToList();
            // Each line's text after " : " is loaded, and reading the lines again must give the
            // full lines with their prefix.
            materials.Set_DataGridLines(lines.Select(l => l.Split(new[] { " : " }, StringSplitOptions.None)[1]).ToList());
            Assert.Equal(lines, materials.GetDataGridLines());

            // After a circle row is loaded, a plate group shows the thickness box again.
            var grid = Ui.Find<DataGridView>(materials, "dataGridView");
            // A header click on row 1 loads the circle row into the editors, which hides the plate
            // controls before the plate group is chosen.
            typeof(DataGridView).GetMethod("OnRowHeaderMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(-1, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            Ui.Choose(materials, "cmbEl", "Plate,Лист");
            Assert.True(Ui.Find<Control>(materials, "txbThickness").Visible);
        }
    }
}
