using System;
using System.Runtime.InteropServices;

namespace GmshApi
{
    /// <summary>
    /// Gmsh.
    /// </summary>
    public class Gmsh
    {
        /// <summary>
        /// Gets the option.
        /// </summary>
        /// <value>
        /// The option.
        /// </value>
        public Option Option { get; private set; }

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>
        /// The model.
        /// </value>
        public Model Model { get; private set; }

        /// <summary>
        /// Gets the plugin.
        /// </summary>
        /// <value>
        /// The plugin.
        /// </value>
        public Plugin Plugin { get; private set; }

        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        public Logger Logger { get; private set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="Gmsh"/> class.
        /// </summary>
        public Gmsh()
        {
            // Each sub-object resolves its native functions in its own constructor, so the library
            // must already be loaded when Gmsh is created.
            this.Option = new Option();
            this.Model = new Model();
            this.Plugin = new Plugin();
            this.Logger = new Logger();
        }

        /// <summary>
        /// Initializes Gmsh.
        /// </summary>
        /// <param name="argc">The argc.</param>
        /// <param name="argv">The argv.</param>
        /// <param name="readConfigFiles">if set to <c>true</c> [read configuration secondaryfiles].</param>
        /// <param name="run">if set to <c>true</c> [run].</param>
        public void Initialize(int argc = 0, string[] argv = null, bool readConfigFiles = true, bool run = false)
        {
            int ierr = 0;
            // A null argv is replaced with an empty array so the marshaller always has an array to
            // pass.
            if (argv == null)
                argv = new string[0];
            // Booleans become 0 or 1 because the native signature takes ints. argc is passed as
            // given and is not checked against argv.Length, so a caller passing argc larger than
            // the array lets the native side read past it.
            gmshInitialize.Invoke(argc, argv, Convert.ToInt32(readConfigFiles), Convert.ToInt32(run), ref ierr);
        }

        /// <summary>
        /// Determines whether this instance is initialized.
        /// </summary>
        public int IsInitialized()
        {
            int ierr = 0;
            // The native int is returned unchanged rather than converted to a bool.
            return gmshIsInitialized.Invoke(ref ierr);
        }


        /// <summary>
        /// Finalizes Gmsh.
        /// </summary>
        public void finalize()
        {
            int ierr = 0;
            // The native library stays loaded after this call, and the delegates held by this
            // instance still point into it.
            gmshFinalize.Invoke(ref ierr);
        }

        /// <summary>
        /// Opens the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Open(string fileName)
        {
            int ierr = 0;
            // Open replaces the current model with the file contents, whereas Merge adds to it.
            gmshOpen.Invoke(fileName, ref ierr);
        }

        /// <summary>
        /// Merges the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Merge(string fileName)
        {
            int ierr = 0;
            gmshMerge.Invoke(fileName, ref ierr);
        }

        /// <summary>
        /// Writes the specified file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void Write(string fileName)
        {
            int ierr = 0;
            // The output format follows the file name as interpreted by the native library.
            gmshWrite.Invoke(fileName, ref ierr);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            int ierr = 0;
            gmshClear.Invoke(ref ierr);
        }



        /// <summary>
        /// These fields are initialized before the constructor body runs, so they are resolved
        /// before the sub-objects are created.
        /// </summary>
        gmshInitializeFun gmshInitialize = GmshKernel.GetFunction<gmshInitializeFun>("gmshInitialize");
        gmshIsInitializedFun gmshIsInitialized = GmshKernel.GetFunction<gmshIsInitializedFun>("gmshIsInitialized");
        gmshFinalizeFun gmshFinalize = GmshKernel.GetFunction<gmshFinalizeFun>("gmshFinalize");
        gmshOpenFun gmshOpen = GmshKernel.GetFunction<gmshOpenFun>("gmshOpen");
        gmshMergeFun gmshMerge = GmshKernel.GetFunction<gmshMergeFun>("gmshMerge");
        gmshWriteFun gmshWrite = GmshKernel.GetFunction<gmshWriteFun>("gmshWrite");
        gmshClearFun gmshClear = GmshKernel.GetFunction<gmshClearFun>("gmshClear");

        /// <summary>
        /// argv is marshalled as an array of ANSI string pointers.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshInitializeFun(int argc, string[] argv, int readConfigFile, int run, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int gmshIsInitializedFun(ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshFinalizeFun(ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshOpenFun(string fileName, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshMergeFun(string fileName, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshWriteFun(string fileName, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshClearFun(ref int ierr);
    }
}
