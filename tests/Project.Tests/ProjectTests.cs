/*
 * Tests the project layer. It parses conditions from text lines, then round-trips a project and a
 * task through files. It also checks that numbers are parsed the same under a comma-decimal
 * culture. Finally it evaluates built-in, table-driven and script-driven functions, and builds
 * static and moving local frames. Each test works on a fresh project folder seeded with the sample
 * material and function databases.
 */
using System.Globalization;
using Geometry;
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using Model;
using Model.GroupsData;
using Model.Interfaces;
using Model.MeshObjects;
using Project;
using Project.Interfaces.Tasks;
using Project.IO;
using Project.Tasks;
using Project.Tasks.Functions;
using Project.Tasks.Functions.FrameFunctions;
using Project.Tasks.LocalFrames;
using Project.Tasks.Materials;
using Xunit;

public class ProjectTests
{
    /// <summary>A temporary project folder holding the sample material and function databases.</summary>
    private static string ProjectDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "proj_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // The databases are located by going five levels up from the test binary folder, so this
        // path depends on the build output layout.
        var data = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "..", "MaterialDB", "data");
        File.Copy(Path.Combine(data, "materials.json"), Path.Combine(dir, "materials.json"));
        File.Copy(Path.Combine(data, "functions.json"), Path.Combine(dir, "functions.json"));
        return dir;
    }

    /// <summary>Four nodes, one quad; groups: three nodes "Опора", two nodes "Край", the quad "Пластина".</summary>
    private static ModelData Model()
    {
        var model = new ModelData();
        var nodes = new[] { (0, 0), (1, 0), (1, 1), (0, 1) }.Select((c, i) => new Node(i + 1, new Point3D(c.Item1, c.Item2, 0))).ToArray();
        foreach (var node in nodes)
        {
            model.ObjectData.NodesSet.Add(node.Number, node);
        }
        var quad = new Quad(1, nodes);
        model.ObjectData.E2DCollection.Add("Лист", quad);
        model.GroupData.Create("Опора", nodes.Take(3));
        model.GroupData.Create("Край", nodes.Skip(2));
        model.GroupData.Create("Пластина", new IModelObject[] { quad });
        return model;
    }

    /// <summary>
    /// The databases are named by file only and resolved against the given folder.
    /// </summary>
    private static TaskData Task(string dir) => new TaskData(new MaterialDBData("materials.json", dir), new FunctionDBData("functions.json", dir));

    [Fact]
    public void ConditionsOfEachKindAreCreatedFoundAndDeleted()
    {
        var groups = Model().GroupData;
        var task = Task(ProjectDir());
        // The text fields read: value, function, frame, direction, group, start, stop, then
        // kind-specific extras. For a material these are name, type and thickness, so "пластины
        // 2.5" gives a plate 2.5 thick with a stop time of 10.5.
        var material = task.Create(DataKind.Материал, "0 * * None Пластина 0 10.5 Ст3 пластины 2.5", groups);
        Assert.Equal(2.5f, ((PlateMatData)material).Thickness);
        Assert.Equal(10.5f, material.StopTime);
        // The type word "стержни" produces a beam material.
        Assert.IsType<BeamMatData>(task.Create(DataKind.Материал, "0 * * None Край 0 10 АМг6 стержни 4", groups));
        Assert.Equal(MediaType.HeatFlux, ((MediaData)task.Create(DataKind.Среда, "20 * * None Опора 0 10", groups)).MediaType);
        var heat = task.Create(DataKind.Нагрев, "100 PT,TIME=VAR,POW=50 * None Пластина 0 10", groups);
        // POW=50 in the function field sets the power, so the function evaluates to 50.
        Assert.Equal(50, heat.Function.CalcValue());
        var clamp = (ClampData)task.Create(DataKind.Закрепление, "0 * * X Опора 0 10 Симметрия", groups);
        Assert.Equal(ClampKind.Симметрия, clamp.ClampKind);
        Assert.Equal(Direction.X, clamp.Direction);
        var load = (LoadData)task.Create(DataKind.Нагрузка, "5 * * Y Край 0 10 Давление", groups);
        Assert.Equal(LoadKind.Давление, load.LoadKind);
        Assert.Equal(5, load.Value);

        // A non-numeric start time throws an Exception. An unknown group throws
        // NullReferenceException. A material line without type and thickness throws.
        Assert.Throws<Exception>(() => task.Create(DataKind.Среда, "20 * * None Опора начало 10", groups));
        Assert.Throws<NullReferenceException>(() => task.Create(DataKind.Среда, "20 * * None Нет 0 10", groups));
        Assert.Throws<Exception>(() => task.Create(DataKind.Материал, "0 * * None Пластина 0 10 Медь", groups));

        // Contains searches by group name. Once the load is removed, Krai is no longer referenced,
        // and only the clamp on Opora remains.
        task.Add(clamp);
        task.Add(load);
        Assert.True(task.Contains("Край"));
        task.Remove(load);
        Assert.False(task.Contains("Край"));
        Assert.Single(task);
    }

    [Fact]
    public void ProjectFileRoundTripKeepsModelTaskAndDatabases()
    {
        var dir = ProjectDir();
        var path = Path.Combine(dir, "проект.bpf");
        var project = new ProjectData(path) { ModelData = Model() };
        var task = Task(dir);
        task.TaskKind = TaskKind.термическая | TaskKind.механическая;
        task.TaskType = TaskType.Plain;
        task.Add(task.Create(DataKind.Материал, "0 * * None Пластина 0 10 Ст3 пластины 2.5", project.ModelData.GroupData));
        // The frame field SRF(group, six '|'-separated values) attaches a frame to Opora;
        // "SPH,Width=3" sets the sphere width.
        task.Add(task.Create(DataKind.Нагрев, "100 SPH,Width=3 SRF(Опора,1|0|0|0|0|90) None Пластина 0.5 10", project.ModelData.GroupData));
        project.TaskData = task;
        project.GeneralData.Comments = "пример";
        project.Save(path);

        var loaded = new ProjectData(path);
        // A fresh ProjectData is loaded from the same path, so everything checked below must come
        // back from the file alone.
        loaded.Load(path);

        Assert.Equal(4, loaded.ModelData.ObjectData.NodesSet.Count);
        Assert.Equal(3, loaded.ModelData.GroupData.Count);
        Assert.Equal("materials.json", loaded.TaskData.Materials.Name);
        Assert.Equal("functions.json", loaded.TaskData.Functions.Name);
        Assert.Equal(TaskKind.термическая | TaskKind.механическая, loaded.TaskData.TaskKind);
        Assert.Equal(TaskType.Plain, loaded.TaskData.TaskType);
        // Conditions are compared through their text form, which is the same format Create parses.
        Assert.Equal(task.Select(x => x.ToString()), loaded.TaskData.Select(x => x.ToString()));
        // Index 1 is the heating condition, because it was added second.
        Assert.Equal(3, ((SPH)loaded.TaskData[1].Function).Width);
    }

    [Fact]
    public void SavedTaskLoadsBack()
    {
        var dir = ProjectDir();
        var groups = Model().GroupData;
        var task = Task(dir);
        task.Add(task.Create(DataKind.Закрепление, "0 * * Z Опора 0 10 Жесткое", groups));
        var path = Path.Combine(dir, "задача.txt");
        task.Save(path);
        // An empty TaskData needs the group data to resolve group names in the file; the material
        // database name is restored from the file itself.
        var loaded = new TaskData();
        loaded.Load(path, groups);
        Assert.Equal(task.Select(x => x.ToString()), loaded.Select(x => x.ToString()));
        Assert.Equal("materials.json", loaded.Materials.Name);
    }

    [Fact]
    public void TaskNumbersDoNotDependOnTheCurrentCulture()
    {
        var old = CultureInfo.CurrentCulture;
        // ru-RU uses a comma as its decimal separator, so "1.5" and "0.25" would misparse if the
        // current culture were used. The finally block restores the culture because it is shared
        // state that later tests would see.
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        try
        {
            var groups = Model().GroupData;
            var task = Task(ProjectDir());
            var data = task.Create(DataKind.Нагрев, "1.5 * SRF(*,0.5|0|0|0|0|0) None Опора 0.25 10", groups);
            Assert.Equal(1.5, data.Value);
            Assert.Equal(0.25f, data.StartTime);
            Assert.Contains("1.5 * SRF(*,0.5|0|0|0|0|0) None Опора 0.25 10", data.ToString());
        }
        finally
        {
            CultureInfo.CurrentCulture = old;
        }
    }

    [Fact]
    public void BuiltInFunctionsAndTableParameters()
    {
        // Defaults: PT and TT give 20 and FHEX gives 0.000025.
        Assert.Equal(20, new PT().CalcValue());
        Assert.Equal(20, new TT().CalcValue());
        Assert.Equal(0.000025, new FHEX().CalcValue());
        var dhex = new DHEX();
        dhex["TEMPS"].SetValue(1000);
        dhex["TEMPM"].SetValue(300);
        // With TEMPS = 1000 and TEMPM = 300, DHEX returns the FHEX value plus 0.0000000000000567 ×
        // 0.6 × (1000⁴ − 300⁴), checked to 12 places.
        Assert.Equal(0.000025 + 0.0000000000000567 * 0.6 * (Math.Pow(1000, 4) - Math.Pow(300, 4)), dhex.CalcValue(), 12);

        var task = Task(ProjectDir());
        // POW=Table(Теплопроводность;TIME) looks up the power in a database table keyed by TIME:
        // 260 gives 44 and 2000 gives 28.
        var data = task.Create(DataKind.Нагрев, "1 PT,TIME=VAR,POW=Table(Теплопроводность;TIME) * None Опора 0 10", Model().GroupData);
        data.Function["TIME"].SetValue(260);
        Assert.Equal(44, data.Function.CalcValue(), 6);
        data.Function["TIME"].SetValue(2000);
        Assert.Equal(28, data.Function.CalcValue(), 6);
        // POW=VAR is rejected in this line, and so is an unknown function name.
        Assert.Throws<Exception>(() => task.Create(DataKind.Нагрев, "1 PT,POW=VAR * None Опора 0 10", Model().GroupData));
        Assert.Throws<Exception>(() => task.Create(DataKind.Нагрев, "1 XYZ * None Опора 0 10", Model().GroupData));
    }

    [Fact]
    public void FrameFunctionsFromBuilder()
    {
        // The builder converts implicitly to a FrameFunction. A sphere of 2 gives 1 at the centre
        // and 0 at distance 2.
        FrameFunction sphere = new FrameFunctionBuilder(new[] { "SPH", "2" });
        Assert.Equal(1, sphere.CalcValue(new Point3D()), 6);
        Assert.Equal(0, sphere.CalcValue(new Point3D(2, 0, 0)));
        FrameFunction cylinder = new FrameFunctionBuilder(new[] { "CIL", "2", "1", "1" });
        Assert.True(cylinder.CalcValue(new Point3D(0, 0, -1)) > 0);
        Assert.Equal(0, cylinder.CalcValue(new Point3D(0, 0, 1)));
        // An unknown frame function name fails at the point of conversion.
        Assert.Throws<Exception>(() => (FrameFunction)new FrameFunctionBuilder(new[] { "Нет", "1" }));
        // With a front part of 3 and a back part of 1.5, the node at y = 2.5 is inside and the
        // node at y = −2 is outside.
        DEL ellipsoid = new EllipsBuilder().SetWidth(4).SetDepth(1).SetFrontPart(3).SetBackPart(1.5f);
        var front = new Node(1, new Point3D(0, 2.5f, 0));
        Assert.Equal(new[] { front }, ellipsoid.GetIntersectedObjects(new List<Node> { front, new Node(2, new Point3D(0, -2, 0)) }));

        var script = Path.Combine(ProjectDir(), "power.py");
        // A DEL frame with a script path calls CalcPower(x, y, z) from that script: 1 + 2·2 + 3·3
        // = 14.
        File.WriteAllText(script, "def CalcPower(x, y, z):\n    return x + 2 * y + 3 * z\n");
        FrameFunction custom = new FrameFunctionBuilder(new[] { "DEL", script });
        Assert.Equal(14, custom.CalcValue(new Point3D(1, 2, 3)), 6);
        // Used as a condition function, the same script gives 3 with X = 1 and Y = 1, so Z adds
        // nothing here.
        var data = Task(ProjectDir()).Create(DataKind.Нагрев, $"1 {script} * None Опора 0 10", Model().GroupData);
        data.Function["X"].SetValue(1);
        data.Function["Y"].SetValue(1);
        Assert.Equal(3, data.Function.CalcValue(), 6);
    }

    [Fact]
    public void StaticAndMovedLocalFrames()
    {
        var groups = Model().GroupData;
        // Opora has three nodes and is accepted; Krai has two and throws. The shift string needs
        // six '|' values, so three are rejected.
        var staticFrame = new StaticFrame(groups.Find("Опора"));
        staticFrame.SetShiftingAndRotation("0|0|1|0|0|0");
        staticFrame.CalcPosition();
        Assert.Equal(new Point3D(0, 0, 1), staticFrame.Frame.Centre);
        Assert.Throws<Exception>(() => new StaticFrame(groups.Find("Край")));
        Assert.Throws<Exception>(() => staticFrame.SetShiftingAndRotation("0|0|1"));

        // The weld line runs along y = 0 from x = 0 to x = 2, and the reference line runs along y
        // = 1.
        var nodes = Enumerable.Range(0, 3).Select(i => new Node(10 + i, new Point3D(i, 0, 0))).ToArray();
        var refNodes = Enumerable.Range(0, 3).Select(i => new Node(20 + i, new Point3D(i, 1, 0))).ToArray();
        var line = new Group(1, "Шов", ObjType.Узел);
        line.AddRange(nodes);
        var refLine = new Group(2, "Опорная", ObjType.Узел);
        refLine.AddRange(refNodes);
        // With 2 as the third argument, the line of length 2 gives a motion time of 1, and at Time
        // = 0.5 the centre is at x = 1.
        var moved = new MovedFrame(line, refLine, 2) { Time = 0.5f };
        Assert.Equal(1, moved.CalcMotionTime());
        moved.CalcPosition();
        Assert.Equal(new Point3D(1, 0, 0), moved.Frame.Centre);
        var builder = new MovedFrameBuilder();
        var start = new Group(3, "Старт", ObjType.Узел);
        start.AddRange(new[] { nodes[0], refNodes[0] });
        MovedFrame built = builder.Build(start, line, refLine, 2);
        // The builder converts to the same instance that Build returned.
        Assert.Same(built, (MovedFrame)builder);
        // A zero third argument is rejected, and so is using the same group for both lines.
        Assert.Throws<Exception>(() => new MovedFrame(line, refLine, 0));
        Assert.Throws<Exception>(() => new MovedFrame(line, line, 1));
    }
}
