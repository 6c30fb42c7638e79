/*
 * Puts three masters into tabs of one window and answers each host callback with fixed data or a
 * short formula. Main sets the culture, builds each master through its own factory method,
 * attaches console output to the two events all masters share, and runs the form. Each factory
 * gives its master what that master asks for before it is shown: group maps, materials and
 * functions, or delegates for plate checks and mesh runs. Only the additive master gets those
 * delegates.
 */
using System.Threading.Tasks;
using MasterInterface;
using Masters.Additive;
using Masters.SegmentHeating;
using Masters.Welding;

namespace MastersHost
{
    /// <summary>
    /// The host's part, as short as it goes: a window with one tab per master, a few groups,
    /// materials and functions handed in, each callback answered simply, and everything a master
    /// raises written to standard output.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Shared by the welding and additive masters; the function list goes only to the welding
        /// master.
        /// </summary>
        private static readonly string[] Materials = { "Ст3", "12Х18Н10Т", "АМг6" };
        private static readonly string[] Functions = { "Теплопроводность", "ПределТекучести" };

        /// <summary>
        /// Groups keyed by type, each a map from group number to name. A new map is built on every
        /// call, so a master never shares it with another master. The names are the keys used in
        /// Lengths.
        /// </summary>
        private static Dictionary<GroupType, Dictionary<int, string>> WeldingGroups() => new()
        {
            { GroupType.Node, new() { { 1, "Опора" }, { 2, "Шов" }, { 3, "Опорная" } } },
            { GroupType.Element2D, new() { { 4, "Поверхность" } } },
            { GroupType.Element3D, new() { { 5, "Деталь" } } },
        };

        /// <summary>What the host measures of each group: its length, mm.</summary>
        private static readonly Dictionary<string, float> Lengths = new()
        {
            { "Опора", 50 }, { "Шов", 120 }, { "Опорная", 120 }, { "Поверхность", 200 }, { "Деталь", 200 },
        };

        /// <summary>
        /// Trajectory groups for the WSJ master. The line and source types are present but empty.
        /// </summary>
        private static Dictionary<GroupType, Dictionary<int, string>> WsjGroups() => new()
        {
            { GroupType.Trajectory, new() { { 6, "Траектория1" }, { 7, "Траектория2" } } },
            { GroupType.Line, new() },
            { GroupType.Source, new() },
            { GroupType.HeatingZone, new() { { 8, "Зона" } } },
        };

        [STAThread]
        private static void Main()
        {
            // The masters parse numbers in the current culture and expect the host's invariant one.
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Application.EnableVisualStyles();
            var tabs = new TabControl { Dock = DockStyle.Fill };
            // Each master gets the same treatment here. The lambdas capture master per iteration,
            // so each message carries the name of the master that raised it.
            foreach (var master in new BaseMaster[] { Welding(), Wsj(), Additive() })
            {
                master.Dock = DockStyle.Fill;
                master.PrintInfoEvent += (message, color) => Console.WriteLine($"[{master.MasterName}] {color.Name}: {message}");
                master.GenerateConditionsEvent += lines => Array.ForEach(lines, line => Console.WriteLine($"[{master.MasterName}] условие: {line}"));
                var page = new TabPage(master.MasterName);
                page.Controls.Add(master);
                tabs.TabPages.Add(page);
            }
            var form = new Form { Text = "Мастера", Size = new Size(1100, 1000) };
            form.Controls.Add(tabs);
            Application.Run(form);
        }

        private static WeldingMaster Welding()
        {
            var master = new WeldingMaster();
            // Groups are filled before materials and functions, in the same order the other
            // factories use.
            master.InitialGroupFilling(WeldingGroups());
            master.SetMaterials(Materials);
            master.SetFunctions(Functions);
            // The heat source stops at its start time plus the trajectory's length over the speed,
            // both read from the condition line: "... MRF(trajectory|reference,speed,...) ... start end".
            master.SetMotionTimeCalculation(line =>
            {
                var fields = line.Split(' ');
                var mrf = fields.First(f => f.StartsWith("MRF(")).Substring(4).Split(',');
                // For example, the fields "... MRF(Шов|Опора,10,...) ... 5 20" give mrf[0] =
                // "Шов|Опора" and mrf[1] = "10". The start time is "5" and the length of Шов is
                // 120, so the result is 5 + 120 / 10 = 17. Parsing relies on the invariant culture
                // set in Main. A line with no MRF( field, or with a trajectory missing from
                // Lengths, makes the callback throw.
                return float.Parse(fields[fields.Length - 2]) + Lengths[mrf[0].Split('|')[0]] / float.Parse(mrf[1]);
            });
            return master;
        }

        private static WSJMaster Wsj()
        {
            var master = new WSJMaster();
            master.InitialGroupFilling(WsjGroups());
            // The host would compute the power it delivers; here the input power times efficiency.
            WSJEventArgs Calculated(WSJEventArgs a) => new WSJEventArgs(a.baseLine, a.refLine, a.heatingZone, a.scriptPath, a.sourceLength, a.sourceWidth,
                a.sourceDepth, a.InputPower, a.efficiency, a.segmentCount, a.startTime, a.totalHeatingTime, a.InputPower * a.efficiency,
                a.shiftX, a.shiftY, a.shiftZ, a.rotX, a.rotY, a.rotZ, a.rowIndex);
            // A new row is printed and then returned as a copy in which one argument becomes
            // InputPower × efficiency; for instance, 1000 W at 0.8 gives 800. An updated row gets
            // the same copy without printing.
            master.CreateRow = args =>
            {
                Console.WriteLine($"[{master.MasterName}] строка: {args.baseLine}|{args.refLine} {args.heatingZone} {args.InputPower} Вт");
                return Calculated(args);
            };
            master.UpdateRow = Calculated;
            master.OnMasterSubmit += () => Console.WriteLine($"[{master.MasterName}] условия переданы");
            master.OnSelectedRowsDeleted += rows => Console.WriteLine($"[{master.MasterName}] удалены строки: {string.Join(",", rows)}");
            return master;
        }

        private static AdditiveMechanicalShrinkageMaster Additive()
        {
            // The model path points into the temporary folder; nothing here creates that file.
            var master = new AdditiveMechanicalShrinkageMaster { ModelFilePath = Path.Combine(Path.GetTempPath(), "model.bpf2") };
            master.SetMaterials(Materials);
            // A model fits only when both sides are at least 100. For example, 120 × 90 fails
            // because of the width.
            master.IsModelWithinPlate = (length, width) => length >= 100 && width >= 100;
            master.GetModelTouchingPlatePointCount = () => 4;
            // Mesh generation is never reported as running, and a support is appended only when
            // its file exists.
            master.IsMeshGenerationRunning = () => false;
            master.CancelMeshGeneration = () => Console.WriteLine($"[{master.MasterName}] построение отменено");
            master.TryAppendSupport = path => Task.FromResult(File.Exists(path));
            // The configuration is printed and success is reported at once, without any meshing.
            master.LaunchMeshAndGetResultAsync = config =>
            {
                Console.WriteLine($"[{master.MasterName}] конфигурация: {config}");
                return Task.FromResult(true);
            };
            master.PreviewEvent += (s, e) => Console.WriteLine($"[{master.MasterName}] предпросмотр плиты");
            master.CentralizeModelEvent += (s, e) => Console.WriteLine($"[{master.MasterName}] центрирование модели");
            master.SaveProjectEvent += (s, e) => Console.WriteLine($"[{master.MasterName}] сохранение проекта");
            return master;
        }
    }
}
