/*
 * Marks a parameter as variable or constant; SPH and CIL add only constants.
 */
namespace Project.Tasks.Functions
{
    public enum ParameterType
    {
        Variable,
        Constant
    }
}
