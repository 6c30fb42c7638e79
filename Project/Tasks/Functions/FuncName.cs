/*
 * Names the frame function shapes that FrameFunctionBuilder matches against its first input entry.
 */
namespace Project.Tasks.Functions
{
    public enum FuncName
    {
        SPH,
        CIL,
        DEL,
        DHEX,
        FHEX,
        TT,
        PT,
        Custom
    }
}
