/*
 * Keeps an ordered list of task conditions, together with the material and function databases they
 * refer to, the task type and kind, and a replaceable text-format saver and loader. Create turns
 * one text line into a condition: it splits on spaces, resolves the group by name, parses start
 * and stop, builds the kind-specific object, then applies value, direction, function and local
 * frame. Material lines read Materials, and table function parameters read Functions, so these
 * must be assigned before such lines are created.
 */
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using Model.Interfaces;
using Project.Interfaces.IO;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions;
using Project.Tasks.Functions.FrameFunctions;
using Project.Tasks.IO;
using Project.Tasks.LocalFrames;
using Project.Tasks.Materials;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Project.Tasks;

public class TaskData : ITaskData, IList<ICondData>
{
    #region FIELDS

    /// <summary>
    /// Backing list in insertion order. Enumeration follows this order, and so does the project
    /// section the text saver writes.
    /// </summary>
    private List<ICondData> taskData;

    public MaterialDBData Materials { get; set; }
    public FunctionDBData Functions { get; set; }


    #endregion FIELDS

    #region CNTR

    public TaskData(MaterialDBData materials, FunctionDBData functions)
       : this()
    {
        this.Materials = materials;
        this.Functions = functions;
    }

    #endregion CNTR

    #region PROPERTIES

    public int Count
    {
        get { return taskData.Count; }
    }

    public bool IsReadOnly
    {
        get { return false; }
    }

    public ITaskDataSaver Saver { get; set; } = new SaveTaskDataTextFormat();

    #endregion PROPERTIES

    #region METHODS

    public ICondData this[int ind]
    {
        get { return taskData[ind]; }
        set { taskData[ind] = value; }
    }

    /// <summary>
    /// These defaults hold until Load(string, IGroupData) or a caller replaces them.
    /// Load(ITaskData) leaves them unchanged.
    /// </summary>
    public TaskType TaskType { get; set; } = TaskType.Linear;
    public TaskKind TaskKind { get; set; } = TaskKind.химическая;
    public ITaskDataLoader Loader { get; set; } = new LoadTaskDataTextFormat();

    #endregion METHODS

    #region #METHODSADD

    public TaskData()
    {
        taskData = new List<ICondData>();
    }

    /// <summary>
    /// Tests the runtime type, so instances of types derived from T are yielded too. Each finder
    /// runs lazily over the live list.
    /// </summary>
    public IEnumerable<T> Find<T>()
           where T : ICondData
    {
        foreach (var data in taskData)
            if (data is T)
                yield return (T)data;
    }

    public IEnumerable<ICondData> Find(DataKind kind)
    {
        foreach (var data in taskData)
            if (data.Kind == kind)
                yield return data;
    }

    public IEnumerable<ICondData> Find(string grName)
    {
        foreach (var data in taskData)
            if (data.Group.Name == grName)
                yield return data;
    }

    public void Add(ICondData data)
    {
        taskData.Add(data);
    }

    /// <summary>
    /// Removes at most one condition per string: the first whose ToString equals it. Unmatched
    /// strings are skipped. With two identical conditions labelled X, passing [X] removes one and
    /// passing [X, X] removes both.
    /// </summary>
    public void RemoveRange(IEnumerable<string> dataInfo)
    {
        foreach (string data in dataInfo)
        {
            int ind = taskData.FindIndex(x => x.ToString() == data);
            if (ind > -1)
                taskData.RemoveAt(ind);
        }
    }

    #endregion #METHODSADD

    #region IList implementation

    public int IndexOf(ICondData item)
    {
        return taskData.IndexOf(item);
    }

    public void Insert(int index, ICondData item)
    {
        taskData.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
        taskData.RemoveAt(index);
    }

    public void Clear()
    {
        taskData.Clear();
    }

    public bool Contains(ICondData item)
    {
        // Unlike IndexOf and Remove, which use the list's default equality, this matches by kind
        // and identical label. A separate object describing the same condition therefore counts as
        // present.
        return taskData.Find(x => (x.Kind == item.Kind)
            & x.ToString().Equals(item.ToString())) != null;
    }

    public void CopyTo(ICondData[] array, int arrayIndex)
    {
        taskData.CopyTo(array, arrayIndex);
    }

    public bool Remove(ICondData item)
    {
        return taskData.Remove(item);
    }

    public int RemoveAll(DataKind kind)
    {
        return taskData.RemoveAll(x => x.Kind == kind);
    }

    public IEnumerator<ICondData> GetEnumerator()
    {
        foreach (var data in taskData)
            yield return data;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    /// <summary>
    /// Copies only the conditions of the other ITaskData; its databases, type and kind are not
    /// taken over.
    /// </summary>
    public void Load(ITaskData taskData)
    {
        this.taskData.Clear();
        this.taskData.AddRange(taskData);
    }

    public void AddRange(IEnumerable<ICondData> datas)
    {
        this.taskData.AddRange(datas);
    }

    #endregion IList implementation

    #region IO
    public void Save(string projectFile)
    {
        Saver.Save(this, projectFile);
    }
    /// <summary>
    /// Reads through Loader, passing groupData for resolving groups. It then replaces the
    /// conditions and adopts the loaded databases, type and kind.
    /// </summary>
    public void Load(string projectFile, IGroupData groupData)
    {
        var taskData = Loader.Load(projectFile, groupData);
        this.taskData.Clear();
        this.taskData.AddRange(taskData);
        this.Materials = taskData.Materials;
        this.Functions = taskData.Functions;
        this.TaskType = taskData.TaskType;
        this.TaskKind = taskData.TaskKind;
    }

    /// <summary>
    /// Removes every condition attached to this group object. ToList takes a snapshot first,
    /// because removing items while the Where query enumerates the list would throw.
    /// </summary>
    public void ClearNotExisted(IGroup group)
    {
        foreach (var item in taskData.Where(x => x.Group == group).ToList())
        {
            taskData.Remove(item);
        }
    }

    /// <summary>
    /// Keeps only conditions whose group is still in groupData, in their original order.
    /// </summary>
    public void ClearNotExisted(IGroupData groupData)
    {
        var tasks = taskData.Where(x => groupData.Contains(x.Group)).ToList();
        taskData.Clear();
        taskData.AddRange(tasks);
    }


    /// <summary>
    /// Tokens are value, function, frame, direction, group, start, stop, then kind-specific fields.
    /// For example, kind Нагрузка with "100 * * d g1 0 10 k" gives a LoadData on group g1 from 0 to
    /// 10 with value 100, no function and no local frame, direction from d and load kind from k.
    /// </summary>
    public ICondData Create(DataKind kind, string info, IGroupData groupData)
    {
        if (groupData == null)
            throw new ArgumentNullException(nameof(groupData));

        CondData data;
        string[] strs = info.Split(' ');
        // Tokens 4 to 6 are read before any kind-specific length check, so every line needs at
        // least seven tokens.
        var group = groupData.Find(strs[4]);

        if (group == null)
            throw new NullReferenceException("Группа " + strs[4] + " не найдена.");

        // Uses the invariant culture, so times must use a dot as the decimal separator, e.g. 0.5,
        // whatever the system locale.
        if (!float.TryParse(strs[5], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float start))
            throw new Exception(info + " - Время старта задано неверно!");
        if (!float.TryParse(strs[6], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float stop))
            throw new Exception(info + " - Время окончания задано неверно!");
        // Token 7 is the material key. The word стержни or пластины anywhere in the line, the
        // group name included, selects the beam or plate variant, which also needs token 9 as
        // diameter or thickness.
        if (kind == DataKind.Материал)
        {
            if (strs.Length < 8)
                throw new Exception(info + " - Строка данных имеет неверный формат!");
            if (!this.Materials.ContainsKey(strs[7]))
                throw new Exception("Материал " + info + " не содержится в базе данных!");

            var material = this.Materials[strs[7]];

            if (info.Contains("стержни"))
            {
                var matData = new BeamMatData(material, group, start, stop);
                if (strs.Length < 10 || !float.TryParse(strs[9], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float dia))
                    throw new Exception(info + " - Диаметр задан неверно!");
                matData.Diameter = dia;
                data = matData;
            }
            else if (info.Contains("пластины"))
            {
                var matData = new PlateMatData(material, group, start, stop);
                if (strs.Length < 10 || !float.TryParse(strs[9], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float thick))
                    throw new Exception(info + " - Tолщина задана неверно!");
                matData.Thickness = thick;
                data = matData;
            }
            else
                data = new MatData(material, group, start, stop);
        }
        else if (kind == DataKind.Среда)
        {
            if (strs.Length < 6)
                throw new Exception(info + " - Строка данных имеет неверный формат.");
            data = new MediaData(group, start, stop);
        }
        else if (kind == DataKind.Нагрузка) // Load
        {
            if (strs.Length < 8)
                throw new Exception(info + " - Строка данных имеет неверный формат!");
            var loadData = new LoadData(group, start, stop);
            loadData.TrySetKind(strs[7]);
            data = loadData;
        }
        else if (kind == DataKind.Нагрев) //Heat
        {
            if (strs.Length < 5)
                throw new Exception(info + " - Строка данных имеет неверный формат!");
            data = new HeatData(group, start, stop);
        }
        else //Clamp
        {
            // Any kind not handled above is built as a clamp, with its clamp kind taken from token
            // 7.
            if (strs.Length < 8)
                throw new Exception(info + " - Строка данных имеет неверный формат!");
            var clampData = new ClampData(group, start, stop);
            clampData.TrySetKind(strs[7]);
            data = clampData;
        }

        // A value token that does not parse, such as *, leaves Value as the constructor set it.
        if (float.TryParse(strs[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value))
            data.Value = value;
        data.TrySetDirection(strs[3]);

        // A * here means no function. Any other text must match a known function name or a .py
        // script, or TryCreateFunction throws.
        if (strs[1] != "*")
            data.Function = TryCreateFunction(strs[1]);

        if (strs[2].Contains("MRF"))
            data.LocalFrame = GetMRF(strs[2], groupData);
        if (strs[2].Contains("SRF"))
            data.LocalFrame = GetSRF(strs[2], groupData);

        return data;
    }

    /// <summary>
    /// Expects name,param=value,... and finds the name by substring, testing SPH, CIL, DHEX, FHEX,
    /// TT and PT in that order before .py. For a script, the first comma part goes to CreateEngine.
    /// For example, CIL,p=5 creates a CIL and sets p to the constant 5, provided CIL declares p as
    /// a constant.
    /// </summary>
    private Function TryCreateFunction(string v)
    {
        Function function;
        string[] funStr = v.Split(',');
        if (v.Contains(FuncName.SPH.ToString()))
            function = new SPH();
        else if (v.Contains(FuncName.CIL.ToString()))
            function = new CIL();
        else if (v.Contains(FuncName.DHEX.ToString()))
            function = new DHEX();
        else if (v.Contains(FuncName.FHEX.ToString()))
            function = new FHEX();
        else if (v.Contains(FuncName.TT.ToString()))
            function = new TT();
        else if (v.Contains(FuncName.PT.ToString()))
            function = new PT();
        else if (v.Contains(".py"))
        {
            var scriptFunction = new CustomFrameFunction();
            scriptFunction.CreateEngine(funStr[0]);
            function = scriptFunction;
        }
        else throw new Exception("Неизвестная функция " + v);
        TrySetParams(funStr, function);
        return function;
    }

    /// <summary>
    /// Each pair after the name becomes one of three things. A value that parses as an invariant
    /// double gives a Constant parameter. Table(key;arg) gives a TableParameter built from
    /// Functions[key] and this function's own parameter arg. Anything else gives a Parameter with
    /// only the name.
    /// </summary>
    private void TrySetParams(string[] funInfo, Function function)
    {
        foreach (var info in funInfo.Skip(1))
        {
            var setInfo = info.Split("=");
            if (setInfo.Length != 2)
                throw new Exception(
                    $"Параметр {info} в функции {funInfo[0]} задан неверно");
            Parameter param;
            if (double.TryParse(setInfo[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double val))
                param = new Parameter(setInfo[0], ParameterType.Constant, val);
            else if (setInfo[1].Contains("Table"))
            {
                // CIL, Table(mtrHlcPt;ТпStrain)
                string str = Regex.Match(setInfo[1], "Table\\((.*)\\)").Groups[1].Value;
                // Functions must be assigned here. The first part is its key and the second names
                // a parameter of this function.
                var tableFunStr = str.Split(';');
                var materialProp = Functions[tableFunStr[0]];
                var tableParam = function[tableFunStr[1]];
                param = new TableParameter(materialProp, setInfo[0], tableParam);
            }
            else
                param = new Parameter(setInfo[0]);

            // A parameter replaces the default only if the function already declares that name
            // with the same ParameterType. Anything else fails the whole line, so no new
            // parameters are ever added.
            if (function.ContainsParameter(param.Name) &&
                function[param.Name].ParameterType == param.ParameterType)
                function[param.Name] = param;
            else
                throw new Exception("Параметр " + param.Name + " задан неверно или не существует");
        }
    }

    /// <summary>
    /// Removes parentheses and MRF case-insensitively, then expects exactly three comma fields:
    /// group|movingGroup, speed and a shift-and-rotation spec. For example, MRF(g1|g2,2.5,s) yields
    /// a frame for g1 moving with g2 at speed 2.5, with s passed to SetShiftingAndRotation.
    /// </summary>
    private MovedFrame GetMRF(string data, IGroupData groupData)
    {
        string pattern = @"[\(\)]|MRF";
        var strs = Regex.Replace(
            data, pattern, "", RegexOptions.IgnoreCase).Split(',');

        if (strs.Length == 3)
        {
            string grName = strs[0].Split('|')[0];
            string mGrName = strs[0].Split('|')[1];
            var group = groupData.Find(grName);
            var moveGr = groupData.Find(mGrName);
            // float.Parse with the invariant culture, so a malformed speed throws a
            // FormatException rather than the message below.
            float speed = float.Parse(strs[1], System.Globalization.CultureInfo.InvariantCulture);
            var frame = new MovedFrame(group, moveGr, speed);
            frame.SetShiftingAndRotation(strs[2]);
            return frame;
        }

        throw new Exception("Неправильный ввод данных");
    }

    /// <summary>
    /// Uses the same stripping with SRF. Field 0 names a group, and the frame is built without one
    /// when that group is not found. Field 1 is the shift-and-rotation spec.
    /// </summary>
    private StaticFrame GetSRF(string data, IGroupData groupData)
    {
        string pattern = @"[\(\)]|SRF";
        var strs = Regex.Replace(
                data, pattern, "", RegexOptions.IgnoreCase).Split(',');

        var group = groupData.Find(strs[0]);
        StaticFrame frame;
        if (group is not null)
            frame = new StaticFrame(group);
        else
            frame = new StaticFrame();

        frame.SetShiftingAndRotation(strs[1]);
        return frame;
    }

    /// <summary>
    /// True when any condition's group has exactly this name; the search stops at the first match.
    /// </summary>
    public bool Contains(string grName)
    {
        return taskData.FirstOrDefault(x => x.Group.Name == grName) != null;
    }
    #endregion
}
