/*
 * Wraps the Gmsh C API functions that act on a model, with one public method per native function.
 * When a Model is built, GmshKernel.GetFunction turns each native entry point into a delegate
 * field. Each method passes its arguments and a zeroed ierr to its delegate. Results that come
 * back as a native pointer and count are turned into managed arrays or strings by the Memory
 * helpers. Single values come back through ref parameters or the return value. The constructor
 * also creates the Mesh, Geo and Occ objects, so every Model carries all three.
 */
using System;
using System.Collections.Generic;

namespace GmshApi
{
  /// <summary>
  /// Nothing in this class names a particular model, so every call goes to the model that Gmsh
  /// holds as current at that moment.
  /// </summary>
  public class Model
  {
    // gmshModelAdd
    delegate void gmshModelAddFun (string name, ref int ierr);
    /// <summary>
    /// Field initializers run before the constructor body on every new Model, so each instance does
    /// its own lookup of every native function. Each delegate field pairs with the delegate type
    /// declared just above it.
    /// </summary>
    gmshModelAddFun gmshModelAdd = GmshKernel.GetFunction<gmshModelAddFun>("gmshModelAdd");

    // gmshModelRemove
    delegate void gmshModelRemoveFun (ref int ierr);
    gmshModelRemoveFun gmshModelRemove = GmshKernel.GetFunction<gmshModelRemoveFun>("gmshModelRemove");

    // gmshModelList
    delegate void gmshModelListFun (ref IntPtr names, ref IntPtr names_n,
                    ref int ierr);
    /// <summary>
    /// Natives that return lists write a pointer to the native data and its element count into the
    /// two ref IntPtr parameters. The count is pointer-sized, which is why it is an IntPtr and not
    /// an int.
    /// </summary>
    gmshModelListFun gmshModelList = GmshKernel.GetFunction<gmshModelListFun>("gmshModelList");

    // gmshModelGetCurrent
    delegate void gmshModelGetCurrentFun (ref IntPtr name, ref int ierr);
    gmshModelGetCurrentFun gmshModelGetCurrent = GmshKernel.GetFunction<gmshModelGetCurrentFun>("gmshModelGetCurrent");

    // gmshModelSetCurrent
    delegate void gmshModelSetCurrentFun (string name, ref int ierr);
    gmshModelSetCurrentFun gmshModelSetCurrent = GmshKernel.GetFunction<gmshModelSetCurrentFun>("gmshModelSetCurrent");

    // gmshModelGetFileName
    delegate void gmshModelGetFileNameFun (ref IntPtr fileName, ref int ierr);
    gmshModelGetFileNameFun gmshModelGetFileName = GmshKernel.GetFunction<gmshModelGetFileNameFun>("gmshModelGetFileName");

    // gmshModelSetFileName
    delegate void gmshModelSetFileNameFun (string fileName, ref int ierr);
    gmshModelSetFileNameFun gmshModelSetFileName = GmshKernel.GetFunction<gmshModelSetFileNameFun>("gmshModelSetFileName");

    // gmshModelGetEntities
    delegate void gmshModelGetEntitiesFun (ref IntPtr dimTags,
                       ref IntPtr dimTags_n, int dim,
                       ref int ierr);
    gmshModelGetEntitiesFun gmshModelGetEntities = GmshKernel.GetFunction<gmshModelGetEntitiesFun>("gmshModelGetEntities");

    // gmshModelSetEntityName
    delegate void gmshModelSetEntityNameFun (int dim, int tag, string name, ref int ierr);
    gmshModelSetEntityNameFun gmshModelSetEntityName = GmshKernel.GetFunction<gmshModelSetEntityNameFun>("gmshModelSetEntityName");

    // gmshModelGetEntityName
    delegate void gmshModelGetEntityNameFun (int dim, int tag, ref IntPtr name, ref int ierr);
    gmshModelGetEntityNameFun gmshModelGetEntityName = GmshKernel.GetFunction<gmshModelGetEntityNameFun>("gmshModelGetEntityName");

    // gmshModelRemoveEntityName
    delegate void gmshModelRemoveEntityNameFun (string name, ref int ierr);
    gmshModelRemoveEntityNameFun gmshModelRemoveEntityName = GmshKernel.GetFunction<gmshModelRemoveEntityNameFun>("gmshModelRemoveEntityName");

    // gmshModelGetBoundary
    delegate void gmshModelGetBoundaryFun (int[] dimTags, nint dimTags_n,
                       ref IntPtr outDimTags, ref IntPtr outDimTags_n,
                       int combined, int oriented, int recursive,
                       ref int ierr);
    /// <summary>
    /// Input arrays go in as a managed array plus an nint length. The combined, oriented and
    /// recursive flags go in as ints, because the native signature takes integers, not booleans.
    /// </summary>
    gmshModelGetBoundaryFun gmshModelGetBoundary = GmshKernel.GetFunction<gmshModelGetBoundaryFun>("gmshModelGetBoundary");

    // gmshModelGetAdjacencies
    delegate void gmshModelGetAdjacenciesFun (int dim, int tag,
                          ref IntPtr upward, ref IntPtr upward_n,
                          ref IntPtr downward, ref IntPtr downward_n,
                          ref int ierr);
    gmshModelGetAdjacenciesFun gmshModelGetAdjacencies = GmshKernel.GetFunction<gmshModelGetAdjacenciesFun>("gmshModelGetAdjacencies");

    // gmshModelGetBoundingBox
    delegate void gmshModelGetBoundingBoxFun (int dim, int tag,
                          ref double xmin, ref double ymin, ref double zmin,
                          ref double xmax, ref double ymax, ref double zmax,
                          ref int ierr);
    gmshModelGetBoundingBoxFun gmshModelGetBoundingBox = GmshKernel.GetFunction<gmshModelGetBoundingBoxFun>("gmshModelGetBoundingBox");

    // gmshModelGetDimension
    delegate int gmshModelGetDimensionFun (ref int ierr);
    /// <summary>
    /// Like AddDiscreteEntity and IsInside, this native returns its result as the function value,
    /// not through a ref parameter.
    /// </summary>
    gmshModelGetDimensionFun gmshModelGetDimension = GmshKernel.GetFunction<gmshModelGetDimensionFun>("gmshModelGetDimension");

    // gmshModelAddDiscreteEntity
    delegate int gmshModelAddDiscreteEntityFun (int dim, int tag, int[] boundary,
                            nint boundary_n, ref int ierr);
    gmshModelAddDiscreteEntityFun gmshModelAddDiscreteEntity = GmshKernel.GetFunction<gmshModelAddDiscreteEntityFun>("gmshModelAddDiscreteEntity");

    // gmshModelRemoveEntities
    delegate void gmshModelRemoveEntitiesFun (int[] dimTags, nint dimTags_n,
                          int recursive, ref int ierr);
    gmshModelRemoveEntitiesFun gmshModelRemoveEntities = GmshKernel.GetFunction<gmshModelRemoveEntitiesFun>("gmshModelRemoveEntities");

    // gmshModelGetType
    delegate void gmshModelGetTypeFun (int dim, int tag, ref IntPtr entityType,
                   ref int ierr);
    gmshModelGetTypeFun gmshModelGetType = GmshKernel.GetFunction<gmshModelGetTypeFun>("gmshModelGetType");

    // gmshModelGetValue
    delegate void gmshModelGetValueFun (int dim, int tag, double[] parametricCoord,
                    nint parameticCoord_n, ref IntPtr coord,
                    ref IntPtr coord_n, ref int ierr);
    gmshModelGetValueFun gmshModelGetValue = GmshKernel.GetFunction<gmshModelGetValueFun>("gmshModelGetValue");

    // gmshModelGetDerivative
    delegate void gmshModelGetDerivativeFun (int dim, int tag, double[] parametricCoord,
                         nint parametricCoord_n, ref IntPtr derivatives,
                         ref IntPtr derivatives_n, ref int ierr);
    gmshModelGetDerivativeFun gmshModelGetDerivative = GmshKernel.GetFunction<gmshModelGetDerivativeFun>("gmshModelGetDerivative");

    // gmshModelGetSecondDerivative
    delegate void gmshModelGetSecondDerivativeFun (int dim, int tag, double[] parametricCoord,
                         nint parametricCoord_n, ref IntPtr derivatives,
                         ref IntPtr derivatives_n, ref int ierr);
    gmshModelGetSecondDerivativeFun gmshModelGetSecondDerivative = GmshKernel.GetFunction<gmshModelGetSecondDerivativeFun>("gmshModelGetSecondDerivative");

    // gmshModelGetCurvature
    delegate void gmshModelGetCurvatureFun (int dim, int tag, double[] parametricCoord,
                        nint parametricCoord_n,
                        ref IntPtr curvatures, ref IntPtr curvatures_n,
                        ref int ierr);
    gmshModelGetCurvatureFun gmshModelGetCurvature = GmshKernel.GetFunction<gmshModelGetCurvatureFun>("gmshModelGetCurvature");

    // gmshModelGetNormal
    delegate void gmshModelGetNormalFun (int tag, double[] pametricCoord,
                     nint parametricCoord_n,
                     ref IntPtr normals, ref IntPtr normals_n,
                     ref int ierr);
    /// <summary>
    /// This native takes a tag but no dimension, because normals are only asked of a surface.
    /// </summary>
    gmshModelGetNormalFun gmshModelGetNormal = GmshKernel.GetFunction<gmshModelGetNormalFun>("gmshModelGetNormal");

    // gmshModelGetParametrization
    delegate void gmshModelGetParametrizationFun (int dim, int tag, double[] coord, nint coord_n,
                          ref IntPtr parametricCoord, ref IntPtr parametricCoord_n,
                          ref int ierr);
    gmshModelGetParametrizationFun gmshModelGetParametrization = GmshKernel.GetFunction<gmshModelGetParametrizationFun>("gmshModelGetParametrization");

    // gmshModelGetParametrizationBounds
    delegate void gmshModelGetParametrizationBoundsFun (int dim, int tag,
                                ref IntPtr min, ref IntPtr min_n,
                                ref IntPtr max, ref IntPtr max_n,
                                ref int ierr);
    gmshModelGetParametrizationBoundsFun gmshModelGetParametrizationBounds = GmshKernel.GetFunction<gmshModelGetParametrizationBoundsFun>("gmshModelGetParametrizationBounds");

    // gmshModelIsInside
    delegate int gmshModelIsInsideFun (int dim, int tag, double[] coord, nint coord_n,
                   int parametric, ref int ierr);
    gmshModelIsInsideFun gmshModelIsInside = GmshKernel.GetFunction<gmshModelIsInsideFun>("gmshModelIsInside");

    // gmshModelGetClosestPoint
    delegate void gmshModelGetClosestPointFun (int dim, int tag,
                   double[] coord, nint coord_n,
                   ref IntPtr closestCoord, ref IntPtr closestCoord_n,
                   ref IntPtr parametricCoord, ref IntPtr parametricCoord_n,
                   ref int ierr);
    gmshModelGetClosestPointFun gmshModelGetClosestPoint = GmshKernel.GetFunction<gmshModelGetClosestPointFun>("gmshModelGetClosestPoint");

    // gmshModelReparametrizeOnSurface
    delegate void gmshModelReparametrizeOnSurfaceFun (int dim, int tag, double[] parametricCoord,
                          nint parametricCoord_n, int surfaceTag,
                          ref IntPtr surfaceParametricCoord,
                          ref IntPtr surfaceParametricCoord_n,
                          int which, ref int ierr);
    gmshModelReparametrizeOnSurfaceFun gmshModelReparametrizeOnSurface = GmshKernel.GetFunction<gmshModelReparametrizeOnSurfaceFun>("gmshModelReparametrizeOnSurface");

    // gmshModelSetCoordinates
    delegate void gmshModelSetCoordinatesFun (int tag, double x, double y, double z,
                      ref int ierr);
    gmshModelSetCoordinatesFun gmshModelSetCoordinates = GmshKernel.GetFunction<gmshModelSetCoordinatesFun>("gmshModelSetCoordinates");

    // gmshModelSetAttribute
    delegate void gmshModelSetAttributeFun (string name, string[] values, nint values_n, ref int ierr);
    gmshModelSetAttributeFun gmshModelSetAttribute = GmshKernel.GetFunction<gmshModelSetAttributeFun>("gmshModelSetAttribute");

    // gmshModelGetAttribute
    delegate void gmshModelGetAttributeFun (string name, ref IntPtr values, ref IntPtr values_n, ref int ierr);
    gmshModelGetAttributeFun gmshModelGetAttribute = GmshKernel.GetFunction<gmshModelGetAttributeFun>("gmshModelGetAttribute");

    // gmshModelGetAttributeNames
    delegate void gmshModelGetAttributeNamesFun (ref IntPtr names, ref IntPtr names_n, ref int ierr);
    gmshModelGetAttributeNamesFun gmshModelGetAttributeNames = GmshKernel.GetFunction<gmshModelGetAttributeNamesFun>("gmshModelGetAttributeNames");

    // gmshModelRemoveAttribute
    delegate void gmshModelRemoveAttributeFun (string name, ref int ierr);
    gmshModelRemoveAttributeFun gmshModelRemoveAttribute = GmshKernel.GetFunction<gmshModelRemoveAttributeFun>("gmshModelRemoveAttribute");

    /// <summary>
    /// These three properties are assigned only in the constructor, so a Model keeps the same Mesh,
    /// Geo and Occ for its whole lifetime.
    /// </summary>
    public Mesh Mesh { get; private set; }
    public Geo Geo { get; private set; }
    public Occ Occ { get; private set; }

    public Model()
    {
      Mesh = new Mesh();
      Geo = new Geo();
      Occ = new Occ();
    }

    public void Add (string name)
    {
      // ierr starts at 0, so a nonzero value after the call can only have been written by the
      // native side.
      var ierr = 0;
      gmshModelAdd(name, ref ierr);
      // The exception message carries the requested name and the native error code.
      if (ierr != 0) throw new Exception($"Gmsh: модель {name} не создана, ошибка {ierr}");
    }

    public void Remove ()
    {
      var ierr = 0;
      gmshModelRemove(ref ierr);
    }

    public string[] List ()
    {
      var ierr = 0;
      // Both out pointers start as IntPtr.Zero, and the native call replaces them with the list
      // data and its count.
      var names = IntPtr.Zero;
      var names_n = IntPtr.Zero;
      gmshModelList(ref names, ref names_n, ref ierr);
      // Memory.GetArrayOfString builds the managed string array from the pointer and count that
      // gmshModelList wrote.
      return Memory.GetArrayOfString(names, names_n);
    }

    public string GetCurrent ()
    {
      var ierr = 0;
      var namePtr = IntPtr.Zero;
      gmshModelGetCurrent(ref namePtr, ref ierr);
      // The name comes back as a native string pointer, and Memory.GetString turns it into a
      // managed string.
      return Memory.GetString(namePtr);
    }

    public void SetCurrent (string name)
    {
      var ierr = 0;
      gmshModelSetCurrent(name, ref ierr);
    }

    public string GetFileName ()
    {
      var ierr = 0;
      var fileNamePtr = IntPtr.Zero;
      gmshModelGetFileName(ref fileNamePtr, ref ierr);
      return Memory.GetString(fileNamePtr);
    }

    public void SetFileName (string fileName)
    {
      var ierr = 0;
      gmshModelSetFileName(fileName, ref ierr);
    }

    /// <summary>
    /// dim defaults to -1, which by Gmsh's convention asks for entities of all dimensions. The
    /// result is flat, with alternating dim and tag values. Points 1 and 2 plus curve 5 come back
    /// as {0, 1, 0, 2, 1, 5}.
    /// </summary>
    public int[] GetEntities (int dim = -1)
    {
      var ierr = 0;
      var dimTags = IntPtr.Zero;
      var dimTags_n = IntPtr.Zero;
      gmshModelGetEntities(ref dimTags, ref dimTags_n, dim, ref ierr);
      // ierr is checked before the output pointers are read, so a failed call throws instead of
      // converting them.
      if (ierr != 0) throw new Exception($"Gmsh: сущности размерности {dim} не получены, ошибка {ierr}");
      return Memory.GetObjectsData<int>(dimTags, dimTags_n);
    }

    public void SetEntityName (int dim, int tag, string name)
    {
      var ierr = 0;
      gmshModelSetEntityName(dim, tag, name, ref ierr);
    }

    public string GetEntityName (int dim, int tag)
    {
      var ierr = 0;
      var name= IntPtr.Zero ;
      gmshModelGetEntityName(dim, tag, ref name, ref ierr);
      // The same pointer-to-string conversion as GetCurrent, here for the name given to entity
      // (dim, tag).
      return Memory.GetString(name);
    }

    public void RemoveEntityName (string name)
    {
      var ierr = 0;
      gmshModelRemoveEntityName(name, ref ierr);
    }

    /// <summary>
    /// dimTags uses the flat dim, tag layout returned by GetEntities. Its full Length, not the
    /// number of pairs, is passed as the size, so {2, 1, 2, 3} sends 4. Each bool becomes 1 or 0
    /// through Convert.ToInt32, so the defaults send combined=1, oriented=1 and recursive=0.
    /// </summary>
    public int[] GetBoundary (int[] dimTags,
       bool combined = true, bool oriented = true, bool recursive = false)
    {
      var ierr = 0;
      var outDimTags = IntPtr.Zero;
      var outDimTags_n = IntPtr.Zero;
      gmshModelGetBoundary(dimTags, dimTags.Length, ref outDimTags, ref outDimTags_n,
                            Convert.ToInt32(combined), Convert.ToInt32(oriented), Convert.ToInt32(recursive), ref ierr);
      if (ierr != 0) throw new Exception($"Gmsh: граница не получена, ошибка {ierr}");
      // The output uses the same flat dim, tag layout as the input, built from the pointer and
      // count the native call wrote.
      return Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
    }

    /// <summary>
    /// Item1 holds the upward adjacencies and Item2 the downward ones. Each is converted from its
    /// own pointer and count. Gmsh fills them with tags of dimension dim+1 and dim-1, not with dim,
    /// tag pairs.
    /// </summary>
    public Tuple<int[], int[]> GetAdjacencies (int dim, int tag)
    {
      var ierr = 0;
      var upward = IntPtr.Zero;
      var upward_n = IntPtr.Zero;
      var downward = IntPtr.Zero;
      var downward_n = IntPtr.Zero;
      gmshModelGetAdjacencies(dim, tag, ref upward, ref upward_n, ref downward, ref downward_n, ref ierr);
      var _upward = Memory.GetObjectsData<int>(upward, upward_n);
      var _downward = Memory.GetObjectsData<int>(downward, downward_n);
      return Tuple.Create(_upward, _downward);
    }

    /// <summary>
    /// The six ref doubles start at 0.0 and are filled by the native call. The tuple keeps the
    /// native order: minima in Item1 to Item3, maxima in Item4 to Item6.
    /// </summary>
    public Tuple<double, double, double, double, double, double> GetBoundingBox (int dim, int tag)
    {
      var ierr = 0;
      var xmin = 0.0;
      var ymin = 0.0;
      var zmin = 0.0;
      var xmax = 0.0;
      var ymax = 0.0;
      var zmax = 0.0;
      gmshModelGetBoundingBox(dim, tag, ref xmin, ref ymin, ref zmin, ref xmax, ref ymax, ref zmax, ref ierr);
      return Tuple.Create(xmin, ymin, zmin, xmax, ymax, zmax);
    }

    public int GetDimension ()
    {
      var ierr = 0;
      // The dimension is the native return value and is returned as is.
      return gmshModelGetDimension(ref ierr);
    }

    /// <summary>
    /// A null boundary is replaced by an empty array, so boundary.Length is defined and the native
    /// call receives a count of 0. The default tag of -1 leaves the choice of tag to Gmsh. The
    /// returned int is the entity's tag, handed back only after ierr has been checked.
    /// </summary>
    public  int AddDiscreteEntity (int dim, int tag = -1, int[] boundary = null)
    {
      var ierr = 0;
      boundary = boundary ?? new int[]{};
      var e = gmshModelAddDiscreteEntity(dim, tag, boundary, boundary.Length, ref ierr);
      if (ierr != 0) throw new Exception($"Gmsh: дискретная сущность размерности {dim} не создана, ошибка {ierr}");
      return e;
    }

    public void RemoveEntities (int[] dimTags, bool recursive = false)
    {
      var ierr = 0;
      // dimTags is a flat dim, tag array passed with its full Length. recursive is sent as 1 or 0.
      gmshModelRemoveEntities(dimTags, dimTags.Length, Convert.ToInt32(recursive), ref ierr);
    }

    /// <summary>
    /// This overloads object.GetType by parameter list, so GetType() with no arguments still
    /// returns the System.Type of the Model. This version returns Gmsh's type string for entity
    /// (dim, tag).
    /// </summary>
    public string GetType (int dim, int tag)
    {
      var ierr = 0;
      var entityType = IntPtr.Zero;
      gmshModelGetType(dim, tag, ref entityType, ref ierr);
      return Memory.GetString(entityType);
    }

    /// <summary>
    /// parametricCoord holds dim values per point: one u per point on a curve, or u, v pairs on a
    /// surface. Its Length is passed as the count. The result has x, y, z per point, so the curve
    /// parameters {0.0, 0.5} give six doubles.
    /// </summary>
    public double[] GetValue (int dim, int tag, double[] parametricCoord)
    {
      var ierr = 0;
      var coord = IntPtr.Zero;
      var coord_n = IntPtr.Zero;
      gmshModelGetValue(dim, tag, parametricCoord, parametricCoord.Length, ref coord, ref coord_n, ref ierr);
      return Memory.GetObjectsData<double>(coord, coord_n);
    }

    /// <summary>
    /// The input layout is the same as in GetValue. For a curve each point yields one x, y, z
    /// derivative. For a surface each point yields two, one along u and one along v, so six doubles
    /// per point.
    /// </summary>
    public double[] GetDerivative (int dim, int tag, double[] parametricCoord)
    {
      var ierr = 0;
      var derivatives = IntPtr.Zero;
      var derivatives_n = IntPtr.Zero;
      gmshModelGetDerivative(dim, tag, parametricCoord, parametricCoord.Length, ref derivatives, ref derivatives_n, ref ierr);
      return Memory.GetObjectsData<double>(derivatives, derivatives_n);
    }

    /// <summary>
    /// The input layout is the same as in GetDerivative. The native call sets how many values each
    /// point contributes, and Memory.GetObjectsData copies whatever count it reports.
    /// </summary>
    public double[] GetSecondDerivative (int dim, int tag, double[] parametricCoord)
    {
      var ierr = 0;
      var derivatives = IntPtr.Zero;
      var derivatives_n = IntPtr.Zero;
      gmshModelGetSecondDerivative(dim, tag, parametricCoord, parametricCoord.Length, ref derivatives, ref derivatives_n, ref ierr);
      return Memory.GetObjectsData<double>(derivatives, derivatives_n);
    }

    /// <summary>
    /// Gmsh returns one curvature value per parametric point, so the result length equals the
    /// number of points, not parametricCoord.Length on a surface.
    /// </summary>
    public double[] GetCurvature (int dim, int tag, double[] parametricCoord)
    {
      var ierr = 0;
      var curvatures = IntPtr.Zero;
      var curvatures_n = IntPtr.Zero;
      gmshModelGetCurvature(dim, tag, parametricCoord, parametricCoord.Length, ref curvatures, ref curvatures_n, ref ierr);
      return Memory.GetObjectsData<double>(curvatures, curvatures_n);
    }

    /// <summary>
    /// Only a surface tag is passed. parametricCoord holds u, v pairs, and the result has one x, y,
    /// z normal per pair, so {0.2, 0.3, 0.5, 0.5} gives six doubles.
    /// </summary>
    public double[] GetNormal (int tag, double[] parametricCoord)
    {
      var ierr = 0;
      var normals = IntPtr.Zero;
      var normals_n = IntPtr.Zero;
      gmshModelGetNormal(tag, parametricCoord, parametricCoord.Length, ref normals, ref normals_n, ref ierr);
      return Memory.GetObjectsData<double>(normals, normals_n);
    }

    /// <summary>
    /// This is the reverse of GetValue: coord holds x, y, z triples, and the result holds dim
    /// parametric values per point.
    /// </summary>
    public double[] GetParametrization (int dim, int tag, double[] coord)
    {
      var ierr = 0;
      var parametricCoord = IntPtr.Zero;
      var parametricCoord_n = IntPtr.Zero;
      gmshModelGetParametrization(dim, tag, coord, coord.Length, ref parametricCoord, ref parametricCoord_n, ref ierr);
      return Memory.GetObjectsData<double>(parametricCoord, parametricCoord_n);
    }

    /// <summary>
    /// Item1 holds the lower bounds and Item2 the upper bounds, each with one value per parametric
    /// direction of the entity. They are converted from separate pointer and count pairs.
    /// </summary>
    public Tuple<double[], double[]> GetParametrizationBounds (int dim, int tag)
    {
      var ierr = 0;
      var min = IntPtr.Zero;
      var min_n = IntPtr.Zero;
      var max = IntPtr.Zero;
      var max_n = IntPtr.Zero;
      gmshModelGetParametrizationBounds(dim, tag, ref min, ref min_n, ref max, ref max_n, ref ierr);
      var _min = Memory.GetObjectsData<double>(min, min_n);
      var _max = Memory.GetObjectsData<double>(max, max_n);
      return Tuple.Create(_min, _max);
    }

    /// <summary>
    /// The native int is returned unchanged. parametric=true sends 1, which tells Gmsh that coord
    /// holds parametric coordinates and not x, y, z.
    /// </summary>
    public int IsInside (int dim, int tag, double[] coord, bool parametric = false)
    {
      var ierr = 0;
      return gmshModelIsInside(dim, tag, coord, coord.Length, Convert.ToInt32(parametric), ref ierr);
    }

    /// <summary>
    /// Item1 holds the x, y, z of the closest points on the entity, and Item2 holds their
    /// parametric coordinates. Both are converted from separate pointer and count pairs.
    /// </summary>
    public Tuple<double[], double[]> GetClosestPoint (int dim, int tag, double[] coord)
    {
      var ierr = 0;
      var closestCoord = IntPtr.Zero;
      var closestCoord_n = IntPtr.Zero;
      var parametricCoord = IntPtr.Zero;
      var parametricCoord_n = IntPtr.Zero;
      gmshModelGetClosestPoint(dim, tag, coord, coord.Length, ref closestCoord, ref closestCoord_n, ref parametricCoord, ref parametricCoord_n, ref ierr);
      var _closestCoord = Memory.GetObjectsData<double>(closestCoord, closestCoord_n);
      var _parametricCoord = Memory.GetObjectsData<double>(parametricCoord, parametricCoord_n);
      return Tuple.Create(_closestCoord, _parametricCoord);
    }

    /// <summary>
    /// Maps parametric coordinates on entity (dim, tag) to u, v pairs on surface surfaceTag. which
    /// is passed to the native call unchanged, and defaults to 0.
    /// </summary>
    public double[] ReparametrizeOnSurface (int dim, int tag, double[] parametricCoord, int surfaceTag, int which = 0)
    {
      var ierr = 0;
      var surfaceParametricCoord = IntPtr.Zero;
      var surfaceParametricCoord_n = IntPtr.Zero;
      gmshModelReparametrizeOnSurface(dim, tag, parametricCoord, parametricCoord.Length, surfaceTag, ref surfaceParametricCoord,
                                          ref surfaceParametricCoord_n, which, ref ierr);
      return Memory.GetObjectsData<double>(surfaceParametricCoord, surfaceParametricCoord_n);
    }

    /// <summary>
    /// Moves the point entity identified by tag to (x, y, z). No dimension is passed.
    /// </summary>
    public void SetCoordinates (int tag, double x, double y, double z)
    {
      var ierr = 0;
      gmshModelSetCoordinates(tag, x, y, z, ref ierr);
    }

    public void SetAttribute (string name, string[] values)
    {
      var ierr = 0;
      // values.Length is passed as the number of strings to store under name.
      gmshModelSetAttribute(name, values, values.Length, ref ierr);
    }

    public string[] GetAttribute (string name)
    {
      var ierr = 0;
      var values = IntPtr.Zero;
      var values_n = IntPtr.Zero;
      gmshModelGetAttribute(name, ref values, ref values_n, ref ierr);
      // The stored values come back as a native string list and are converted the same way as in
      // List.
      return Memory.GetArrayOfString(values, values_n);
    }

    public string[] GetAttributeNames ()
    {
      var ierr = 0;
      var names = IntPtr.Zero;
      var names_n = IntPtr.Zero;
      gmshModelGetAttributeNames(ref names, ref names_n, ref ierr);
      // Returns the names of all attributes of the current model, converted from the native
      // pointer and count.
      return Memory.GetArrayOfString(names, names_n);
    }

    public void RemoveAttribute (string name)
    {
      var ierr = 0;
      // Removes the attribute stored under name.
      gmshModelRemoveAttribute(name, ref ierr);
    }
  }
}
