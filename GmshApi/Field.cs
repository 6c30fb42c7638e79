/*
 * Wraps the Gmsh mesh-size field functions of a native library. Each public method declares a
 * local ierr slot and calls one Cdecl delegate. Where the native side returns data, the method
 * hands the returned pointer to Memory, which copies it into a managed value and frees it. The
 * delegates are resolved by export name from GmshKernel.DLL in field initializers, so a Field can
 * only be constructed after that handle is set. Fields are addressed by integer tag: Add returns
 * one, and the setters and getters take it together with an option name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;

namespace GmshApi
{
    /// <summary>
    /// Meshing.
    /// </summary>
    public class Field
    {
        /// <summary>
        /// Sends the enum member's name (fieldType.ToString()) as the field type string and returns
        /// the tag the native call gives back. The default tag of -1 is passed through unchanged,
        /// and renaming a FieldType member changes the string sent.
        /// </summary>
        public int Add(FieldType fieldType, int tag = -1)
        {
            int ierr = 0;

            return gmshModelMeshFieldAdd.Invoke(fieldType.ToString(), tag, ref ierr);
        }

        public void Remove(int tag)
        {
            int ierr = 0;
            gmshModelMeshFieldRemove.Invoke(tag, ref ierr);
        }

        public int[] List()
        {
            int ierr = 0;
            IntPtr tags = IntPtr.Zero,
                   tags_n = IntPtr.Zero;

            // The native call writes a buffer pointer into tags and that buffer's element count
            // into tags_n; both stay zero if nothing is written.
            gmshModelMeshFieldList.Invoke(ref tags, ref tags_n, ref ierr);
            // Copies tags_n ints out of the buffer and frees it. A zero pointer yields an array of
            // tags_n zeros, which is empty when the count is also zero.
            return Memory.GetObjectsData<int>(tags, tags_n);
        }

        public string GetType(int tag)
        {
            int ierr = 0;

            IntPtr fieldType = IntPtr.Zero;
            // The type name comes back as a native string pointer, which Memory.GetString copies
            // and then frees; a zero pointer gives an empty string rather than null.
            gmshModelMeshFieldGetType.Invoke(tag, ref fieldType, ref ierr);

            return Memory.GetString(fieldType);
        }

        public void SetNumber(int tag, string option, double value)
        {
            int ierr = 0;

            gmshModelMeshFieldSetNumber.Invoke(tag, option, value, ref ierr);
        }

        public double GetNumber(int tag, string option)
        {
            int ierr = 0;
            double value = 0;

            // The result is written back through the ref argument, so if the native side leaves it
            // untouched the method returns the initial 0.
            gmshModelMeshFieldGetNumber.Invoke(tag, option, ref value, ref ierr);
            return value;
        }

        public void SetString(int tag, string option, string value)
        {
            int ierr = 0;

            gmshModelMeshFieldSetString.Invoke(tag, option, value, ref ierr);
        }

        public string GetString(int tag, string option)
        {
            int ierr = 0;

            IntPtr value = IntPtr.Zero;
            // Same ownership as GetType: the returned pointer is freed right after copying and
            // must not be used again.
            gmshModelMeshFieldGetString.Invoke(tag, option, ref value, ref ierr);

            return Memory.GetString(value);
        }

        public void SetNumbers(int tag, string option, double[] values)
        {
            int ierr = 0;

            // The array length is passed as a pointer-sized count next to the array. A null values
            // argument throws at values.Length before any native call is made.
            gmshModelMeshFieldSetNumbers.Invoke(tag, option, values, (IntPtr)values.Length, ref ierr);
        }

        public double[] GetNumbers(int tag, string option)
        {
            int ierr = 0;
            IntPtr values = IntPtr.Zero,
                   values_n = IntPtr.Zero;

            // Returns the option's list of doubles; for example, a reported count of 3 makes
            // GetObjectsData copy 3 * 8 = 24 bytes and then free the buffer.
            gmshModelMeshFieldGetNumbers.Invoke(tag, option, ref values, ref values_n, ref ierr);
            return Memory.GetObjectsData<double>(values, values_n);
        }

        public void SetAsBoundaryLayer(int tag)
        {
            int ierr = 0;

            gmshModelMeshFieldSetAsBoundaryLayer.Invoke(tag, ref ierr);
        }

        public void SetAsBackgroundMesh(int tag)
        {
            int ierr = 0;

            gmshModelMeshFieldSetAsBackgroundMesh.Invoke(tag, ref ierr);
        }

        /// <summary>
        /// Each delegate field is looked up when the instance is constructed. If GmshKernel.DLL is
        /// unset or lacks the export, GetProcAddress yields zero, the delegate creation throws, and
        /// the constructor fails.
        /// </summary>
        gmshModelMeshFieldAddFun gmshModelMeshFieldAdd = GmshKernel.GetFunction<gmshModelMeshFieldAddFun>("gmshModelMeshFieldAdd");
        gmshModelMeshFieldRemoveFun gmshModelMeshFieldRemove = GmshKernel.GetFunction<gmshModelMeshFieldRemoveFun>("gmshModelMeshFieldRemove");
        gmshModelMeshFieldListFun gmshModelMeshFieldList = GmshKernel.GetFunction<gmshModelMeshFieldListFun>("gmshModelMeshFieldList");
        gmshModelMeshFieldGetTypeFun gmshModelMeshFieldGetType = GmshKernel.GetFunction<gmshModelMeshFieldGetTypeFun>("gmshModelMeshFieldGetType");
        gmshModelMeshFieldSetNumberFun gmshModelMeshFieldSetNumber = GmshKernel.GetFunction<gmshModelMeshFieldSetNumberFun>("gmshModelMeshFieldSetNumber");
        gmshModelMeshFieldGetNumberFun gmshModelMeshFieldGetNumber = GmshKernel.GetFunction<gmshModelMeshFieldGetNumberFun>("gmshModelMeshFieldGetNumber");
        gmshModelMeshFieldSetStringFun gmshModelMeshFieldSetString = GmshKernel.GetFunction<gmshModelMeshFieldSetStringFun>("gmshModelMeshFieldSetString");
        gmshModelMeshFieldGetStringFun gmshModelMeshFieldGetString = GmshKernel.GetFunction<gmshModelMeshFieldGetStringFun>("gmshModelMeshFieldGetString");
        gmshModelMeshFieldSetNumbersFun gmshModelMeshFieldSetNumbers = GmshKernel.GetFunction<gmshModelMeshFieldSetNumbersFun>("gmshModelMeshFieldSetNumbers");
        gmshModelMeshFieldGetNumbersFun gmshModelMeshFieldGetNumbers = GmshKernel.GetFunction<gmshModelMeshFieldGetNumbersFun>("gmshModelMeshFieldGetNumbers");
        gmshModelMeshFieldSetAsBackgroundMeshFun gmshModelMeshFieldSetAsBackgroundMesh = GmshKernel.GetFunction<gmshModelMeshFieldSetAsBackgroundMeshFun>("gmshModelMeshFieldSetAsBackgroundMesh");
        gmshModelMeshFieldSetAsBoundaryLayerFun gmshModelMeshFieldSetAsBoundaryLayer = GmshKernel.GetFunction<gmshModelMeshFieldSetAsBoundaryLayerFun>("gmshModelMeshFieldSetAsBoundaryLayer");


        /// <summary>
        /// All delegates use Cdecl, and every native function takes a trailing ref int error slot.
        /// Array outputs come back as a pointer plus a pointer-sized length.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int gmshModelMeshFieldAddFun(string fieldType, int tag, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldRemoveFun(int tag, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldListFun(ref IntPtr tags, ref IntPtr tags_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldGetTypeFun(int tag, ref IntPtr fieldType, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldSetNumberFun(int tag, string option, double value, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldGetNumberFun(int tag, string option, ref double value, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldSetStringFun(int tag, string option, string value, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldGetStringFun(int tag, string option, ref IntPtr value, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldSetNumbersFun(int tag, string option, double[] values, IntPtr values_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldGetNumbersFun(int tag, string option, ref IntPtr values, ref IntPtr values_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldSetAsBackgroundMeshFun(int tag, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshFieldSetAsBoundaryLayerFun(int tag, ref int ierr);
    }
}
