/*
 * Tests how the pre-processor turns condition data into JSON task files (.tsf), one per time
 * interval and task kind. The shared conditions run a medium, heating and clamp over 0..20 and a
 * load over 0..10. The load's end at 10 splits the process into two intervals. It also tests
 * coverage checks, ordering of the run list and default solver parameters.
 */
using Model.GroupsData;
using Model.Interfaces;
using Newtonsoft.Json.Linq;
using PreProc;
using PreProc.Interfaces;
using Project.Interfaces.Tasks;
using Project.TaskParameters;
using Project.Tasks;
using Xunit;

public class PreProcTests
{
    private static readonly IGroup Group = new Group(1, "Деталь", ObjType.Узел);

    /// <summary>
    /// Returns a new empty folder, so the file listings in each test see only that test's output.
    /// </summary>
    private static string NewDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "pre_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>Medium, heating and clamp over 0..20, a load over 0..10.</summary>
    private static ICondData[] Conditions() => new ICondData[]
    {
        new MediaData(Group, 0, 20),
        new HeatData(Group, 0, 20),
        new ClampData(Group, 0, 20),
        new LoadData(Group, 0, 10),
    };

    private static JObject Read(string dir, string name) => JObject.Parse(File.ReadAllText(Path.Combine(dir, name)));

    [Fact]
    public void V1WritesThermalAndMechanicalTaskFilesPerInterval()
    {
        var dir = NewDir();
        // File names follow kind_index_start_end.tsf. Two intervals (0–10 and 10–20) times two
        // kinds give four files, sorted ordinally here.
        new PreProc.PreProc().CalcCompDataV1(Conditions(), ProcessType.Welding, dir);

        Assert.Equal(new[] { "механическая_1_0_10.tsf", "механическая_2_10_20.tsf", "термическая_1_0_10.tsf", "термическая_2_10_20.tsf" },
            Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x, StringComparer.Ordinal));
        var mech = Read(dir, "механическая_2_10_20.tsf");
        // The second mechanical task reads the thermal .db of its own interval and restarts from
        // the mechanical .db of interval 1.
        Assert.Equal("термическая_2_10_20.db", (string)mech["ThermalFile"]);
        Assert.Equal("механическая_1_0_10.db", (string)mech["RestartFile"]);
        // The first interval's initial time step is 0.01 and the later interval's is 0.5.
        Assert.Equal(0.5, (double)Read(dir, "термическая_2_10_20.tsf")["TimeSettings"]["InitTimeStep"]);
        Assert.Equal(0.01, (double)Read(dir, "термическая_1_0_10.tsf")["TimeSettings"]["InitTimeStep"], 6);
    }

    [Fact]
    public void V2WritesOnlyTheTasksOfItsKind()
    {
        var dir = NewDir();
        var property = new ProcessProperty { TaskKind = TaskKind.термическая, CommonTaskType = ProcessType.Heating };
        new PreProc.PreProc().CalcCompDataV2(Conditions(), property, dir);
        // Only thermal files are written, and the Heating process type appears as "Нагрев" in
        // MetallurgicalProcesses.
        Assert.Equal(new[] { "термическая_1_0_10.tsf", "термическая_2_10_20.tsf" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(x => x));
        Assert.Equal("Нагрев", (string)Read(dir, "термическая_1_0_10.tsf")["MetallurgicalProcesses"][0]);

        // The chemical task kind is not implemented.
        Assert.Throws<NotImplementedException>(() => new PreProc.PreProc().CalcCompDataV2(Conditions(), new ProcessProperty { TaskKind = TaskKind.химическая }, dir));
    }

    [Fact]
    public void ConditionsMustCoverTheProcess()
    {
        // Conditions that start at 5 leave 0..5 uncovered, and the media gap from 5 to 10 is also
        // uncovered; both are rejected.
        var late = new ICondData[] { new MediaData(Group, 5, 20), new HeatData(Group, 5, 20) };
        Assert.Throws<Exception>(() => new PreProc.PreProc().CalcCompDataV2(late, new ProcessProperty { TaskKind = TaskKind.термическая }, NewDir()));
        var gap = new ICondData[] { new MediaData(Group, 0, 5), new MediaData(Group, 10, 20), new HeatData(Group, 0, 20) };
        Assert.Throws<Exception>(() => new PreProc.PreProc().CalcCompDataV2(gap, new ProcessProperty { TaskKind = TaskKind.термическая }, NewDir()));
    }

    [Fact]
    public void TaskFilesSortByNumberAndRejectForeignNames()
    {
        // Tasks are ordered by interval number, with thermal before mechanical inside an interval.
        // Each entry reads "kind path выполнить".
        var names = new[] { "/d/термическая_2_10_20.tsf", "/d/механическая_1_0_10.tsf", "/d/термическая_1_0_10.tsf" };
        Assert.Equal(new[] { "термическая /d/термическая_1_0_10.tsf выполнить", "механическая /d/механическая_1_0_10.tsf выполнить", "термическая /d/термическая_2_10_20.tsf выполнить" },
            new PreProc.PreProc().SortCompDataByTimeAndType(names));
        // A file whose kind prefix is not recognised is rejected.
        Assert.Throws<Exception>(() => new PreProc.PreProc().SortCompDataByTimeAndType(new[] { "/d/тепловая_1_0_10.tsf" }));
    }

    [Fact]
    public void DraftParametersFollowTheProcessType()
    {
        var term = new TermalParameters();
        var mech = new MechanicalParameters();
        var preProc = new PreProc.PreProc();
        // The same call fills different defaults depending on the type of parameter object passed.
        preProc.SetDraftParameters(term);
        preProc.SetDraftParameters(mech);
        Assert.Equal(0.5f, term.TimeSettings.MaxTimeStep);
        Assert.Equal(500, term.SolverSettings.MaxIter);
        Assert.False(mech.MechanicalConvergence.Is_Switched_Um);
    }
}
