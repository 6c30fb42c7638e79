/*
 * Gives an object a settable chemical file path string.
 */
namespace Project.TaskParameters
{
    public interface IChemicalDependent
    {
        string ChemicalFile { get; set; }
    }
}
