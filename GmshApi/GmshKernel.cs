/*
 * Holds the loaded native library handle in DLL and turns named exports into delegates through
 * kernel32 GetProcAddress. DLL must be set, for example from LoadLibrary, before any wrapper class
 * is constructed.
 */
using System;
using System.Runtime.InteropServices;

namespace GmshApi
{
    public static class GmshKernel
    {
        // Load a dll.
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        public static IntPtr DLL { get; set; }

        /// <summary>
        /// Gets the function.
        /// </summary>
        /// <param name="functionName">Name of the function.</param>
        public static T GetFunction<T>(string functionName)
        {
            return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(DLL, functionName));
        }
    }
}
