/*
 * Configures and runs Gmsh post-processing plugins: options are set by plugin name with SetNumber
 * or SetString, and then Run executes the plugin with those settings.
 */
namespace GmshApi {
    public class Plugin
    {
        // gmsh.plugin.setNumber(name, option, value)
        public void SetNumber(PluginName name, string option, double value)
        {
            int ierr = 0;
            // The enum member's name becomes the plugin string, so PluginName.CutPlane sends
            // "CutPlane"; option names stay plain strings with no such fixed set.
            gmshPluginSetNumber(name.ToString(), option, value, ref ierr);
        }

        // gmsh.plugin.setString(name, option, value)
        public void SetString(PluginName name, string option, string value)
        {
            int ierr = 0;
            gmshPluginSetString(name.ToString(), option, value, ref ierr);
        }

        // gmsh.plugin.run(name)
        public int Run(PluginName name)
        {
            int ierr = 0;
            // The native call's int result is returned directly to the caller.
            return gmshPluginRun(name.ToString(), ref ierr);
        }

        /// <summary>
        /// The fields are resolved once per Plugin instance, when it is constructed.
        /// </summary>
        gmshPluginSetNumberFun gmshPluginSetNumber = GmshKernel.GetFunction<gmshPluginSetNumberFun>("gmshPluginSetNumber");
		gmshPluginSetStringFun gmshPluginSetString = GmshKernel.GetFunction<gmshPluginSetStringFun>("gmshPluginSetString");
		gmshPluginRunFun gmshPluginRun = GmshKernel.GetFunction<gmshPluginRunFun>("gmshPluginRun");

        delegate void gmshPluginSetNumberFun(string name, string option, double value, ref int ierr);
        delegate void gmshPluginSetStringFun(string name, string option, string value, ref int ierr);
        delegate int gmshPluginRunFun(string name, ref int ierr);
    }
}
