/*
 * Enumerations giving callers fixed sets of names and numbers for Gmsh logging levels, plugins,
 * mesh size fields and their options, meshing algorithms, distribution laws and quality measures.
 * Members without an explicit value count up from 0, or from the previous member, so their numbers
 * matter wherever an enum is cast to an int. Their exact spelling matters wherever a member is
 * turned into a string, as Plugin does with PluginName.
 */
namespace GmshApi {

	public enum LoggerLevel {
        info,
        warning,
        error,
    }

    /// <summary>
    /// Plugin sends each member's ToString() text to Gmsh as the plugin name, so every member must
    /// be spelled, including case, exactly as Gmsh names the plugin; renaming a member changes the
    /// string that is sent.
    /// </summary>
    public enum PluginName {
        AnalyseMeshQuality,
        Annotate,
        BoundaryAngles,
        Bubbles,
        Crack,
        Curl,
        CurvedBndDist,
        CutBox,
        CutGrid,
        CutMesh,
        CutParametric,
        CutPlane,
        CutSphere,
        DiscretizationError,
        Distance,
        Divergence,
        Eigenvalues,
        Eigenvectors,
        ExtractEdges,
        ExtractElements,
        FieldFromAmplitudePhase,
        GaussPoints,
        Gradient,
        HarmonicToTime,
        HomologyComputation,
        HomologyPostProcessing,
        Integrate,
        Invisible,
        Isosurface,
        Lambda2,
        LongitudeLatitude,
        MakeSimplex,
        MathEval,
        MeshSizeFieldView,
        MeshSubEntities,
        MeshVolume,
        MinMax,
        ModifyComponents,
        ModulusPhase,
        NearToFarField,
        NearestNeighbor,
        NewView,
        Particles,
        Probe,
        Remove,
        Scal2Tens,
        Scal2Vec,
        ShowNeighborElements,
        SimplePartition,
        Skin,
        Smooth,
        SpanningTree,
        SphericalRaise,
        StreamLines,
        Summation,
        Tetrahedralize,
        Transform,
        Triangulate,
        VoroMetal,
        Warp,
    }

    public enum FieldType {
        AttractorAnisoCurve,
        AutomaticMeshSizeField,
        Ball,
        BoundaryLayer,
        Box,
        Constant,
        Curvature,
        Cylinder,
        Distance,
        Extend,
        ExternalProcess,
        Frustum,
        Gradient,
        IntersectAniso,
        Laplacian,
        LonLat,
        MathEval,
        MathEvalAniso,
        MaxEigenHessian,
        Mean,
        Min,
        MinAniso,
        MinMax,
        Octree,
        Param,
        PostView,
        Restrict,
        Structured,
        Threshold,
    }

    public enum BoundaryLayerOptions {
        AnisoMax,
        Beta,
        BetaLaw,
        CurvesList,
        ExcludedSurfacesList,
        FanPointsList,
        FanPointsSizesList,
        IntersectMetrics,
        NbLayers,
        PointsList,
        Quads,
        Ratio,
        Size,
        SizeFar,
        SizesList,
        Thickness,
    }

    public enum ExtendOptions {
        CurvesList,
        DistMax,
        Power,
        SizeMax,
        SurfacesList,
        VolumesList,
        CoreSize,
    }

    public enum InvisibleOptions {
        DeleteElements,
        ReverseElements,
        XMin,
        YMin,
        ZMin,
        XMax,
        YMax,
        ZMax,
        dim,
    }

	/// <summary>
	/// Unassigned members continue from the previous value: Delaunay = 5 makes FrontalDelaunay 6
	/// and BAMG 7, and FrontalDelaunayQuads = 8 makes PackingOfParallelograms 9.
	/// </summary>
	public enum MeshAlgorithm2D {
	    /// <summary>
	    /// Automatic and InitialMeshOnly take 2 and 3 by counting on from MeshAdapt = 1, and no
	    /// member has the value 4 or 10.
	    /// </summary>
	    MeshAdapt = 1, Automatic, InitialMeshOnly,
	    Delaunay = 5, FrontalDelaunay, BAMG, FrontalDelaunayQuads = 8,
	    PackingOfParallelograms, QuasiStructuredQuad = 11 };

	/// <summary>
	/// The same counting rule applies: InitialMeshOnly = 3 gives Frontal 4, and RTree = 9 gives HXT
	/// 10, so 2, 5, 6 and 8 have no member. A member added right after InitialMeshOnly would take 4
	/// and push Frontal to 5.
	/// </summary>
	public enum MeshAlgorithm3D {
	    Delaunay = 1, InitialMeshOnly = 3,
	    Frontal, MMG3D = 7, RTree = 9, HXT };

    /// <summary>
    /// No explicit values, so Progression is 0, Bump 1 and Beta 2; reordering the members changes
    /// those numbers.
    /// </summary>
    public enum MeshType {
        Progression,
        Bump,
        Beta,
    }

    public enum Arrangement {
        Left,
        Right,
        AlternateLeft,
        AlternateRight,
    };

    /// <summary>
    /// Numbered by declaration order, so minDetJac is 0 and maxEdge is 11.
    /// </summary>
    public enum QualityName {
        minDetJac, maxDetJac,
        minSJ, minSICN, minSIGE, gamma,
        innerRadius, outerRadius,
        minIsotropy, angleShape,
        minEdge, maxEdge
    };

}
