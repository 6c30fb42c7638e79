/*
 * Wraps the Gmsh logger functions: writing a message at a level, starting and stopping the logger,
 * and reading back logged lines or the last error. Each method calls one delegate resolved from
 * GmshKernel.DLL when the Logger is constructed. Text returned from native code is copied into
 * managed strings by Memory, which frees the native buffers.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace GmshApi
{
    /// <summary>
    /// Logger.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// Writes the log.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="level">The level.</param>
        public void Write(string message, LoggerLevel level = LoggerLevel.info)
        {
            int ierr = 0;
            // The level is sent as the enum member's name, with info as the default, so renaming a
            // LoggerLevel member changes the string the native side receives.
            gmshLoggerWrite.Invoke(message, level.ToString(), ref ierr);
        }

        /// <summary>
        /// Starts the log.
        /// </summary>
        public void Start()
        {
            int ierr = 0;
            gmshLoggerStart.Invoke(ref ierr);
        }

        /// <summary>
        /// Stops the log.
        /// </summary>
        public void Stop()
        {
            int ierr = 0;
            gmshLoggerStop.Invoke(ref ierr);
        }

        /// <summary>
        /// Gets the log.
        /// </summary>
        /// <returns>Log strings array</returns>
        public string[] Get()
        {
            int ierr = 0;
            IntPtr log = IntPtr.Zero,
                   log_n = IntPtr.Zero;
            // The native call fills log with an array of string pointers and log_n with its count.
            // GetArrayOfString copies and frees every string and then the array itself, and a zero
            // array pointer yields log_n null entries.
            gmshLoggerGet.Invoke(ref log, ref log_n, ref ierr);
            return Memory.GetArrayOfString(log, log_n);
        }

        /// <summary>
        /// Gets the last error.
        /// </summary>
        /// <returns>Log error message</returns>
        public string GetLastError()
        {
            int ierr = 0;
            IntPtr error = IntPtr.Zero;
            // A zero error pointer produces an empty string rather than null.
            gmshLoggerGetLastError.Invoke(ref error, ref ierr);
            return Memory.GetString(error);
        }


        gmshLoggerWriteFun gmshLoggerWrite = GmshKernel.GetFunction<gmshLoggerWriteFun>("gmshLoggerWrite");
        gmshLoggerStartFun gmshLoggerStart = GmshKernel.GetFunction<gmshLoggerStartFun>("gmshLoggerStart");
        gmshLoggerStopFun gmshLoggerStop = GmshKernel.GetFunction<gmshLoggerStopFun>("gmshLoggerStop");
        gmshLoggerGetFun gmshLoggerGet = GmshKernel.GetFunction<gmshLoggerGetFun>("gmshLoggerGet");
        gmshLoggerGetLastErrorFun gmshLoggerGetLastError = GmshKernel.GetFunction<gmshLoggerGetLastErrorFun>("gmshLoggerGetLastError");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshLoggerWriteFun(string message, string level, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshLoggerStartFun(ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshLoggerStopFun(ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshLoggerGetFun(ref IntPtr log, ref IntPtr log_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshLoggerGetLastErrorFun(ref IntPtr error, ref int ierr);
    }
}
