/*
 * Splits condition data into consecutive time intervals and writes one indented JSON task file per
 * interval and task kind. CalcCompDataV1 or CalcCompDataV2 first records every start and stop time
 * through SetUpTimeSeparators. They then store the process property and the output folder in
 * fields, because draft filling and file writing read these later. GetParameters checks that the
 * timing of the data is consistent and builds one draft-filled parameter object per interval from
 * the stored boundaries. The file writers chain the objects by restart and thermal .db names, and
 * SortCompDataByTimeAndType orders such .tsf files into a run list.
 */
using Newtonsoft.Json;
using PreProc.Interfaces;
using Project.Interfaces.Tasks;
using Project.TaskParameters;
using Project.Tasks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using JsonSerializer = Newtonsoft.Json.JsonSerializer;

namespace PreProc
{
    public class PreProc : IPreProc
    {
        /// <summary>
        /// TypeNameHandling.Auto writes a $type entry wherever a value's runtime type differs from
        /// its declared type, so derived parameter objects can be read back as such.
        /// </summary>
        private JsonSerializerSettings settingsSerializer = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            Formatting = Formatting.Indented,
        };
        /// <summary>
        /// Start and stop pairs of every condition item, grouped by its Kind;
        /// ParametrizeResultParameters looks up the Нагрузка entry here to decide time step
        /// overrides.
        /// </summary>
        private Dictionary<DataKind, List<Tuple<float, float>>> TimeSeparators = new Dictionary<DataKind, List<Tuple<float, float>>>();
        /// <summary>
        /// Every distinct start or stop time, sorted ascending; each neighbouring pair becomes one
        /// interval. Example: items 0–10 and 0–5 give {0, 5, 10}, so the intervals are 0–5 and
        /// 5–10.
        /// </summary>
        float[] AllTimeSeparators;
        /// <summary>
        /// Read by SetDraftParameters and by the complex file writer. A default value has
        /// CommonTaskType Welding, the enum's first member.
        /// </summary>
        private ProcessProperty processProp;
        private string _path;

        /// <summary>
        /// Always treats the data as a coupled process: thermal parameters form the main list and
        /// mechanical parameters form the minor list that refers to thermal results.
        /// </summary>
        public void CalcCompDataV1(IEnumerable<ICondData> data, ProcessType processType, string path)
        {
            SetUpTimeSeparators(data);
            // Set before GetParameters runs, because the drafts applied there read CommonTaskType.
            processProp = new ProcessProperty { CommonTaskType = processType, TaskKind = TaskKind.термическая | TaskKind.механическая};
            _path = path;
            CreateFilesForComplexProcess(
                GetParameters<HeatData, MediaData, TermalParameters>(data),
                GetParameters<LoadData, ClampData , MechanicalParameters>(data)
                );
        }

        public void CalcCompDataV2(IEnumerable<ICondData> data, ProcessProperty property, string path)
        {
            SetUpTimeSeparators(data);
            processProp = property;
            _path = path;
            // Only the exact thermal, mechanical or combined flag values are handled; any other
            // TaskKind throws NotImplementedException. For a single kind, its ToString() text
            // becomes the file name prefix.
            switch (processProp.TaskKind)
            {
                case TaskKind.термическая:
                    CreateFilesForSingleProcess(processProp.TaskKind.ToString(),
                                                GetParameters<HeatData, MediaData, TermalParameters>(data)
                                                );
                    break;
                case TaskKind.механическая:
                    CreateFilesForSingleProcess(processProp.TaskKind.ToString(),
                                                GetParameters<LoadData, ClampData, MechanicalParameters>(data)
                                                );
                    break;
                case TaskKind.термическая | TaskKind.механическая:
                    CreateFilesForComplexProcess(
                                                GetParameters<HeatData, MediaData, TermalParameters>(data),
                                                GetParameters<LoadData, ClampData, MechanicalParameters>(data)
                                                );
                    break;
                default: throw new NotImplementedException();
            }
        }
        /// <summary>
        /// Первичная обработка данных. Основной метод расчета дискретизации на разные задачи
        /// </summary>
        //Запомним все временные метки
        void SetUpTimeSeparators(IEnumerable<ICondData> valuableData)
        {
            List<float> allSeparators = new List<float>();

            foreach (var data in valuableData)
            {
                var startStop = Tuple.Create(data.StartTime, data.StopTime);

                if (!TimeSeparators.ContainsKey(data.Kind))
                {
                    TimeSeparators.Add(data.Kind, new List<Tuple<float, float>>() { startStop });
                }
                else TimeSeparators[data.Kind].Add(startStop);

                // Both ends go into the flat list, and duplicates are removed afterwards, so a
                // boundary shared by several items yields no zero-length interval.
                allSeparators.Add(startStop.Item1);
                allSeparators.Add(startStop.Item2);
            }
            AllTimeSeparators = allSeparators.Distinct().OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// Validates timing and returns one parameter object per interval.
        /// </summary>
        public List<ResultParam> GetParameters<TLoad, TBound, ResultParam>(IEnumerable<ICondData> data)
            where TLoad : CondData
            where TBound : CondData
            where ResultParam : GeneralParameters, new()
        {
            // Heating-kind items are selected for both thermal and mechanical calls, so each call
            // needs them to be present.
            var loadCond = data.Where(md => md.Kind == DataKind.Нагрев).OrderBy(md => md.StartTime).ToList();//сосредоточенные источники тепла (дуги), среда, нагрев
            var loadData = data.Where(ld => ld is TLoad).OrderBy(ld => ld.StartTime).ToList();//выполняются механические и структурные задачи
            var boundData = data.Where(bd => bd is TBound).OrderBy(bd => bd.StartTime).ToList();//граничные условия в виде среды выполнения (Load, TermMedia) или крепления(Clamp)
            // Here the bound items are checked as the load against the heating items: heating data
            // must exist, start at 0 and cover the span of the bound items. The type arguments
            // only feed the exception messages.
            CheckLoadDataInsideBoundDataInterval<TLoad, MatData>(boundData, loadCond);//Проверка условия- внешние процессы инициируются только во время самой задачи
            // Next, TLoad items must lie within the overall span of the TBound items.
            CheckLoadDataInsideBoundDataInterval<TLoad, TBound>(loadData, boundData);
            // The result depends only on AllTimeSeparators and processProp, not on the filtered
            // lists. Thermal and mechanical lists built from the same data therefore have equal
            // length and matching intervals.
            return ParametrizeResultParameters<ResultParam>();
        }

        /// <summary>
        /// Группировка ResultParameters по временю окончания расчета(основная задача) 
        /// </summary>
        private List<ResultParam> ParametrizeResultParameters<ResultParam>() where ResultParam : GeneralParameters, new() 
        { 
            var mainParams = new List<ResultParam>();
            // n boundaries give n − 1 objects; with fewer than two distinct times the list is
            // empty.
            for (int i = 0; i < AllTimeSeparators.Length - 1; i++)
            {
                var startStop = Tuple.Create(AllTimeSeparators[i], AllTimeSeparators[i + 1]);

                var par = new ResultParam();
                // The draft is applied before the interval times and the step override, so those
                // later assignments replace the draft values.
                SetDraftParameters(par);

                par.TimeSettings.StartTime = startStop.Item1;
                par.TimeSettings.StopTime = startStop.Item2;

                // When load data exists, every interval that is not exactly one recorded load
                // interval gets InitTimeStep 0.5 and MaxTimeStep 100. Example: boundaries {0, 5,
                // 10} with load 0–5 keep the draft steps for 0–5 and change 5–10. Exact float
                // equality holds because both sides come from the same StartTime and StopTime
                // values. Without load data nothing is changed.
                if (TimeSeparators.ContainsKey(DataKind.Нагрузка) && !TimeSeparators[DataKind.Нагрузка].Any(x => x.Item1 == startStop.Item1 && x.Item2 == startStop.Item2))
                {
                    par.TimeSettings.InitTimeStep = 0.5f;
                    par.TimeSettings.MaxTimeStep = 100f;
                }

                mainParams.Add(par);
            }
            return mainParams;
        }

        /// <summary>
        /// Chooses a draft by runtime type, then by CommonTaskType. Thermal parameters get the
        /// tempering draft for any value other than Welding, Heating or Quenching. Mechanical
        /// parameters get HeatingMechDraft for every value except Welding. Objects of any other
        /// type are left unchanged.
        /// </summary>
        public void SetDraftParameters<ResultParam>(ResultParam parameter) where ResultParam : GeneralParameters, new()
        {
            if (parameter is TermalParameters term)
            {
                switch (processProp.CommonTaskType)
                {
                    case ProcessType.Welding:
                        WeldingTermDraft(term);
                        break;
                    case ProcessType.Heating:
                        HeatingTermDraft(term);
                        break;
                    case ProcessType.Quenching:
                        QuenchingTermDraft(term);
                        break;
                    default:
                        TemperingTermDraft(term);
                        break;
                }
            }
            else if (parameter is MechanicalParameters mech)
            {
                switch (processProp.CommonTaskType)
                {
                    case ProcessType.Welding:
                        WeldingMechDraft(mech);
                        break;
                    case ProcessType.Heating:
                        HeatingMechDraft(mech);
                        break;
                    case ProcessType.Quenching:
                        HeatingMechDraft(mech);
                        break;
                    default:
                        HeatingMechDraft(mech);
                        break;
                }
            }
        }

        /// <summary>
        /// Mechanical draft for all non-welding processes: Um switching on, at most 100 solver
        /// iterations and time steps up to 100.
        /// </summary>
        private void HeatingMechDraft(MechanicalParameters mech)
        {
            mech.Iterations = 25;
            mech.SaveRate = 5;
            mech.MechanicalConvergence.Is_Physically_NonLinear = true;
            mech.MechanicalConvergence.MaterialPlasticityCoeff = 0.5f;
            mech.MechanicalConvergence.Is_Switched_Um = true;
            mech.MechanicalConvergence.Um = 0.5f;
            mech.MechanicalConvergence.DUm = 0.0005f;
            mech.MechanicalConvergence.SiStm = 1.5f;
            mech.MechanicalConvergence.PlasticityCriterion = 1.25f;
            mech.SolverSettings.Solver = "SOR_iterative";
            mech.SolverSettings.MaxIter = 100;
            mech.SolverSettings.Precision = 0.0001f;
            mech.SolverSettings.Relaxation = 1.25f;
            mech.SolverSettings.Priority = "Наивысший";
            mech.TimeSettings.InitTimeStep = 0.01f;
            mech.TimeSettings.MaxTimeStep = 100f;
            mech.TimeSettings.MinTimeStep = 0.0005f;
        }

        /// <summary>
        /// The tempering, quenching and heating thermal drafts differ only in their
        /// MetallurgicalProcesses entry.
        /// </summary>
        private void TemperingTermDraft(TermalParameters term)
        {
            term.MetallurgicalProcesses = new List<string> { "Выдержка" };
            term.Iterations = 2;
            term.SaveRate = 1;
            term.TermalConvergence.Is_Switched_Tm = true;
            term.TermalConvergence.Tm = 1500;
            term.SolverSettings.Solver = "SOR_iterative";
            term.SolverSettings.MaxIter = 100;
            term.SolverSettings.Precision = 0.01f;
            term.SolverSettings.Relaxation = 1.05f;
            term.SolverSettings.Priority = "Наивысший";
            term.TimeSettings.InitTimeStep = 0.01f;
            term.TimeSettings.MaxTimeStep = 100f;
            term.TimeSettings.MinTimeStep = 0.0005f;
        }

        private void QuenchingTermDraft(TermalParameters term)
        {
            term.MetallurgicalProcesses = new List<string> { "Охлаждение"};
            term.Iterations = 2;
            term.SaveRate = 1;
            term.TermalConvergence.Is_Switched_Tm = true;
            term.TermalConvergence.Tm = 1500;
            term.SolverSettings.Solver = "SOR_iterative";
            term.SolverSettings.MaxIter = 100;
            term.SolverSettings.Precision = 0.01f;
            term.SolverSettings.Relaxation = 1.05f;
            term.SolverSettings.Priority = "Наивысший";
            term.TimeSettings.InitTimeStep = 0.01f;
            term.TimeSettings.MaxTimeStep = 100f;
            term.TimeSettings.MinTimeStep = 0.0005f;
        }

        private void HeatingTermDraft(TermalParameters term)
        {
            term.MetallurgicalProcesses = new List<string> { "Нагрев" };
            term.Iterations = 2;
            term.SaveRate = 1;
            term.TermalConvergence.Is_Switched_Tm = true;
            term.TermalConvergence.Tm = 1500;
            term.SolverSettings.Solver = "SOR_iterative";
            term.SolverSettings.MaxIter = 100;
            term.SolverSettings.Precision = 0.01f;
            term.SolverSettings.Relaxation = 1.05f;
            term.SolverSettings.Priority = "Наивысший";
            term.TimeSettings.InitTimeStep = 0.01f;
            term.TimeSettings.MaxTimeStep = 100f;
            term.TimeSettings.MinTimeStep = 0.0005f;
        }

        /// <summary>
        /// Differs from the other thermal drafts in three ways: it lists two metallurgical
        /// processes, allows 500 solver iterations and caps the time step at 0.5.
        /// </summary>
        private void WeldingTermDraft(TermalParameters term)
        {
            term.MetallurgicalProcesses = new List<string> { "Охлаждение", "Нагрев" };
            term.Iterations = 2;
            term.SaveRate = 1;
            term.TermalConvergence.Is_Switched_Tm = true;
            term.TermalConvergence.Tm = 1500;
            term.SolverSettings.Solver = "SOR_iterative";
            term.SolverSettings.MaxIter = 500;
            term.SolverSettings.Precision = 0.01f;
            term.SolverSettings.Relaxation = 1.05f;
            term.SolverSettings.Priority = "Наивысший";
            term.TimeSettings.InitTimeStep = 0.01f;
            term.TimeSettings.MaxTimeStep = 0.5f;
            term.TimeSettings.MinTimeStep = 0.0005f;
        }

        /// <summary>
        /// Differs from HeatingMechDraft in three ways: Um switching is off, the solver allows 1000
        /// iterations and the time step is capped at 0.5.
        /// </summary>
        private void WeldingMechDraft(MechanicalParameters mech)
        {
            mech.Iterations = 25;
            mech.SaveRate = 5;
            mech.MechanicalConvergence.Is_Physically_NonLinear = true;
            mech.MechanicalConvergence.MaterialPlasticityCoeff = 0.5f;
            mech.MechanicalConvergence.Is_Switched_Um = false;
            mech.MechanicalConvergence.Um = 0.5f;
            mech.MechanicalConvergence.DUm = 0.0005f;
            mech.MechanicalConvergence.SiStm = 1.5f;
            mech.MechanicalConvergence.PlasticityCriterion = 1.25f;
            mech.SolverSettings.Solver = "SOR_iterative";
            mech.SolverSettings.MaxIter = 1000;
            mech.SolverSettings.Precision = 0.0001f;
            mech.SolverSettings.Relaxation = 1.25f;
            mech.SolverSettings.Priority = "Наивысший";
            mech.TimeSettings.InitTimeStep = 0.01f;
            mech.TimeSettings.MaxTimeStep = 0.5f;
            mech.TimeSettings.MinTimeStep = 0.0005f;
        }

        /// <summary>
        /// Both lists are expected sorted by StartTime, as GetParameters passes them. Bound data
        /// must be non-empty and start at 0. Load data, if any, must lie between the earliest bound
        /// start and the latest bound stop; this compares overall spans, not single items.
        /// </summary>
        private static void CheckLoadDataInsideBoundDataInterval<TLoad, TBound>(List<ICondData> loadData, List<ICondData> boundData)
        {
            if (boundData.Count == 0)
            {
                throw new Exception($"Нет данных среды выполнения {typeof(TBound)}");
            }
            else if (boundData.Min(bd => bd.StartTime) != 0)
            {
                throw new Exception($"{typeof(TBound)} не началась с началом процесса");
            }
            if (loadData.Count > 0 && (loadData.Min(id => id.StartTime) < boundData.Min(od => od.StartTime) || loadData.Max(id => id.StopTime) > boundData.Max(od => od.StopTime)))
            {
                throw new Exception($"{typeof(TLoad)} вне {typeof(TBound)} по времени выполнения");
            }
            // With several bound items, each neighbouring pair must touch or overlap, or be
            // bridged by an item that starts before the first stops and stops after the second
            // starts. Example: 0–6, 2–4, 5–10 passes because 0–6 spans the 4–5 gap, while 0–5 and
            // 7–10 alone throw.
            if (boundData.Count > 1)
            {
                for (int i = 1; i < boundData.Count; i++)
                {
                    if (boundData[i - 1].StopTime < boundData[i].StartTime && !boundData.Any(x => x.StartTime < boundData[i - 1].StopTime && x.StopTime > boundData[i].StartTime))
                    {
                        throw new Exception($"Неопределенность: между {typeof(TBound)} есть пустые промежутки");
                    }
                }
            }
            else
            {
                // Reached only with exactly one bound item; without load data there is nothing
                // more to check.
                if (loadData.Count == 0)
                {
                    return;
                }

                var maxLoadStop = loadData.Max(id => id.StopTime);

                // Throws only when three things hold together: no bound item starts at the last
                // load stop, the bound data does not end there, and no bound item runs across it.
                if (!boundData.Any(bd => bd.StartTime == maxLoadStop)
                    && boundData.Max(bd => bd.StopTime) != maxLoadStop
                    && !boundData.Any(bd => bd.StartTime < maxLoadStop && bd.StopTime > maxLoadStop))
                {
                    throw new Exception($"нагрузка {typeof(TLoad)} заканчивается, но внешний процесс {typeof(TBound)} не закончился и не продолжился. Создается неопределенность");
                }
            }
        }

        /// <summary>
        /// Files are numbered from 1. Each task restarts from the .db file of the task before it,
        /// named with that task's number and times. Example: task 2 with interval 5–10 writes
        /// термическая_2_5_10.tsf and restarts from термическая_1_0_5.db.
        /// </summary>
        private void CreateFilesForSingleProcess<DataParameter>(string taskKind, List<DataParameter> parametrizedParams) where DataParameter : GeneralParameters
        {
            for (int i = 0; i < parametrizedParams.Count; i++)
            {
                // The first object keeps whatever RestartFile it already had; only later objects
                // point at their predecessor's .db.
                if (i > 0)
                {
                    parametrizedParams[i].RestartFile = $"{taskKind}_{i}_{parametrizedParams[i - 1].TimeSettings.StartTime}_{parametrizedParams[i - 1].TimeSettings.StopTime}.db";
                }

                // Serialized after RestartFile is assigned, so the reference is written into the
                // JSON; an existing file with the same name is overwritten.
                var mainJson = JsonConvert.SerializeObject(parametrizedParams[i], settingsSerializer);

                var mainName = $"{taskKind}_{i + 1}_{parametrizedParams[i].TimeSettings.StartTime}_{parametrizedParams[i].TimeSettings.StopTime}.tsf";

                // Float times go into file names in the current culture format.
                System.IO.File.WriteAllBytes(System.IO.Path.Combine(_path, mainName), Encoding.UTF8.GetBytes(mainJson));
            }
        }

        /// <summary>
        /// Writes the main list through CreateFilesForSingleProcess under the first TaskKind name,
        /// then the minor list under the second name. Each minor object points ThermalFile at the
        /// main .db with the same number and its own times, which matches only because both lists
        /// come from the same boundaries. Example: minor object 2 for 5–10 gets ThermalFile
        /// &lt;first&gt;_2_5_10.db and RestartFile &lt;second&gt;_1_0_5.db.
        /// </summary>
        private void CreateFilesForComplexProcess<MainParameter, MinorParameter>(List<MainParameter> mainParameters, List<MinorParameter> minorParameters)
            where MainParameter : GeneralParameters
            where MinorParameter : GeneralParameters, IThermalDependent
        {
            // Expects the TaskKind text to be comma-separated combined flag names such as "a, b";
            // spaces are dropped before splitting, so index 0 names the main files and index 1 the
            // minor ones.
            var tasksName = processProp.TaskKind.ToString().Replace(" ", "").Split(',');

            CreateFilesForSingleProcess(tasksName[0], mainParameters);

            // The first minor object is set here because the loop assigns ThermalFile only from
            // the second object on; an empty minor list makes this indexing throw.
            minorParameters[0].ThermalFile = $"{tasksName[0]}_1_{minorParameters[0].TimeSettings.StartTime}_{minorParameters[0].TimeSettings.StopTime}.db";

            for (int i = 0; i < minorParameters.Count; i++)
            {
                if (i > 0)
                {
                    minorParameters[i].RestartFile = $"{tasksName[1]}_{i}_{minorParameters[i - 1].TimeSettings.StartTime}_{minorParameters[i - 1].TimeSettings.StopTime}.db";
                    minorParameters[i].ThermalFile = $"{tasksName[0]}_{i + 1}_{minorParameters[i].TimeSettings.StartTime}_{minorParameters[i].TimeSettings.StopTime}.db";
                }

                var minorJson = JsonConvert.SerializeObject(minorParameters[i], settingsSerializer);

                var minorName = $"{tasksName[1]}_{i + 1}_{minorParameters[i].TimeSettings.StartTime}_{minorParameters[i].TimeSettings.StopTime}.tsf";

                System.IO.File.WriteAllBytes(System.IO.Path.Combine(_path, minorName), Encoding.UTF8.GetBytes(minorJson));
            }
        }

        /// <summary>
        /// Checks each path's file name against the task file pattern and returns entries of the
        /// form "&lt;kind&gt; &lt;path&gt; выполнить". Entries are ordered by task number and,
        /// within one number, by descending entry text.
        /// </summary>
        public List<string> SortCompDataByTimeAndType(string[] dataStrs)
        {
            var allTasks = new List<string>();
            //собираем все имена
            List<string> allNames = new List<string>();
            // Names containing '_' are split into their parts, so no alternative in the pattern
            // contains the separator used between file name fields.
            foreach (var name in Enum.GetNames(typeof(TaskKind)))
            {
                if (name.Contains('_'))
                {
                    allNames.AddRange(name.Split('_'));
                }
                else allNames.Add(name);
            }
            var names = string.Join("|", allNames.Distinct());
            // A file name must be <kind>_<number>_<start>_<stop>.tsf. The number starts with a
            // non-zero digit, and each time is either an integer, an integer with up to five
            // fractional digits joined by one character, or '*'.
            var pattern = @"^((" + names + @")_(([1-9])(\d)*)_((\d{1,})|((\d{1,}).(\d{1,5}))|\*)_((\d{1,})|((\d{1,}).(\d{1,5}))|\*)(.tsf))$";
            foreach (var dataStr in dataStrs)
            {
                var fileName = System.IO.Path.GetFileName(dataStr);
                // A single non-matching name throws, and no list is returned.
                if (!Regex.IsMatch(fileName, pattern))
                {
                    throw new Exception("Имя полученного файла не соответствует шаблону: <тип процесса>_<номер задачи>_<время начала>_<время окончания>.tsf");
                }
                // The kind is the file name text before the first '_'.
                var task = fileName.Split('_')[0];
                allTasks.Add($"{task} {dataStr} {TaskStatus.выполнить}");

            }

            // The task number is read from the path between the first and the last space, so
            // spaces inside the path are kept. Example: термическая_2_5_10.tsf and
            // механическая_2_5_10.tsf both sort as number 2, and descending text order puts the
            // термическая entry first.
            return allTasks.OrderBy(x => int.Parse(System.IO.Path.GetFileName(x.Substring(x.IndexOf(' ') + 1, x.LastIndexOf(' ') - x.IndexOf(' ') - 1)).Split('_')[1])).ThenByDescending(x => x).ToList();

        }
    }
    /// <summary>
    /// Status word appended to each sorted entry; only выполнить is assigned here.
    /// </summary>
    public enum TaskStatus
    {
        выполнить, пропустить
    }
    /// <summary>
    /// TaskKind decides which parameter lists and file names are produced, and CommonTaskType
    /// decides the draft settings.
    /// </summary>
    public struct ProcessProperty
    {
        public TaskKind TaskKind;
        public ProcessType CommonTaskType;
    }
}
