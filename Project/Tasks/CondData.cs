/*
 * Base for task conditions applied to an element group over a time window. It holds a numeric
 * Value (default 1), the DataKind, a Direction, an optional Function and an optional LocalFrame.
 * Subclasses pass the group and the window to a constructor, and text fields are then filled
 * through TrySetDirection and TrySetValue. ToString writes all of these on one invariant-culture
 * line.
 */
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions;
using Project.Tasks.LocalFrames;

namespace Project.Tasks
{
    public abstract class CondData : ICondData
    {
        public double Value { get; set; } = 1;
        public DataKind Kind { get; internal set; }

        #region Конструкторы

        /// <summary>
        /// Requires a non-empty info string and a group, then sets only Group, so StartTime and
        /// StopTime keep their default 0.
        /// </summary>
        [Obsolete("Не использовать этот конструктор! Указывать время начала и конца по-умолчанию")]
        protected CondData(IGroup? group, string info)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            if (info.Length == 0) throw new Exception("Строка данных пустая!");
            if (group == null) throw new NullReferenceException($"Группа {group} не существует. Строка {info}");

            Group = group;
        }

        protected CondData(IGroup? group, float startTime, float stopTime)
        {
            if (group == null) throw new NullReferenceException($"Группа {group} не существует");

            Group = group;
            // The window must be strictly increasing: start 0 with stop 0 throws, while start 0
            // with stop 10 passes.
            if (startTime.CompareTo(stopTime) >= 0) throw new Exception("Время окончания не может быть меньше или равно времени начала!");

            StartTime = startTime;
            StopTime = stopTime;
        }

        #endregion Конструкторы

        /// <summary>
        /// Время начала действия нагрузки
        /// </summary>
        public float StartTime { get; set; }
        /// <summary>
        /// Время конца действия нагрузки
        /// </summary>
        public float StopTime { get; set; }
        /// <summary>
        /// Группа элементов к которой применить условие
        /// </summary>
        public IGroup Group { get; set; }
        public override string ToString()
        {
            // A missing function or frame prints as *, so the line keeps the same number of
            // fields.
            var fStr = Function == null ? "*" : Function.ToString();
            var localFrStr = LocalFrame == null? "*" : LocalFrame.ToString();
            return FormattableString.Invariant($"{Kind} : {Value} {fStr} {localFrStr} {Direction} {Group.Name} {StartTime} {StopTime}");
        }

        public Direction Direction { get; set; }

        public Function? Function { get; set; } = null;


        public LocalFrame? LocalFrame { get; set; } = null;

        public void TrySetDirection(string v)
        {
            // An unknown name leaves Direction unchanged without an error, and the match is
            // case-sensitive.
            if (Enum.TryParse(v, out Direction dir))
                Direction = dir;
        }
        /// <summary>
        /// Parsing uses the invariant culture, so the decimal separator in the value is a dot.
        /// </summary>
        public void TrySetValue(string v)
        {
            // Unlike TrySetDirection, a non-numeric string throws and the old Value stays; 1.5e3
            // gives 1500.
            if (double.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double value))
                Value = value;
            else
                throw new Exception($"Для условия {Kind} значение {v} должно быть числом!");
        }
    }
}
