namespace MasterInterface
{
    /// <summary>
    /// Base of every master (wizard) the host program loads: its name, and the messages and
    /// condition lines it hands to the host.
    /// </summary>
    public class BaseMaster : UserControl
    {
        /// <summary>
        /// A message for the host's log, in the colour it is shown in.
        /// </summary>
        public event Action<string, Color> PrintInfoEvent;

        /// <summary>
        /// Condition lines the master generated, for the host's task.
        /// </summary>
        public event Action<string[]> GenerateConditionsEvent;

        public virtual string MasterName => string.Empty;

        protected void RaisePrintInfoEvent(string message, Color color)
        {
            PrintInfoEvent?.Invoke(message, color);
        }

        protected void RaiseGenerateConditionsEvent(string[] conditions)
        {
            GenerateConditionsEvent?.Invoke(conditions);
        }
    }

    /// <summary>
    /// Kinds of groups the host hands to the masters.
    /// </summary>
    public enum GroupType
    {
        None,
        Circle,
        Plate,
        Node,
        Element2D,
        Element3D,
        Trajectory,
        Line,
        Source,
        HeatingZone
    }
}
