/*
 * Gives an object a settable thermal file path string.
 */
namespace Project.TaskParameters
{
    public interface IThermalDependent
    {
        string ThermalFile { get; set; }
    }
}
