/*
 * Builds a frame function from a string array whose first entry names the shape, and gives the
 * result out through an implicit conversion to FrameFunction.
 */
using System;

namespace Project.Tasks.Functions.FrameFunctions
{
    public class FrameFunctionBuilder
    {
        FrameFunction frameFunction;

        public FrameFunctionBuilder(string[] heatSourceAr)
        {
            // This TryParse is case-sensitive and also accepts numbers: "1" selects CIL, and an
            // undefined number such as "99" falls to the default branch.
            if (!System.Enum.TryParse(heatSourceAr[0], out FuncName funcName))
                throw new System.Exception("Источник задан неверно!");

            switch (funcName)
            {
                case FuncName.SPH:
                    var sph = new SphereBuilder()
                        .SetWidth(heatSourceAr[1]);
                    this.frameFunction = sph;
                    break;

                // Expects the length, upper diameter and bottom diameter in entries 1 to 3; a
                // shorter array throws IndexOutOfRangeException.
                case FuncName.CIL:
                    var cil = new CillindricalBuilder()
                        .SetLength(heatSourceAr[1])
                        .SetUpperDiam(heatSourceAr[2])
                        .SetBottomDiam(heatSourceAr[3]);
                    this.frameFunction = cil;
                    break;

                case FuncName.Custom:
                case FuncName.TT:
                case FuncName.PT:
                case FuncName.FHEX:
                case FuncName.DHEX:
                case FuncName.DEL:
                // Every other name, DEL included, treats entry 1 as the path of a Python script
                // for a CustomFrameFunction.
                default:
                    CustomFrameFunction fun = new CustomFrameFunction();
                    fun.CreateEngine(heatSourceAr[1]);
                    this.frameFunction = fun;
                    break;
            }
        }
        public static implicit operator FrameFunction(FrameFunctionBuilder builder)
        {
            return builder.frameFunction;
        }
    }
}
