/*
 * Base for task functions. Parameters live in a name-keyed dictionary, and subclasses fill it
 * through AddParameter and compute CalcValue from it. TableParameter takes its value from a
 * property table driven by another parameter.
 */
using Geometry;
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions;

namespace Project.Tasks.Functions
{
    /// <summary>
    /// Базовый класс для Функций в задаче.
    /// Включает в себя базовые функции и функции библиотек
    /// </summary>
    public abstract class Function
    {
        private Dictionary<string, Parameter> parameters = new Dictionary<string, Parameter>();
        public FuncType FunctionType { get; set; }
        public string Name { get; protected set; }
        protected Function() { }
        /// <summary>
        /// The getter throws KeyNotFoundException for an unknown name, and the setter adds or
        /// replaces without the duplicate check that AddParameter makes.
        /// </summary>
        public Parameter this[string key] { get => parameters[key]; set => parameters[key] = value; }
        public void AddParameter(Parameter parameter)
        {
            // A second parameter with an existing name is dropped silently, so the first
            // registration wins.
            if (!parameters.ContainsKey(parameter.Name))
                parameters.Add(parameter.Name, parameter);
        }
        public bool ContainsParameter(string name) => parameters.ContainsKey(name);
        public IEnumerable<Parameter> GetParameters()
        {
            foreach (var pair in parameters)
                yield return pair.Value;
        }
        public IEnumerable<TableParameter> GetTableParameters()
        {
            // Selects by ParameterKind, so only parameters marked Table are cast.
            foreach (var pair in parameters)
                if (pair.Value.ParameterKind == ParameterKind.Table)
                    yield return (TableParameter)pair.Value;
        }
        public abstract double CalcValue();
        public override string ToString()
        {
            // Gives Name followed by each parameter's text, all separated by commas.
            var parametersText = string.Join(",", parameters.Values);

            return Name + "," + parametersText;
        }
    }

    /// <summary>
    /// Содержит данные о таблице и о зависимом параметре
    /// </summary>
    public class TableParameter : Parameter
    {
        public Property Table { get; }
        public Parameter Parameter { get; set; }

        public TableParameter(Property table, string name, Parameter parameter) : base(name)
        {
            Table = table;
            Parameter = parameter;
            ParameterType = ParameterType.Constant;
            ParameterKind = ParameterKind.Table;
        }

        /// <summary>
        /// Each read evaluates the table at the dependent parameter's current value, cast to float,
        /// and stores the result in Value.
        /// </summary>
        public override double GetValue() => Value = Table.CalcProp((float)Parameter.GetValue());

        /// <summary>
        /// For name K, table T1 and dependent parameter TEMPS, this prints K=Table(T1;TEMPS).
        /// </summary>
        public override string ToString() => $"{Name}=Table({Table.Name};{Parameter.Name})";
    }
}
