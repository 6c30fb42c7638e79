/*
 * Tells a parameter given as one number from one given as a table.
 */
namespace Project.Tasks.Functions
{
    public enum ParameterKind
    {
        Digit,
        Table
    }
}
