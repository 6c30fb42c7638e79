/*
 * Wraps the Gmsh OpenCASCADE geometry kernel calls: each public method fills in defaults, converts
 * its arguments to the forms the native entry point takes, and calls a delegate field resolved
 * through GmshKernel.GetFunction. Arrays go across with a separate IntPtr count, bools as 0 or 1
 * ints, and null optional arrays as empty ones. Creation methods return the new entity tag
 * directly, while boolean operations and queries receive native pointers and counts and turn them
 * into managed arrays through Memory. Dimension and tag pairs travel as flat int arrays. Entities
 * made here reach the rest of the model only after Synchronize is called.
 */
namespace GmshApi {
    using System;

    /// <summary>
    /// All delegate fields below are instance fields, so constructing an Occ resolves every entry
    /// point again through GmshKernel.GetFunction; the public methods rely on those fields already
    /// being set.
    /// </summary>
    public class Occ {
        // gmsh.model.occ.addPoint(x, y, z, meshSize = 0., tag = -1)
        public int AddPoint(double x, double y, double z, double meshSize = 0.0, int tag = -1) {
            // The native call reports failure through ierr rather than through its return value,
            // so ierr is passed by ref, starting at 0.
            int ierr = 0;
            // With the default tag of -1 Gmsh picks the tag itself; either way the new point's tag
            // is returned, for use by AddLine, AddCircleArc or AddSpline.
            return gmshModelOccAddPoint(x, y, z, meshSize, tag, ref ierr);
        }

        // gmsh.model.occ.addLine(startTag, endTag, tag = -1)
        public int AddLine(int startTag, int endTag, int tag = -1) {
            int ierr = 0;
            // startTag and endTag must be tags of points that already exist, such as those
            // returned by AddPoint.
            return gmshModelOccAddLine(startTag, endTag, tag, ref ierr);
        }

        // gmsh.model.occ.addCircleArc(startTag, centerTag, endTag, tag = -1)
        public int AddCircleArc(int startTag, int centerTag, int endTag, int tag = -1) {
            int ierr = 0;
            // The arc runs from startTag to endTag around the point centerTag, and all three must
            // be existing point tags.
            return gmshModelOccAddCircleArc(startTag, centerTag, endTag, tag, ref ierr);
        }

        // gmsh.model.occ.addCircle(x, y, z, r, tag = -1, angle1 = 0.,
        //                          angle2 = 2 * pi, zAxis = [], xAxis = [])
        public int AddCircle(double x, double y, double z, double r, int tag = -1, double angle1 = 0.0, double angle2 = 2 * Math.PI, double[] zAxis = null, double[] xAxis = null) {
            int ierr = 0;
            // A null axis becomes an empty array, so Length can be read and the native side
            // receives a count of 0 instead of a null pointer.
            zAxis = zAxis ?? new double[0];
            xAxis = xAxis ?? new double[0];

            // Each array is followed by its Length cast to IntPtr, the pointer-sized count type
            // the delegate declares. With the defaults angle1 = 0 and angle2 = 2 * Math.PI the
            // curve is a full circle; for example, angle2 = Math.PI gives a half circle.
            return gmshModelOccAddCircle(x, y, z, r, tag, angle1, angle2, zAxis, (IntPtr) zAxis.Length, xAxis, (IntPtr) xAxis.Length, ref ierr);
        }

        // int addSpline(const std::vector<int> & pointTags, int tag=-1, const std::vector<double> & tangents=std::vector<double>());
        public int AddSpline(int[] pointTags, int tag = -1, double[] tangents = null) {
            int ierr = 0;
            // Only tangents is optional here; a null value becomes an empty array that is sent
            // with a count of 0.
            tangents = tangents ?? new double[0];

            // pointTags has no null guard, so it must be supplied: reading Length on null throws
            // NullReferenceException before Gmsh is called.
            return gmshModelOccAddSpline(pointTags, (IntPtr) pointTags.Length, tag, tangents, (IntPtr) tangents.Length, ref ierr);
        }

        // gmsh.model.occ.addBezier(pointTags, tag = -1)
        public int AddBezier(int[] pointTags, int tag = -1) {
            int ierr = 0;
            // The point tags are the Bezier control points, passed with their count in the same
            // way as in AddSpline.
            return gmshModelOccAddBezier(pointTags, (IntPtr) pointTags.Length, tag, ref ierr);
        }

        // gmsh.model.occ.addWire(curveTags, tag = -1, checkClosed = False)
        public int AddWire(int[] curveTags, int tag = -1, bool checkClosed = false) {
            int ierr = 0;
            // Convert.ToInt32 turns checkClosed into 0 or 1 because the native flag parameter is
            // an int, not a bool.
            return gmshModelOccAddWire(curveTags, (IntPtr) curveTags.Length, tag, Convert.ToInt32(checkClosed), ref ierr);
        }

        // gmsh.model.occ.addCurveLoop(curveTags, tag = -1)
        public int AddCurveLoop(int[] curveTags, int tag = -1) {
            int ierr = 0;
            // Uses the same array-plus-count shape as AddWire but has no closure flag; the
            // returned tag names the new curve loop.
            return gmshModelOccAddCurveLoop(curveTags, (IntPtr) curveTags.Length, tag, ref ierr);
        }

        // gmsh.model.occ.addRectangle(x, y, z, dx, dy, tag = -1, roundedRadius = 0.)
        public int AddRectangle(double x, double y, double z, double dx, double dy, int tag = -1, double roundedRadius = 0.0) {
            int ierr = 0;
            // All arguments are plain values, so nothing needs converting; a roundedRadius of 0
            // keeps the corners square.
            return gmshModelOccAddRectangle(x, y, z, dx, dy, tag, roundedRadius, ref ierr);
        }

        // gmsh.model.occ.addPlaneSurface(wireTags, tag = -1)
        public int AddPlaneSurface(int[] wireTags, int tag = -1) {
            int ierr = 0;
            // wireTags holds curve loop or wire tags; in Gmsh the first one bounds the surface and
            // any further ones cut holes, so their order matters.
            return gmshModelOccAddPlaneSurface(wireTags, (IntPtr) wireTags.Length, tag, ref ierr);
        }

        // gmsh.model.occ.addSurfaceFilling(wireTag, tag = -1, pointTags = [], degree = 3, numPointsOnCurves = 15, numIter = 2, anisotropic = False, tol2d = 0.00001, tol3d = 0.0001, tolAng = 0.01, tolCurv = 0.1, maxDegree = 8, maxSegments = 9)
        //   int addSurfaceFilling
        //     (int wireTag,
        //      int tag= -1,
        //      const std::vector<int> & pointTags= std::vector<int>(),
        //      int degree= 3,
        //      int numPointsOnCurves= 15,
        //      int numIter= 2,
        //      bool anisotropic= false,
        //      double tol2d= 0.00001,
        //      double tol3d= 0.0001,
        //      double tolAng= 0.01,
        //      double tolCurv= 0.1,
        //      int maxDegree= 8,
        //      int maxSegments= 9);
        public int AddSurfaceFilling(int wireTag, int tag = -1, int[] pointTags = null, int degree = 3, int numPointsOnCurves = 15, int numIter = 2, bool anisotropic = false, double tol2d = 0.00001, double tol3d = 0.0001, double tolAng = 0.01, double tolCurv = 0.1, int maxDegree = 8, int maxSegments = 9) {
            int ierr = 0;
            // A null pointTags becomes an empty array, so a count of 0 is sent.
            pointTags = pointTags ?? new int[0];

            // Arguments follow the native order exactly: the array is followed by its count, and
            // anisotropic is sent as 0 or 1. Many neighbouring parameters share the int or double
            // type, so a reordered argument would still compile.
            return gmshModelOccAddSurfaceFilling(wireTag, tag, pointTags, (IntPtr) pointTags.Length, degree, numPointsOnCurves, numIter, Convert.ToInt32(anisotropic), tol2d, tol3d, tolAng, tolCurv, maxDegree, maxSegments, ref ierr);
        }

        // gmsh.model.occ.addBox(x, y, z, dx, dy, dz, tag = -1)
        public int AddBox(double x, double y, double z, double dx, double dy, double dz, int tag = -1) {
            int ierr = 0;
            // The box has its corner at (x, y, z) and extents dx, dy, dz; for example, AddBox(0,
            // 0, 0, 1, 2, 3) spans x from 0 to 1, y from 0 to 2 and z from 0 to 3.
            return gmshModelOccAddBox(x, y, z, dx, dy, dz, tag, ref ierr);
        }

        // gmsh.model.occ.addWedge(x, y, z, dx, dy, dz, tag = -1, ltx = 0., zAxis = [])
        public int AddWedge(double x, double y, double z, double dx, double dy, double dz, int tag = -1, double ltx = 0.0, double[] zAxis = null) {
            int ierr = 0;
            // A null zAxis becomes an empty array that is sent with a count of 0.
            zAxis = zAxis ?? new double[0];

            return gmshModelOccAddWedge(x, y, z, dx, dy, dz, tag, ltx, zAxis, (IntPtr) zAxis.Length, ref ierr);
        }

        // gmsh.model.occ.addThruSections(wireTags, tag = -1, makeSolid = True, makeRuled = False, maxDegree = -1, continuity = '', parametrization = '', smoothing = False)
        //   void addThruSections
        //     (const std::vector<int> & wireTags,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      int tag= -1,
        //      bool makeSolid= true,
        //      bool makeRuled= false,
        //      int maxDegree= -1,
        //      const std::string & continuity= "",
        //      const std::string & parametrization= "",
        //      bool smoothing= false);
        public int[] AddThruSections(int[] wireTags, int tag = -1, bool makeSolid = true, bool makeRuled = false, int maxDegree = -1, string continuity = "", string parametrization = "", bool smoothing = false) {
            int ierr = 0;
            // Both pointers start at zero; the native call sets outDimTags to point at the result
            // array and outDimTags_n to its length.
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            // The three bools become 0 or 1 ints, and the empty-string defaults for continuity and
            // parametrization are sent unchanged.
            gmshModelOccAddThruSections(wireTags, (IntPtr) wireTags.Length, ref outDimTags, ref outDimTags_n, tag, Convert.ToInt32(makeSolid), Convert.ToInt32(makeRuled), maxDegree, continuity, parametrization, Convert.ToInt32(smoothing), ref ierr);
            // The pointer and count are handed to Memory.GetObjectsData, and the int array it
            // builds is returned as flattened dimension and tag pairs.
            return Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
        }

        // gmsh.model.occ.addPipe(dimTags, wireTag, trihedron = '')
        //   void addPipe
        //     (const std::vector<std::pair<int, int> > & dimTags,
        //      int wireTag,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      const std::string & trihedron= "");
        public int[] AddPipe(int[] dimTags, int wireTag, string trihedron = "") {
            int ierr = 0;
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            // dimTags is the C++ pair vector flattened into ints, so {2, 1, 2, 5} sweeps surfaces
            // 1 and 5 along wireTag; the count sent is Length, which counts ints, not pairs.
            gmshModelOccAddPipe(dimTags, (IntPtr) dimTags.Length, wireTag, ref outDimTags, ref outDimTags_n, trihedron, ref ierr);
            return Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
        }

        // gmsh.model.occ.chamfer(volumeTags, curveTags, surfaceTags, distances, removeVolume = True)
        // void chamfer
        //     (const std::vector<int> & volumeTags,
        //      const std::vector<int> & curveTags,
        //      const std::vector<int> & surfaceTags,
        //      const std::vector<double> & distances,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      bool removeVolume= true);
        public int[] AddChamfer(int[] volumeTags, int[] curveTags, int[] surfaceTags, double[] distances, bool removeVolume = true) {
            int ierr = 0;
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            // Each of the four input arrays is followed by its own count, then come the output
            // pointer pair and removeVolume as 0 or 1.
            gmshModelOccChamfer(volumeTags, (IntPtr) volumeTags.Length, curveTags, (IntPtr) curveTags.Length, surfaceTags, (IntPtr) surfaceTags.Length, distances, (IntPtr) distances.Length, ref outDimTags, ref outDimTags_n, Convert.ToInt32(removeVolume), ref ierr);
            return Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
        }

        // gmsh.model.occ.fuse(objectDimTags, toolDimTags, tag = -1, removeObject = True, removeTool = True)
        //   void fuse
        //     (const std::vector<std::pair<int, int> > & objectDimTags,
        //      const std::vector<std::pair<int, int> > & toolDimTags,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      std::vector<std::vector<std::pair<int, int> > > & outDimTagsMap,
        //      int tag= -1,
        //      bool removeObject= true,
        //      bool removeTool= true);
        public Tuple<int[], int[][]> Fuse(int[] objectDimTags, int[] toolDimTags, int tag = -1, bool removeObject = true, bool removeTool = true) {
            int ierr = 0;
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            // The map output needs three slots, a pointer plus the _n and _nn values, all written
            // by the native call.
            IntPtr outDimTagsMap = IntPtr.Zero, outDimTagsMap_n = IntPtr.Zero, outDimTagsMap_nn = IntPtr.Zero;

            // The object and tool lists are flattened pairs, as in AddPipe; when both remove flags
            // are true, Gmsh deletes the inputs and the fused result takes their place.
            gmshModelOccFuse(objectDimTags, (IntPtr) objectDimTags.Length, toolDimTags, (IntPtr) toolDimTags.Length, ref outDimTags, ref outDimTags_n, ref outDimTagsMap, ref outDimTagsMap_n, ref outDimTagsMap_nn, tag, Convert.ToInt32(removeObject), Convert.ToInt32(removeTool), ref ierr);
            var dt = Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
            // For each input pair, objects first and then tools, the map holds the pairs that came
            // from it; _nn and _n are passed to Memory.GetArrayOfObjectsData in that order.
            var dtm = Memory.GetArrayOfObjectsData<int>(outDimTagsMap, outDimTagsMap_nn, outDimTagsMap_n);
            // Item1 holds the result pairs and Item2 holds the per-input map.
            return Tuple.Create(dt, dtm);
        }

        // gmsh.model.occ.intersect(objectDimTags, toolDimTags, tag = -1, removeObject = True, removeTool = True)
        //   void intersect
        //     (const std::vector<std::pair<int, int> > & objectDimTags,
        //      const std::vector<std::pair<int, int> > & toolDimTags,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      std::vector<std::vector<std::pair<int, int> > > & outDimTagsMap,
        //      int tag= -1,
        //      bool removeObject= true,
        //      bool removeTool= true);
        public Tuple<int[], int[][]> Intersect(int[] objectDimTags, int[] toolDimTags, int tag = -1, bool removeObject = true, bool removeTool = true) {
            int ierr = 0;
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            IntPtr outDimTagsMap = IntPtr.Zero, outDimTagsMap_n = IntPtr.Zero, outDimTagsMap_nn = IntPtr.Zero;

            // Uses the same argument layout as Fuse; the result keeps only the parts shared by the
            // objects and the tools.
            gmshModelOccIntersect(objectDimTags, (IntPtr) objectDimTags.Length, toolDimTags, (IntPtr) toolDimTags.Length, ref outDimTags, ref outDimTags_n, ref outDimTagsMap, ref outDimTagsMap_n, ref outDimTagsMap_nn, tag, Convert.ToInt32(removeObject), Convert.ToInt32(removeTool), ref ierr);
            var dt = Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
            var dtm = Memory.GetArrayOfObjectsData<int>(outDimTagsMap, outDimTagsMap_nn, outDimTagsMap_n);
            return Tuple.Create(dt, dtm);
        }

        // gmsh.model.occ.fragment(objectDimTags, toolDimTags, tag = -1, removeObject = True, removeTool = True)
        //   void fragment
        //     (const std::vector<std::pair<int, int> > & objectDimTags,
        //      const std::vector<std::pair<int, int> > & toolDimTags,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      std::vector<std::vector<std::pair<int, int> > > & outDimTagsMap,
        //      int tag= -1,
        //      bool removeObject= true,
        //      bool removeTool= true);
        public Tuple<int[], int[][]> Fragment(int[] objectDimTags, int[] toolDimTags, int tag = -1, bool removeObject = true, bool removeTool = true) {
            int ierr = 0;
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            IntPtr outDimTagsMap = IntPtr.Zero, outDimTagsMap_n = IntPtr.Zero, outDimTagsMap_nn = IntPtr.Zero;

            // Uses the same layout as Fuse; fragmenting splits all inputs where they meet so that
            // they share boundaries, and the map tells which pieces came from which input.
            gmshModelOccFragment(objectDimTags, (IntPtr) objectDimTags.Length, toolDimTags, (IntPtr) toolDimTags.Length, ref outDimTags, ref outDimTags_n, ref outDimTagsMap, ref outDimTagsMap_n, ref outDimTagsMap_nn, tag, Convert.ToInt32(removeObject), Convert.ToInt32(removeTool), ref ierr);
            var dt = Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
            var dtm = Memory.GetArrayOfObjectsData<int>(outDimTagsMap, outDimTagsMap_nn, outDimTagsMap_n);
            return Tuple.Create(dt, dtm);
        }

        // gmsh.model.occ.remove(dimTags, recursive = False)
        public void Remove(int[] dimTags, bool recursive = false) {
            int ierr = 0;
            // When recursive is sent as 1, Gmsh also removes the lower-dimensional entities that
            // bound the given ones.
            gmshModelOccRemove(dimTags, (IntPtr) dimTags.Length, Convert.ToInt32(recursive), ref ierr);
        }

        // gmsh.model.occ.removeAllDuplicates()
        public void RemoveAllDuplicates() {
            int ierr = 0;
            // Takes no input, because Gmsh merges coincident entities across the whole OpenCASCADE
            // model.
            gmshModelOccRemoveAllDuplicates(ref ierr);
        }

        // gmsh.model.occ.importShapes(fileName, highestDimOnly = True, format = "")
        //   void importShapes
        //     (const std::string & fileName,
        //      std::vector<std::pair<int, int> > & outDimTags,
        //      bool highestDimOnly= true,
        //      const std::string & format= "");
        public int[] ImportShapes(string fileName, bool highestDimOnly = true, string format = "") {
            int ierr = 0;
            IntPtr outDimTags = IntPtr.Zero, outDimTags_n = IntPtr.Zero;
            gmshModelOccImportShapes(fileName, ref outDimTags, ref outDimTags_n, Convert.ToInt32(highestDimOnly), format, ref ierr);
            // The error code is checked before the output pointer is read, so a failed import
            // throws with the file name and error code and never reaches Memory.GetObjectsData.
            if (ierr != 0) throw new Exception($"Gmsh: файл {fileName} не импортирован, ошибка {ierr}");
            return Memory.GetObjectsData<int>(outDimTags, outDimTags_n);
        }

        // gmsh.model.occ.getEntities(dim=-1)
        //   void getEntities
        //     (std::vector<std::pair<int, int> > & dimTags,
        //      const int dim= -1);
        public int[] GetEntities(int dim = -1) {
            int ierr = 0;
            IntPtr dimTags = IntPtr.Zero, dimTags_n = IntPtr.Zero;
            // dim = -1 asks for entities of every dimension; for example, dim = 3 returns only
            // volume pairs such as {3, 1, 3, 2}.
            gmshModelOccGetEntities(ref dimTags, ref dimTags_n, dim, ref ierr);
            return Memory.GetObjectsData<int>(dimTags, dimTags_n);
        }

        // gmsh.model.occ.getCurveLoops(surfaceTag)
        //   void getCurveLoops
        //     (const int surfaceTag,
        //      std::vector<int> & curveLoopTags,
        //      std::vector<std::vector<int> > & curveTags);
        public Tuple<int[], int[][]> GetCurveLoops(int surfaceTag) {
            int ierr = 0;
            IntPtr curveLoopTags = IntPtr.Zero, curveLoopTags_n = IntPtr.Zero, curveTags = IntPtr.Zero, curveTags_n = IntPtr.Zero, curveTags_nn = IntPtr.Zero;
            // There are two outputs: a flat array of loop tags, and a nested curve list described
            // by a pointer, _n and _nn.
            gmshModelOccGetCurveLoops(surfaceTag, ref curveLoopTags, ref curveLoopTags_n, ref curveTags, ref curveTags_n, ref curveTags_nn, ref ierr);
            var cl = Memory.GetObjectsData<int>(curveLoopTags, curveLoopTags_n);
            // Item2 lines up with Item1 by index, so c[i] lists the curves of loop cl[i].
            var c = Memory.GetArrayOfObjectsData<int>(curveTags, curveTags_nn, curveTags_n);
            return Tuple.Create(cl, c);
        }

        // gmsh.model.occ.getSurfaceLoops(volumeTag)
        //   void getSurfaceLoops
        //     (const int volumeTag,
        //      std::vector<int> & surfaceLoopTags,
        //      std::vector<std::vector<int> > & surfaceTags);
        public Tuple<int[], int[][]> GetSurfaceLoops(int volumeTag) {
            int ierr = 0;
            IntPtr surfaceLoopTags = IntPtr.Zero, surfaceLoopTags_n = IntPtr.Zero, surfaceTags = IntPtr.Zero, surfaceTags_n = IntPtr.Zero, surfaceTags_nn = IntPtr.Zero;
            gmshModelOccGetSurfaceLoops(volumeTag, ref surfaceLoopTags, ref surfaceLoopTags_n, ref surfaceTags, ref surfaceTags_n, ref surfaceTags_nn, ref ierr);
            var sl = Memory.GetObjectsData<int>(surfaceLoopTags, surfaceLoopTags_n);
            // Has the same shape as GetCurveLoops, with s[i] listing the surfaces of shell sl[i].
            var s = Memory.GetArrayOfObjectsData<int>(surfaceTags, surfaceTags_nn, surfaceTags_n);
            return Tuple.Create(sl, s);
        }

        // gmsh.model.occ.getMass(dim, tag)
        //   void getMass
        //     (const int dim,
        //      const int tag,
        //      double & mass);
        public double GetMass(int dim, int tag) {
            int ierr = 0;
            double mass = 0.0;
            // mass starts at 0.0 and is overwritten by the native call through the ref parameter.
            gmshModelOccGetMass(dim, tag, ref mass, ref ierr);
            return mass;
        }

        // gmsh.model.occ.getCenterOfMass(dim, tag)
        //   void getCenterOfMass
        //     (const int dim,
        //      const int tag,
        //      double & x,
        //      double & y,
        //      double & z);
        public Tuple<double, double, double> GetCenterOfMass(int dim, int tag) {
            int ierr = 0;
            double x = 0.0, y = 0.0, z = 0.0;
            // The three coordinates are written through separate ref doubles and then packed into
            // a Tuple as Item1 to Item3.
            gmshModelOccGetCenterOfMass(dim, tag, ref x, ref y, ref z, ref ierr);
            return Tuple.Create(x, y, z);
        }

        // gmsh.model.occ.synchronize()
        public void Synchronize() {
            int ierr = 0;
            // Entities built by the methods above become visible to the rest of the Gmsh model,
            // such as meshing, only after this call.
            gmshModelOccSynchronize(ref ierr);
        }

        /// <summary>
        /// Each field is set when an Occ is constructed, by looking up the native export named by
        /// the string argument, which must match the export exactly.
        /// </summary>
        gmshModelOccAddPointFun gmshModelOccAddPoint = GmshKernel.GetFunction<gmshModelOccAddPointFun>("gmshModelOccAddPoint");
        gmshModelOccAddLineFun gmshModelOccAddLine = GmshKernel.GetFunction<gmshModelOccAddLineFun>("gmshModelOccAddLine");
        gmshModelOccAddCircleArcFun gmshModelOccAddCircleArc = GmshKernel.GetFunction<gmshModelOccAddCircleArcFun>("gmshModelOccAddCircleArc");
        gmshModelOccAddCircleFun gmshModelOccAddCircle = GmshKernel.GetFunction<gmshModelOccAddCircleFun>("gmshModelOccAddCircle");
        gmshModelOccAddSplineFun gmshModelOccAddSpline = GmshKernel.GetFunction<gmshModelOccAddSplineFun>("gmshModelOccAddSpline");
        gmshModelOccAddBezierFun gmshModelOccAddBezier = GmshKernel.GetFunction<gmshModelOccAddBezierFun>("gmshModelOccAddBezier");
        gmshModelOccAddWireFun gmshModelOccAddWire = GmshKernel.GetFunction<gmshModelOccAddWireFun>("gmshModelOccAddWire");
        gmshModelOccAddCurveLoopFun gmshModelOccAddCurveLoop = GmshKernel.GetFunction<gmshModelOccAddCurveLoopFun>("gmshModelOccAddCurveLoop");
        gmshModelOccAddRectangleFun gmshModelOccAddRectangle = GmshKernel.GetFunction<gmshModelOccAddRectangleFun>("gmshModelOccAddRectangle");
        gmshModelOccAddPlaneSurfaceFun gmshModelOccAddPlaneSurface = GmshKernel.GetFunction<gmshModelOccAddPlaneSurfaceFun>("gmshModelOccAddPlaneSurface");
        gmshModelOccAddSurfaceFillingFun gmshModelOccAddSurfaceFilling = GmshKernel.GetFunction<gmshModelOccAddSurfaceFillingFun>("gmshModelOccAddSurfaceFilling");
        gmshModelOccAddBoxFun gmshModelOccAddBox = GmshKernel.GetFunction<gmshModelOccAddBoxFun>("gmshModelOccAddBox");
        gmshModelOccAddWedgeFun gmshModelOccAddWedge = GmshKernel.GetFunction<gmshModelOccAddWedgeFun>("gmshModelOccAddWedge");
        gmshModelOccAddThruSectionsFun gmshModelOccAddThruSections = GmshKernel.GetFunction<gmshModelOccAddThruSectionsFun>("gmshModelOccAddThruSections");
        gmshModelOccAddPipeFun gmshModelOccAddPipe = GmshKernel.GetFunction<gmshModelOccAddPipeFun>("gmshModelOccAddPipe");
        gmshModelOccChamferFun gmshModelOccChamfer = GmshKernel.GetFunction<gmshModelOccChamferFun>("gmshModelOccChamfer");
        gmshModelOccFuseFun gmshModelOccFuse = GmshKernel.GetFunction<gmshModelOccFuseFun>("gmshModelOccFuse");
        gmshModelOccIntersectFun gmshModelOccIntersect = GmshKernel.GetFunction<gmshModelOccIntersectFun>("gmshModelOccIntersect");
        gmshModelOccFragmentFun gmshModelOccFragment = GmshKernel.GetFunction<gmshModelOccFragmentFun>("gmshModelOccFragment");
        gmshModelOccRemoveFun gmshModelOccRemove = GmshKernel.GetFunction<gmshModelOccRemoveFun>("gmshModelOccRemove");
        gmshModelOccRemoveAllDuplicatesFun gmshModelOccRemoveAllDuplicates = GmshKernel.GetFunction<gmshModelOccRemoveAllDuplicatesFun>("gmshModelOccRemoveAllDuplicates");
        gmshModelOccImportShapesFun gmshModelOccImportShapes = GmshKernel.GetFunction<gmshModelOccImportShapesFun>("gmshModelOccImportShapes");
        gmshModelOccGetEntitiesFun gmshModelOccGetEntities = GmshKernel.GetFunction<gmshModelOccGetEntitiesFun>("gmshModelOccGetEntities");
        gmshModelOccGetCurveLoopsFun gmshModelOccGetCurveLoops = GmshKernel.GetFunction<gmshModelOccGetCurveLoopsFun>("gmshModelOccGetCurveLoops");
        gmshModelOccGetSurfaceLoopsFun gmshModelOccGetSurfaceLoops = GmshKernel.GetFunction<gmshModelOccGetSurfaceLoopsFun>("gmshModelOccGetSurfaceLoops");
        gmshModelOccGetMassFun gmshModelOccGetMass = GmshKernel.GetFunction<gmshModelOccGetMassFun>("gmshModelOccGetMass");
        gmshModelOccGetCenterOfMassFun gmshModelOccGetCenterOfMass = GmshKernel.GetFunction<gmshModelOccGetCenterOfMassFun>("gmshModelOccGetCenterOfMass");
        gmshModelOccSynchronizeFun gmshModelOccSynchronize = GmshKernel.GetFunction<gmshModelOccSynchronizeFun>("gmshModelOccSynchronize");

        /// <summary>
        /// Every delegate mirrors a native signature: counts are IntPtr, flags are int, and outputs
        /// and the error code are ref parameters; the creation functions return the new tag as an
        /// int.
        /// </summary>
        delegate int gmshModelOccAddPointFun(double x, double y, double z, double meshSize, int tag, ref int ierr);
        delegate int gmshModelOccAddLineFun(int startTag, int endTag, int tag, ref int ierr);
        delegate int gmshModelOccAddCircleArcFun(int startTag, int centerTag, int endTag, int tag, ref int ierr);
        delegate int gmshModelOccAddCircleFun(double x, double y, double z, double r, int tag, double angle1, double angle2, double[] zAxis, IntPtr zAxis_n, double[] xAxis, IntPtr xAxis_n, ref int ierr);
        delegate int gmshModelOccAddSplineFun(int[] pointTags, IntPtr pointTags_n, int tag, double[] tangents, IntPtr tangents_n, ref int ierr);
        delegate int gmshModelOccAddBezierFun(int[] pointTags, IntPtr pointTags_n, int tag, ref int ierr);
        delegate int gmshModelOccAddWireFun(int[] curveTags, IntPtr curveTags_n, int tag, int checkClosed, ref int ierr);
        delegate int gmshModelOccAddCurveLoopFun(int[] curveTags, IntPtr curveTags_n, int tag, ref int ierr);
        delegate int gmshModelOccAddRectangleFun(double x, double y, double z, double dx, double dy, int tag, double roundedRadius, ref int ierr);
        delegate int gmshModelOccAddPlaneSurfaceFun(int[] wireTags, IntPtr wireTags_n, int tag, ref int ierr);
        delegate int gmshModelOccAddSurfaceFillingFun(int wireTag, int tag, int[] pointTags, IntPtr pointTags_n, int degree, int numPointsOnCurves, int numIter, int anisotropic, double tol2d, double tol3d, double tolAng, double tolCurv, int maxDegree, int maxSegments, ref int ierr);
        delegate int gmshModelOccAddBoxFun(double x, double y, double z, double dx, double dy, double dz, int tag, ref int ierr);
        delegate int gmshModelOccAddWedgeFun(double x, double y, double z, double dx, double dy, double dz, int tag, double ltx, double[] zAxis, IntPtr zAxis_n, ref int ierr);
        /// <summary>
        /// From here on the functions return void and hand back their results through ref IntPtr
        /// pointer and count pairs, which the public methods convert with Memory.
        /// </summary>
        delegate void gmshModelOccAddThruSectionsFun(int[] wireTags, IntPtr wireTags_n, ref IntPtr outDimTags, ref IntPtr outDimTags_n, int tag, int makeSolid, int makeRuled, int maxDegree, string continuity, string parametrization, int smoothing, ref int ierr);
        delegate void gmshModelOccAddPipeFun(int[] dimTags, IntPtr dimTags_n, int wireTag, ref IntPtr outDimTags, ref IntPtr outDimTags_n, string trihedron, ref int ierr);
        delegate void gmshModelOccChamferFun(int[] volumeTags, IntPtr volumeTags_n, int[] curveTags, IntPtr curveTags_n, int[] surfaceTags, IntPtr surfaceTags_n, double[] distances, IntPtr distances_n, ref IntPtr outDimTags, ref IntPtr outDimTags_n, int removeVolume, ref int ierr);
        delegate void gmshModelOccFuseFun(int[] objectDimTags, IntPtr objectDimTags_n, int[] toolDimTags, IntPtr toolDimTags_n, ref IntPtr outDimTags, ref IntPtr outDimTags_n, ref IntPtr outDimTagsMap, ref IntPtr outDimTagsMap_n, ref IntPtr outDimTagsMap_nn, int tag, int removeObject, int removeTool, ref int ierr);
        delegate void gmshModelOccIntersectFun(int[] objectDimTags, IntPtr objectDimTags_n, int[] toolDimTags, IntPtr toolDimTags_n, ref IntPtr outDimTags, ref IntPtr outDimTags_n, ref IntPtr outDimTagsMap, ref IntPtr outDimTagsMap_n, ref IntPtr outDimTagsMap_nn, int tag, int removeObject, int removeTool, ref int ierr);
        delegate void gmshModelOccFragmentFun(int[] objectDimTags, IntPtr objectDimTags_n, int[] toolDimTags, IntPtr toolDimTags_n, ref IntPtr outDimTags, ref IntPtr outDimTags_n, ref IntPtr outDimTagsMap, ref IntPtr outDimTagsMap_n, ref IntPtr outDimTagsMap_nn, int tag, int removeObject, int removeTool, ref int ierr);
        delegate void gmshModelOccRemoveFun(int[] dimTags, IntPtr dimTags_n, int recursive, ref int ierr);
        delegate void gmshModelOccRemoveAllDuplicatesFun(ref int ierr);
        delegate void gmshModelOccImportShapesFun(string fileName, ref IntPtr outDimTags, ref IntPtr outDimTags_n, int highestDimOnly, string format, ref int ierr);
        delegate void gmshModelOccGetEntitiesFun(ref IntPtr dimTags, ref IntPtr dimTags_n, int dim, ref int ierr);
        delegate void gmshModelOccGetCurveLoopsFun(int surfaceTag, ref IntPtr curveLoopTags, ref IntPtr curveLoopTags_n, ref IntPtr curveTags, ref IntPtr curveTags_n, ref IntPtr curveTags_nn, ref int ierr);
        delegate void gmshModelOccGetSurfaceLoopsFun(int volumeTag, ref IntPtr surfaceLoopTags, ref IntPtr surfaceLoopTags_n, ref IntPtr surfaceTags, ref IntPtr surfaceTags_n, ref IntPtr surfaceTags_nn, ref int ierr);
        delegate void gmshModelOccGetMassFun(int dim, int tag, ref double mass, ref int ierr);
        delegate void gmshModelOccGetCenterOfMassFun(int dim, int tag, ref double x, ref double y, ref double z, ref int ierr);
        delegate void gmshModelOccSynchronizeFun(ref int ierr);
    }
}
