/*
 * Gives a record a float start time and stop time.
 */
namespace Project.Interfaces.Tasks
{
    public interface ITimeDependentData
    {
        float StartTime { get; set; }
        float StopTime { get; set; }
    }
}
