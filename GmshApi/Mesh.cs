/*
 * Wraps the gmsh C library's mesh functions for the current model. Each public method sets an
 * error slot to zero and converts its managed arguments: null tag arrays become empty ones, bools
 * become 0 or 1, enums become their names and array lengths become IntPtr counts. It then calls a
 * delegate that GmshKernel resolved by symbol name when the Mesh was constructed. Results come
 * back as native pointers with counts, and the Memory helper turns them into managed arrays,
 * jagged arrays or strings. The Field property holds a Field created together with each Mesh.
 */
using System;
using System.Runtime.InteropServices;

namespace GmshApi
{
    /// <summary>
    /// Mesh operations of the current model.
    /// </summary>
    public class Mesh
    {
        /// <summary>
        /// Created once per Mesh by its initializer; the private setter keeps callers from
        /// replacing it.
        /// </summary>
        public Field Field { get; private set; } = new Field();

        /// <summary>
        /// Generates the mesh of the current model up to dimension dim: 1 for curves, 2 for
        /// surfaces, 3 for volumes.
        /// </summary>
        public void Generate(int dim)
        {
            // Every wrapper starts the native error slot at zero and passes it by reference so the
            // library can write into it.
            int ierr = 0;
            gmshModelMeshGenerate.Invoke(dim, ref ierr);
        }

        /// <summary>
        /// Clears the mesh of the given entities (flat dim, tag pairs), or of the whole model when
        /// none are given.
        /// </summary>
        public void Clear(int[] dimTags = null)
        {
            int ierr = 0;
            // A null array becomes an empty one, so the library gets a valid pointer with a count
            // of zero, which is the whole-model case.
            dimTags ??= new int[0];
            // The count is the number of ints, not of pairs, so two entities give a length of 4.
            gmshModelMeshClear.Invoke(dimTags, (IntPtr)dimTags.Length, ref ierr);
        }

        /// <summary>
        /// Takes no input besides the error slot; gmsh works on the current model.
        /// </summary>
        public void ImportStl()
        {
            int ierr = 0;
            gmshModelMeshImportStl.Invoke(ref ierr);
        }

        /// <summary>
        /// Node tags and their coordinates, three per node.
        /// </summary>
        public Tuple<nint[], double[]> GetNodes(int dim = -1, int tag = -1, bool includeBoundary = false)
        {
            int ierr = 0;
            // The native call allocates each result buffer and writes its pointer and element
            // count into these slots, which all start at zero.
            IntPtr nodeTags = IntPtr.Zero, nodeTags_n = IntPtr.Zero,
                   coord = IntPtr.Zero, coord_n = IntPtr.Zero,
                   parametricCoord = IntPtr.Zero, parametricCoord_n = IntPtr.Zero;
            // A dim and tag of -1 select every entity. includeBoundary is sent as 1 or 0, and the
            // 0 after it asks for no parametric coordinates.
            gmshModelMeshGetNodes.Invoke(ref nodeTags, ref nodeTags_n, ref coord, ref coord_n, ref parametricCoord, ref parametricCoord_n,
                dim, tag, includeBoundary ? 1 : 0, 0, ref ierr);
            // Parametric coordinates are not asked for; whatever buffer came back is released.
            Memory.Free(parametricCoord);
            // Tags and coordinates line up by position: node i has its coordinates at 3i, 3i+1 and
            // 3i+2, so two nodes give six doubles.
            return Tuple.Create(Memory.GetObjectsData<nint>(nodeTags, nodeTags_n), Memory.GetObjectsData<double>(coord, coord_n));
        }

        /// <summary>
        /// Element types, and for each type its element tags and node tags.
        /// </summary>
        public Tuple<int[], nint[][], nint[][]> GetElements(int dim = -1, int tag = -1)
        {
            int ierr = 0;
            // The _n slots of tags receive per-type length arrays and the _nn slots the number of
            // types, which is how the C interface returns vectors of vectors.
            IntPtr elementTypes = IntPtr.Zero, elementTypes_n = IntPtr.Zero,
                   elementTags = IntPtr.Zero, elementTags_n = IntPtr.Zero, elementTags_nn = IntPtr.Zero,
                   nodeTags = IntPtr.Zero, nodeTags_n = IntPtr.Zero, nodeTags_nn = IntPtr.Zero;
            gmshModelMeshGetElements.Invoke(ref elementTypes, ref elementTypes_n, ref elementTags, ref elementTags_n, ref elementTags_nn,
                ref nodeTags, ref nodeTags_n, ref nodeTags_nn, dim, tag, ref ierr);
            // All three results are indexed by element type: entry k of both jagged arrays belongs
            // to elementTypes[k], and its node tags come in blocks of that type's node count.
            return Tuple.Create(Memory.GetObjectsData<int>(elementTypes, elementTypes_n),
                Memory.GetArrayOfObjectsData<nint>(elementTags, elementTags_nn, elementTags_n),
                Memory.GetArrayOfObjectsData<nint>(nodeTags, nodeTags_nn, nodeTags_n));
        }

        /// <summary>
        /// The numeric outputs are written straight into the ElementProperties fields by reference.
        /// The name and the reference coordinates arrive as native buffers and are converted after
        /// the call.
        /// </summary>
        public ElementProperties GetElementProperties(int elementType)
        {
            int ierr = 0;
            IntPtr elementName = IntPtr.Zero, coords = IntPtr.Zero, coords_n = IntPtr.Zero;
            var properties = new ElementProperties();
            gmshModelMeshGetElementProperties.Invoke(elementType, ref elementName, ref properties.dim, ref properties.order,
                ref properties.numNodes, ref coords, ref coords_n, ref properties.numPrimaryNodes, ref ierr);
            properties.elementName = Memory.GetString(elementName);
            properties.coords_n = coords_n.ToInt32();
            properties.coords = Memory.GetObjectsData<double>(coords, coords_n);
            return properties;
        }

        /// <summary>
        /// Type, node tags, and the dimension and tag of the entity that holds the element.
        /// </summary>
        public Tuple<int, nint[], int, int> GetElement(nint elementTag)
        {
            int ierr = 0, elementType = 0, dim = 0, tag = 0;
            IntPtr nodeTags = IntPtr.Zero, nodeTags_n = IntPtr.Zero;
            // The element tag is native-sized to match the size_t tags of the C interface.
            gmshModelMeshGetElement.Invoke(elementTag, ref elementType, ref nodeTags, ref nodeTags_n, ref dim, ref tag, ref ierr);
            return Tuple.Create(elementType, Memory.GetObjectsData<nint>(nodeTags, nodeTags_n), dim, tag);
        }

        public void SetVisibility(nint[] elementTags, int value)
        {
            int ierr = 0;
            // elementTags must not be null, because its Length is read for the count; unlike
            // Clear, there is no empty default.
            gmshModelMeshSetVisibility.Invoke(elementTags, (IntPtr)elementTags.Length, value, ref ierr);
        }

        /// <summary>
        /// angle and curveAngle are in radians, so the default curveAngle of Math.PI is 180
        /// degrees; each bool is sent as 1 or 0.
        /// </summary>
        public void ClassifySurfaces(double angle, bool boundary = true, bool forReparametrization = false, double curveAngle = Math.PI, bool exportDiscrete = true)
        {
            int ierr = 0;
            gmshModelMeshClassifySurfaces.Invoke(angle, boundary ? 1 : 0, forReparametrization ? 1 : 0, curveAngle, exportDiscrete ? 1 : 0, ref ierr);
        }

        public void CreateGeometry(int[] dimTags = null)
        {
            int ierr = 0;
            // A null array becomes an empty one, which gmsh reads as all discrete entities.
            dimTags ??= new int[0];
            gmshModelMeshCreateGeometry.Invoke(dimTags, (IntPtr)dimTags.Length, ref ierr);
        }

        /// <summary>
        /// Every tag in tags has dimension dim and is embedded in the entity (inDim, inTag), so
        /// only the tags and their count are sent.
        /// </summary>
        public void Embed(int dim, int[] tags, int inDim, int inTag)
        {
            int ierr = 0;
            gmshModelMeshEmbed.Invoke(dim, tags, (IntPtr)tags.Length, inDim, inTag, ref ierr);
        }

        /// <summary>
        /// Entities embedded in the given one, as flat dim, tag pairs.
        /// </summary>
        public int[] GetEmbedded(int dim, int tag)
        {
            int ierr = 0;
            IntPtr dimTags = IntPtr.Zero, dimTags_n = IntPtr.Zero;
            gmshModelMeshGetEmbedded.Invoke(dim, tag, ref dimTags, ref dimTags_n, ref ierr);
            // Dimensions and tags alternate, so point 5 and curve 2 come back as 0, 5, 1, 2.
            return Memory.GetObjectsData<int>(dimTags, dimTags_n);
        }

        /// <summary>
        /// The same size is applied to every entity in dimTags; gmsh acts on points (dimension 0).
        /// </summary>
        public void SetSize(int[] dimTags, double size)
        {
            int ierr = 0;
            gmshModelMeshSetSize.Invoke(dimTags, (IntPtr)dimTags.Length, size, ref ierr);
        }

        /// <summary>
        /// One size comes back per dim, tag pair, in input order, so four ints give two sizes.
        /// </summary>
        public double[] GetSizes(int[] dimTags)
        {
            int ierr = 0;
            IntPtr sizes = IntPtr.Zero, sizes_n = IntPtr.Zero;
            gmshModelMeshGetSizes.Invoke(dimTags, (IntPtr)dimTags.Length, ref sizes, ref sizes_n, ref ierr);
            return Memory.GetObjectsData<double>(sizes, sizes_n);
        }

        /// <summary>
        /// Marks the entity (dim, tag) for recombination, which gmsh uses to turn triangles into
        /// quadrangles.
        /// </summary>
        public void SetRecombine(int dim, int tag)
        {
            int ierr = 0;
            gmshModelMeshSetRecombine.Invoke(dim, tag, ref ierr);
        }

        public void SetTransfiniteCurve(int tag, int numNodes, MeshType meshType = MeshType.Progression, double coef = 1)
        {
            int ierr = 0;
            // ToString sends the enum member's name, Progression by default, so member names must
            // be spellings gmsh accepts. A coef of 1 with a progression spaces the nodes evenly.
            gmshModelMeshSetTransfiniteCurve.Invoke(tag, numNodes, meshType.ToString(), coef, ref ierr);
        }

        public void SetTransfiniteSurface(int tag, Arrangement arrangement = Arrangement.Left, int[] cornerTags = null)
        {
            int ierr = 0;
            cornerTags ??= new int[0];
            // The arrangement is sent by name, Left by default; an empty cornerTags lets gmsh pick
            // the corners itself.
            gmshModelMeshSetTransfiniteSurface.Invoke(tag, arrangement.ToString(), cornerTags, (IntPtr)cornerTags.Length, ref ierr);
        }

        public void SetTransfiniteVolume(int tag, int[] cornerTags = null)
        {
            int ierr = 0;
            cornerTags ??= new int[0];
            // An empty cornerTags again leaves the choice of corners to gmsh.
            gmshModelMeshSetTransfiniteVolume.Invoke(tag, cornerTags, (IntPtr)cornerTags.Length, ref ierr);
        }

        /// <summary>
        /// These delegates are resolved when each Mesh is constructed, so creating one before the
        /// library is loaded fails.
        /// </summary>
        gmshModelMeshGenerateFun gmshModelMeshGenerate = GmshKernel.GetFunction<gmshModelMeshGenerateFun>("gmshModelMeshGenerate");
        gmshModelMeshClearFun gmshModelMeshClear = GmshKernel.GetFunction<gmshModelMeshClearFun>("gmshModelMeshClear");
        gmshModelMeshImportStlFun gmshModelMeshImportStl = GmshKernel.GetFunction<gmshModelMeshImportStlFun>("gmshModelMeshImportStl");
        gmshModelMeshGetNodesFun gmshModelMeshGetNodes = GmshKernel.GetFunction<gmshModelMeshGetNodesFun>("gmshModelMeshGetNodes");
        gmshModelMeshGetElementsFun gmshModelMeshGetElements = GmshKernel.GetFunction<gmshModelMeshGetElementsFun>("gmshModelMeshGetElements");
        gmshModelMeshGetElementPropertiesFun gmshModelMeshGetElementProperties = GmshKernel.GetFunction<gmshModelMeshGetElementPropertiesFun>("gmshModelMeshGetElementProperties");
        gmshModelMeshGetElementFun gmshModelMeshGetElement = GmshKernel.GetFunction<gmshModelMeshGetElementFun>("gmshModelMeshGetElement");
        gmshModelMeshSetVisibilityFun gmshModelMeshSetVisibility = GmshKernel.GetFunction<gmshModelMeshSetVisibilityFun>("gmshModelMeshSetVisibility");
        gmshModelMeshClassifySurfacesFun gmshModelMeshClassifySurfaces = GmshKernel.GetFunction<gmshModelMeshClassifySurfacesFun>("gmshModelMeshClassifySurfaces");
        gmshModelMeshCreateGeometryFun gmshModelMeshCreateGeometry = GmshKernel.GetFunction<gmshModelMeshCreateGeometryFun>("gmshModelMeshCreateGeometry");
        gmshModelMeshEmbedFun gmshModelMeshEmbed = GmshKernel.GetFunction<gmshModelMeshEmbedFun>("gmshModelMeshEmbed");
        gmshModelMeshGetEmbeddedFun gmshModelMeshGetEmbedded = GmshKernel.GetFunction<gmshModelMeshGetEmbeddedFun>("gmshModelMeshGetEmbedded");
        gmshModelMeshSetSizeFun gmshModelMeshSetSize = GmshKernel.GetFunction<gmshModelMeshSetSizeFun>("gmshModelMeshSetSize");
        gmshModelMeshGetSizesFun gmshModelMeshGetSizes = GmshKernel.GetFunction<gmshModelMeshGetSizesFun>("gmshModelMeshGetSizes");
        gmshModelMeshSetRecombineFun gmshModelMeshSetRecombine = GmshKernel.GetFunction<gmshModelMeshSetRecombineFun>("gmshModelMeshSetRecombine");
        gmshModelMeshSetTransfiniteCurveFun gmshModelMeshSetTransfiniteCurve = GmshKernel.GetFunction<gmshModelMeshSetTransfiniteCurveFun>("gmshModelMeshSetTransfiniteCurve");
        gmshModelMeshSetTransfiniteSurfaceFun gmshModelMeshSetTransfiniteSurface = GmshKernel.GetFunction<gmshModelMeshSetTransfiniteSurfaceFun>("gmshModelMeshSetTransfiniteSurface");
        gmshModelMeshSetTransfiniteVolumeFun gmshModelMeshSetTransfiniteVolume = GmshKernel.GetFunction<gmshModelMeshSetTransfiniteVolumeFun>("gmshModelMeshSetTransfiniteVolume");

        /// <summary>
        /// All entry points use the C calling convention. The int[] and nint[] parameters are
        /// passed as pointers to their first element, and the IntPtr counts stand for size_t.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGenerateFun(int dim, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshClearFun(int[] dimTags, IntPtr dimTags_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshImportStlFun(ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGetNodesFun(ref IntPtr nodeTags, ref IntPtr nodeTags_n, ref IntPtr coord, ref IntPtr coord_n,
            ref IntPtr parametricCoord, ref IntPtr parametricCoord_n, int dim, int tag, int includeBoundary, int returnParametricCoord, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGetElementsFun(ref IntPtr elementTypes, ref IntPtr elementTypes_n,
            ref IntPtr elementTags, ref IntPtr elementTags_n, ref IntPtr elementTags_nn,
            ref IntPtr nodeTags, ref IntPtr nodeTags_n, ref IntPtr nodeTags_nn, int dim, int tag, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGetElementPropertiesFun(int elementType, ref IntPtr elementName, ref int dim, ref int order,
            ref int numNodes, ref IntPtr localNodeCoord, ref IntPtr localNodeCoord_n, ref int numPrimaryNodes, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGetElementFun(nint elementTag, ref int elementType, ref IntPtr nodeTags, ref IntPtr nodeTags_n,
            ref int dim, ref int tag, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshSetVisibilityFun(nint[] elementTags, IntPtr elementTags_n, int value, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshClassifySurfacesFun(double angle, int boundary, int forReparametrization, double curveAngle,
            int exportDiscrete, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshCreateGeometryFun(int[] dimTags, IntPtr dimTags_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshEmbedFun(int dim, int[] tags, IntPtr tags_n, int inDim, int inTag, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGetEmbeddedFun(int dim, int tag, ref IntPtr dimTags, ref IntPtr dimTags_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshSetSizeFun(int[] dimTags, IntPtr dimTags_n, double size, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshGetSizesFun(int[] dimTags, IntPtr dimTags_n, ref IntPtr sizes, ref IntPtr sizes_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshSetRecombineFun(int dim, int tag, ref int ierr);

        /// <summary>
        /// The string parameter is marshalled as a null-terminated ANSI string, the default for
        /// string arguments of delegates.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshSetTransfiniteCurveFun(int tag, int numNodes, string meshType, double coef, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshSetTransfiniteSurfaceFun(int tag, string arrangement, int[] cornerTags, IntPtr cornerTags_n, ref int ierr);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate void gmshModelMeshSetTransfiniteVolumeFun(int tag, int[] cornerTags, IntPtr cornerTags_n, ref int ierr);
    }
}
