/*
 * Eleven column identifiers, valued 0 to 10 in declared order, visible only within this assembly.
 */
using System.Windows.Forms;

// ReSharper disable InconsistentNaming

namespace Masters.SegmentHeating
{
    internal enum Columns
    {
        InputPower,
        CalculatedPower,
        Efficiency,
        Script,
        Segments,
        Lines,
        Group,
        Source,
        LocalShifting,
        Start,
        Stop
    }
}
