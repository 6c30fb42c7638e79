/*
 * Wraps three geometry functions of the native Gmsh library through delegates resolved from
 * GmshKernel.DLL when a Geo is constructed. AddSurfaceLoop and AddVolume pass a tag array with its
 * length and return the tag from the native call, while Synchronize takes no data.
 */
using System;
using System.Runtime.InteropServices;

namespace GmshApi
{
    /// <summary>
    /// CAD Construction (Geo)
    /// </summary>
    public class Geo
    {
        public int AddVolume(int[] shellTags, int tag = -1)
        {
            int ierr = 0;

            // shellTags must not be null, because its Length is read before the call. The default
            // tag of -1 is forwarded unchanged, and the same holds for AddSurfaceLoop.
            return gmshModelGeoAddVolume.Invoke(shellTags, (IntPtr)shellTags.Length, tag, ref ierr);
        }

        public int AddSurfaceLoop(int[] surfaceTags, int tag = -1)
        {
            int ierr = 0;
            return gmshModelGeoAddSurfaceLoop.Invoke(surfaceTags, (IntPtr)surfaceTags.Length, tag, ref ierr);
        }

        public void Synchronize()
        {
            int ierr = 0;
            gmshModelGeoSynchronize.Invoke(ref ierr);
        }

        gmshModelGeoAddSurfaceLoopFun gmshModelGeoAddSurfaceLoop = GmshKernel.GetFunction<gmshModelGeoAddSurfaceLoopFun>("gmshModelGeoAddSurfaceLoop");
        gmshModelGeoAddVolumeFun gmshModelGeoAddVolume = GmshKernel.GetFunction<gmshModelGeoAddVolumeFun>("gmshModelGeoAddVolume");
        gmshModelGeoSynchronizeFun gmshModelGeoSynchronize = GmshKernel.GetFunction<gmshModelGeoSynchronizeFun>("gmshModelGeoSynchronize");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate Int32 gmshModelGeoAddSurfaceLoopFun(Int32[] surfaceTags, IntPtr surfaceTags_n, Int32 tag, ref Int32 ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate Int32 gmshModelGeoAddVolumeFun(Int32[] shellTags, IntPtr shellTags_n, Int32 tag, ref Int32 ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelGeoSynchronizeFun(ref int ierr);


    }
}
