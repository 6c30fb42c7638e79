/*
 * Function type tag; SPH, CIL and the custom function all set CPF.
 */
namespace Project.Tasks.Functions
{
    public enum FuncType
    {
        PF,
        CPF
    }
}
