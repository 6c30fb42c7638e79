/*
 * Defines a condition record: its kind, the group it applies to, its active time window, a local
 * frame, a direction, a function and a value that can be parsed from text.
 */
using Project.Tasks.Functions;
using Project.Tasks.LocalFrames;

namespace Project.Interfaces.Tasks
{
    public enum DataKind
    {
        Материал,
        Среда,
        Нагрев,
        Закрепление,
        Нагрузка
    }

    public enum Direction
    {
        /// <summary>
        /// None has the value 0, which is the enum's default, so a Direction that is never set
        /// reads as None.
        /// </summary>
        None = 0,
        X = 1,
        Y = 2,
        Z = 3
    }

    public interface ICondData : IData, IGroupDependent, ITimeDependentData
    {
        LocalFrame LocalFrame { get; set; }
        Direction Direction { get; }
        Function Function { get; set; }
        double Value { get; set; }
        void TrySetDirection(string v);
        void TrySetValue(string v);
    }

    public interface IData
    {
        DataKind Kind { get; }
    }
}
