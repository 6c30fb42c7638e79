/*
 * Copies arrays and strings returned by native code into managed objects and releases the native
 * buffers through the gmshMalloc and gmshFree delegates. Each getter takes a pointer and an
 * element count as the native side reports them and returns a new managed array or string. It
 * frees the pointer only when that pointer is non-zero. The two delegates are static fields,
 * resolved when the class is first used, so GmshKernel.DLL must already be set by then.
 */
using System;
using System.Runtime.InteropServices;

namespace GmshApi
{
    internal static class Memory
    {
        /// <summary>
        /// Mallocs the specified n.
        /// </summary>
        /// <param name="n">The n.</param>
        /// <returns>
        /// Return some number of value
        /// </returns>
        public static IntPtr Malloc(IntPtr n)
        {
            // Memory from Malloc pairs with Free, the release function of the same native library.
            return gmshMalloc.Invoke(n);
        }

        /// <summary>
        /// Frees the specified p.
        /// </summary>
        /// <param name="p">The p.</param>
        public static void Free(IntPtr p)
        {
            gmshFree.Invoke(p);
        }

        /// <summary>
        /// Gets the objects data.
        /// </summary>
        /// <typeparam name="T">The type</typeparam>
        /// <param name="src">The source.</param>
        /// <param name="eCount">The e count.</param>
        /// <returns>New objects array</returns>
        public static T[] GetObjectsData<T>(IntPtr src, IntPtr eCount) where T : struct
        {
            int count = eCount.ToInt32();
            // The byte size is element size times count; for example, 5 ints give 4 * 5 = 20
            // bytes. eCount.ToInt32 throws for counts beyond the int range.
            int byteCount = Marshal.SizeOf<T>(new T()) * count;
            var data = new byte[byteCount];
            var output = new T[count];
            if (src != IntPtr.Zero)
            {
                Marshal.Copy(src, data, 0, byteCount);
                // Buffer.BlockCopy only accepts arrays of primitive types, so T must be a
                // primitive such as int or double and not an arbitrary struct.
                Buffer.BlockCopy(data, 0, output, 0, byteCount);
                // The source buffer is freed here, so the caller's pointer is invalid once this
                // method returns.
                Free(src);
            }
            return output;
        }

        /// <summary>
        /// Reads a native array of count buffer pointers (outArray) and a parallel array of their
        /// element counts (inArray). It converts each buffer with GetObjectsData, which frees that
        /// buffer, and then frees both outer arrays. If either outer pointer is zero, the result
        /// holds count null entries.
        /// </summary>
        public static T[][] GetArrayOfObjectsData<T>(IntPtr outArray, IntPtr outArrayLength, IntPtr inArray) where T : struct
        {
            int count = outArrayLength.ToInt32();
            IntPtr[] ptrs = new IntPtr[count];
            var output = new T[count][];
            IntPtr[] sizes = new IntPtr[count];
            if (outArray != IntPtr.Zero && inArray != IntPtr.Zero)
            {
                Marshal.Copy(outArray, ptrs, 0, count);
                Marshal.Copy(inArray, sizes, 0, count);
                for (int i = 0; i < count; i++)
                {
                    output[i] = GetObjectsData<T>(ptrs[i], sizes[i]);
                }
                Free(outArray);
                Free(inArray);
            }
            return output;
        }

        /// <summary>
        /// Gets the string.
        /// </summary>
        /// <param name="ptr">The PTR.</param>
        /// <returns>new string</returns>
        public static string GetString(IntPtr ptr)
        {
            var output = string.Empty;
            if (ptr != IntPtr.Zero)
            {
                output = Marshal.PtrToStringAnsi(ptr);
                Free(ptr);
            }
            return output;
        }

        /// <summary>
        /// Gets the string of array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="length">The length.</param>
        /// <returns>New string array</returns>
        public static string[] GetArrayOfString(IntPtr array, IntPtr length)
        {
            int count = length.ToInt32();
            var output = new string[count];
            IntPtr[] strPtrs = new IntPtr[count];
            if (array != IntPtr.Zero)
            {
                Marshal.Copy(array, strPtrs, 0, count);
                for (int i = 0; i < count; i++)
                {
                    // Each entry is converted and freed on its own, and a zero entry becomes an
                    // empty string.
                    output[i] = GetString(strPtrs[i]);
                }
                Free(array);
            }
            return output;
        }

        static gmshMallocFun gmshMalloc = GmshKernel.GetFunction<gmshMallocFun>("gmshMalloc");
        static gmshFreeFun gmshFree = GmshKernel.GetFunction<gmshFreeFun>("gmshFree");

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr gmshMallocFun(IntPtr n);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshFreeFun(IntPtr p);
    }
}
