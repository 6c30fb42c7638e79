using Geometry;
using Model.Interfaces;
using OperationalController;
using Xunit;

/// <summary>
/// Jobs that run through Gmsh: the library given to GmshController.Load is stubs/gmsh's
/// libgmshc.so (the newer C API over Debian's libgmsh 4.8.4), built beside the assemblies.
/// Gmsh keeps one global state, so these run in one class, one after the other.
/// </summary>
public class GmshTests
{
    private static readonly object Gate = new();
    private static ProjectController shared;

    private static ProjectController Controller()
    {
        lock (Gate)
        {
            if (shared == null)
            {
                shared = new ProjectController();
                shared.GmshController.Load(Path.Combine(AppContext.BaseDirectory, "libgmshc.so"));
            }
            return shared;
        }
    }

    /// <summary>A unit box built with the OpenCASCADE kernel, and a mesh size for its points.</summary>
    private static string Box()
    {
        var path = Path.Combine(Meshes.NewDir(), "box.geo");
        File.WriteAllText(path, "SetFactory(\"OpenCASCADE\");\nBox(1) = {0, 0, 0, 1, 1, 1};\nMesh.MeshSizeMax = 0.5;\n");
        return path;
    }

    [Fact]
    public void CadImportMeshGenerationAndMeshSettings()
    {
        var controller = Controller();
        var box = Box();
        controller.ImportCAD(box);
        Assert.Equal(8, controller.GetModelObjects(ObjType.Точка).Count());
        Assert.Equal(12, controller.GetModelObjects(ObjType.Кривая).Count());
        Assert.Equal(6, controller.GetModelObjects(ObjType.Поверхность).Count());
        Assert.Single(controller.GetModelVolumes());

        var types = new[] { ObjType.Элемент1D, ObjType.Элемент2D, ObjType.Элемент3D };
        for (int dim = 1; dim <= 3; dim++)
        {
            controller.ImportCAD(box);
            controller.GenerateMesh(dim);
            Assert.Equal(types.Take(dim), controller.GetAllModelElements().Select(e => e.ObjType).Distinct().OrderBy(t => t));
        }

        controller.HideMesh(2);
        Assert.All(controller.GetAllModelElements().Where(e => e.ObjType == ObjType.Элемент2D), e => Assert.True(e.ViewState));
    }

    [Fact]
    public void MeshSettingsFileRoundTrip()
    {
        var controller = Controller();
        controller.ImportCAD(Box());
        controller.GmshController.SetSize(1, 0.25);
        controller.GmshController.SetTransfiniteCurve(1, 5, GmshApi.MeshType.Progression, 1.5);
        controller.GmshController.SetTransfiniteSurface(1, GmshApi.Arrangement.Left, controller.GmshController.GetSurfaceNodes(1));
        controller.GmshController.SetRecombineSurface(1);
        var surface = controller.GmshController.GetTransfiniteSurface(1);
        var smf = Path.Combine(Meshes.NewDir(), "mesh.smf");
        controller.SaveSMF(smf);

        controller.ImportCAD(Box());
        Assert.Equal(0, controller.GmshController.GetSize(1));
        controller.LoadSMF(smf);
        Assert.Equal(0.25, controller.GmshController.GetSize(1));
        Assert.Equal(new[] { "5", "Progression", "1.5" }, controller.GmshController.GetTransfiniteCurve(1));
        Assert.Equal(surface, controller.GmshController.GetTransfiniteSurface(1));
        Assert.True(controller.GmshController.GetRecombineSurface(1));
    }

    [Fact]
    public void SurfaceMeshExtrudedAlongACurveAndByRotation()
    {
        var controller = Controller();
        controller.ImportCAD(Box());
        controller.GenerateMesh(2);
        var model = controller.GmshController.Gmsh.Model;
        // An edge of the box that leaves surface 1 from one of its corners.
        var faceCurves = model.GetAdjacencies(2, 1).Item2;
        var corner = model.GetAdjacencies(1, faceCurves[0]).Item2[0];
        var edge = model.GetAdjacencies(0, corner).Item1.First(c => !faceCurves.Contains(c));

        controller.ExtrudeElement3DAlongCurve(1, new[] { edge }, corner, 0.5, false);
        Assert.Single(controller.GetModelSetsInfo(ObjType.Элемент3D), s => s.Name.StartsWith("extrude_"));
        controller.ExtrudeElement3DRotate(1, 90, new System.Numerics.Vector3(0, 0, 0), new System.Numerics.Vector3(0, 0, 1), false);
        Assert.Equal(2, controller.GetModelSetsInfo(ObjType.Элемент3D).Count(s => s.Name.StartsWith("extrude_") && s.NumberOfObjects > 0));
    }

    [Fact]
    public void QuadMeshOnAPolygon()
    {
        var controller = Controller();
        controller.ImportCAD(Box());
        controller.CreateQuadMeshOnPoligon(new List<Point2D> { new(0, 0), new(2, 0), new(2, 2), new(0, 2) }, 2);
        Assert.Equal(4, controller.GetAllModelElements().Count(e => e.ObjType == ObjType.Элемент2D));
        Assert.Throws<Exception>(() => controller.CreateQuadMeshOnPoligon(new List<Point2D> { new(0, 0) }, 2));
    }
}
