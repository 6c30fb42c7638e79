/*
 * Reads and writes Gmsh options by name through four native entry points that are resolved when an
 * Option is constructed. Numbers pass as doubles and strings as managed strings; a string read
 * comes back as a native pointer, which Memory.GetString turns into a managed string.
 */
namespace GmshApi {
    using System;

    public class Option
    {
        // gmsh.option.setNumber(name, value)
        public void SetNumber(string name, double value)
        {
            int ierr = 0;
            gmshOptionSetNumber(name, value, ref ierr);
        }

        // gmsh.option.getNumber(name)
        public double GetNumber(string name)
        {
            int ierr = 0;
            double value = 0.0;
            gmshOptionGetNumber(name, ref value, ref ierr);
            return value;
        }

        // gmsh.option.setString(name, value)
        public void SetString(string name, string value)
        {
            int ierr = 0;
            gmshOptionSetString(name, value, ref ierr);
        }

        // gmsh.option.getString(name)
        public string GetString(string name)
        {
            int ierr = 0;
            // value starts as IntPtr.Zero and the native call points it at the option text, which
            // is converted only after the call returns.
            IntPtr value = IntPtr.Zero;
            gmshOptionGetString(name, ref value, ref ierr);
            return Memory.GetString(value);
        }

        /// <summary>
        /// Each field initializer runs when an Option is constructed and looks up the export by the
        /// exact string given.
        /// </summary>
        gmshOptionSetNumberFun gmshOptionSetNumber = GmshKernel.GetFunction<gmshOptionSetNumberFun>("gmshOptionSetNumber");
		gmshOptionGetNumberFun gmshOptionGetNumber = GmshKernel.GetFunction<gmshOptionGetNumberFun>("gmshOptionGetNumber");
		gmshOptionSetStringFun gmshOptionSetString = GmshKernel.GetFunction<gmshOptionSetStringFun>("gmshOptionSetString");
		gmshOptionGetStringFun gmshOptionGetString = GmshKernel.GetFunction<gmshOptionGetStringFun>("gmshOptionGetString");

        delegate void gmshOptionSetNumberFun(string name, double value, ref int ierr);
        delegate void gmshOptionGetNumberFun(string name, ref double value, ref int ierr);
        delegate void gmshOptionSetStringFun(string name, string value, ref int ierr);
        delegate void gmshOptionGetStringFun(string name, ref IntPtr value, ref int ierr);
    }
}
