/*
 * Runs CAD import, meshing, mesh settings and mesh extrusion through one shared ProjectController,
 * whose GmshController loads the native library once. Each test writes its geometry as a small
 * .geo script in a fresh directory from Meshes.NewDir and imports it with ImportCAD. It then
 * queries either the controller or the Gmsh model directly. ImportCAD is called again before each
 * new job, so every mesh and every settings check starts from bare geometry. Because the
 * controller and the Gmsh session carry over between tests, no test may rely on state left by
 * another.
 */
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
    /// <summary>
    /// Guards the lazy creation so that concurrent callers cannot build two controllers or load the
    /// library twice.
    /// </summary>
    private static readonly object Gate = new();
    /// <summary>
    /// Created on first use and kept for the rest of the run; every test gets this same instance.
    /// </summary>
    private static ProjectController shared;

    private static ProjectController Controller()
    {
        lock (Gate)
        {
            if (shared == null)
            {
                shared = new ProjectController();
                // The library is looked for beside the test assemblies.
                shared.GmshController.Load(Path.Combine(AppContext.BaseDirectory, "libgmshc.so"));
            }
            return shared;
        }
    }

    /// <summary>A unit box built with the OpenCASCADE kernel, and a mesh size for its points.</summary>
    private static string Box()
    {
        var path = Path.Combine(Meshes.NewDir(), "box.geo");
        // A size cap of 0.5 on unit edges forces at least two segments along each edge.
        File.WriteAllText(path, "SetFactory(\"OpenCASCADE\");\nBox(1) = {0, 0, 0, 1, 1, 1};\nMesh.MeshSizeMax = 0.5;\n");
        return path;
    }

    [Fact]
    public void CadImportMeshGenerationAndMeshSettings()
    {
        var controller = Controller();
        var box = Box();
        controller.ImportCAD(box);
        // A box has 8 corners, 12 edges, 6 faces and one volume.
        Assert.Equal(8, controller.GetModelObjects(ObjType.Точка).Count());
        Assert.Equal(12, controller.GetModelObjects(ObjType.Кривая).Count());
        Assert.Equal(6, controller.GetModelObjects(ObjType.Поверхность).Count());
        Assert.Single(controller.GetModelVolumes());
        var gmsh = controller.GmshController.Gmsh;
        // A missing STEP file and a boundary request for the pair 3, 99, which names no entity of
        // the box, must both surface as Exception.
        Assert.Throws<Exception>(() => gmsh.Model.Occ.ImportShapes(Path.Combine(Meshes.NewDir(), "нет.step")));
        Assert.Throws<Exception>(() => gmsh.Model.GetBoundary(new[] { 3, 99 }));

        var types = new[] { ObjType.Элемент1D, ObjType.Элемент2D, ObjType.Элемент3D };
        for (int dim = 1; dim <= 3; dim++)
        {
            // Re-importing drops the previous run's mesh, so each GenerateMesh starts from bare
            // geometry.
            controller.ImportCAD(box);
            controller.GenerateMesh(dim);
            // Meshing up to dim must give element types of every dimension up to dim and none
            // above. The comparison relies on the three ObjType values sorting in dimension order.
            Assert.Equal(types.Take(dim), controller.GetAllModelElements().Select(e => e.ObjType).Distinct().OrderBy(t => t));
        }

        // Each surface's figure is built from its elements, boundary nodes included.
        Assert.Equal(6, controller.GmshController.CreateSurfaceFigures().Count);

        // Hiding surface 1 hides the elements Gmsh holds on it, and only those.
        controller.GetModelObject(ObjType.Поверхность, 1).ViewState = false;
        controller.HideMesh(2);
        // Gmsh's element tags on surface 1 are compared with the model's element numbers, so the
        // check requires the two numberings to agree.
        var onSurface = controller.GmshController.Gmsh.Model.Mesh.GetElements(2, 1).Item2.SelectMany(x => x).Select(x => (int)x).ToHashSet();
        var elements2D = controller.GetAllModelElements().Where(e => e.ObjType == ObjType.Элемент2D).ToList();
        // A non-empty set keeps the check below from passing trivially with every element visible.
        Assert.NotEmpty(onSurface);
        Assert.All(elements2D, e => Assert.Equal(!onSurface.Contains(e.Number), e.ViewState));
    }

    /// <summary>Import, mesh in 3D, save the settings; import again, load them, mesh: the same mesh.</summary>
    private static void AssertSettingsFileGivesTheSameMesh(ProjectController controller, string cad)
    {
        controller.ImportCAD(cad);
        controller.GenerateMesh(3);
        // Node and element counts stand for the mesh; equal counts after reloading the settings
        // count as the same mesh.
        var counts = (controller.GetAllModelNodes().Count(), controller.GetAllModelElements().Count());
        var smf = Path.Combine(Meshes.NewDir(), "mesh.smf");
        controller.SaveSMF(smf);

        // A fresh import discards the earlier mesh and settings, as the size check later shows, so
        // only the loaded file can reproduce the counts.
        controller.ImportCAD(cad);
        controller.LoadSMF(smf);
        controller.GenerateMesh(3);
        Assert.Equal(counts, (controller.GetAllModelNodes().Count(), controller.GetAllModelElements().Count()));
    }

    [Fact]
    public void MeshSettingsFileRoundTrip()
    {
        var controller = Controller();
        AssertSettingsFileGivesTheSameMesh(controller, Box());

        // Two touching boxes written as STEP: the import fragments them into 11 surfaces.
        var twoBoxes = Path.Combine(Meshes.NewDir(), "boxes.geo");
        File.WriteAllText(twoBoxes, "SetFactory(\"OpenCASCADE\");\nBox(1) = {0, 0, 0, 1, 1, 1};\nBox(2) = {1, 0, 0, 1, 1, 1};\nMesh.MeshSizeMax = 0.5;\n");
        // Opening the script and writing it out again converts the two-box geometry to STEP
        // through Gmsh itself.
        controller.GmshController.Gmsh.Open(twoBoxes);
        var step = Path.ChangeExtension(twoBoxes, ".step");
        controller.GmshController.Gmsh.Write(step);
        controller.ImportCAD(step);
        // Two boxes sharing a face: 6 + 6 faces minus the shared one gives 11.
        Assert.Equal(11, controller.GetModelObjects(ObjType.Поверхность).Count());
        AssertSettingsFileGivesTheSameMesh(controller, step);

        controller.ImportCAD(Box());
        // Point 1 gets size 0.25, and curve 1 gets 5 nodes with a progression of 1.5. Surface 1 is
        // made transfinite on the nodes GetSurfaceNodes gives and is set to recombine.
        controller.GmshController.SetSize(1, 0.25);
        controller.GmshController.SetTransfiniteCurve(1, 5, GmshApi.MeshType.Progression, 1.5);
        controller.GmshController.SetTransfiniteSurface(1, GmshApi.Arrangement.Left, controller.GmshController.GetSurfaceNodes(1));
        controller.GmshController.SetRecombineSurface(1);
        // Captured before saving so it can be compared after the reload.
        var surface = controller.GmshController.GetTransfiniteSurface(1);
        var smf = Path.Combine(Meshes.NewDir(), "mesh.smf");
        controller.SaveSMF(smf);

        controller.ImportCAD(Box());
        // The fresh import clears the size of point 1, so the 0.25 read after LoadSMF can only
        // come from the file.
        Assert.Equal(0, controller.GmshController.GetSize(1));
        controller.LoadSMF(smf);
        Assert.Equal(0.25, controller.GmshController.GetSize(1));
        // The curve setting is read back as strings: the node count, the type name and the
        // coefficient.
        Assert.Equal(new[] { "5", "Progression", "1.5" }, controller.GmshController.GetTransfiniteCurve(1));
        Assert.Equal(surface, controller.GmshController.GetTransfiniteSurface(1));
        Assert.True(controller.GmshController.GetRecombineSurface(1));
    }

    [Fact]
    public void SurfaceWithAnEmbeddedLineImportsWhole()
    {
        var controller = Controller();
        var plate = Path.Combine(Meshes.NewDir(), "plate.geo");
        File.WriteAllText(plate, "Point(1) = {0, 0, 0, 0.2};\nPoint(2) = {2, 0, 0, 0.2};\nPoint(3) = {2, 1, 0, 0.2};\nPoint(4) = {0, 1, 0, 0.2};\n" +
            "Point(5) = {0.5, 0.5, 0, 0.2};\nPoint(6) = {1.5, 0.5, 0, 0.2};\nLine(1) = {1, 2};\nLine(2) = {2, 3};\nLine(3) = {3, 4};\nLine(4) = {4, 1};\n" +
            "Curve Loop(1) = {1, 2, 3, 4};\nPlane Surface(1) = {1};\nLine(10) = {5, 6};\nLine{10} In Surface{1};\n");
        controller.ImportCAD(plate);
        var figure = (Model.GeometryObjects.SurfaceFigure)controller.GetModelObject(ObjType.Поверхность, 1);
        // The embedded line must not split the surface: the figure keeps the whole area of 2 × 1 =
        // 2.
        Assert.Equal(2, figure.CalcSquare(), 5);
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

        // Extruding along that single edge from the corner with step 0.5 must create exactly one
        // set whose name starts with extrude_.
        controller.ExtrudeElement3DAlongCurve(1, new[] { edge }, corner, 0.5, false);
        Assert.Single(controller.GetModelSetsInfo(ObjType.Элемент3D), s => s.Name.StartsWith("extrude_"));
        // A 90 degree turn about the z axis through the origin must add a second non-empty
        // extrude_ set.
        controller.ExtrudeElement3DRotate(1, 90, new System.Numerics.Vector3(0, 0, 0), new System.Numerics.Vector3(0, 0, 1), false);
        Assert.Equal(2, controller.GetModelSetsInfo(ObjType.Элемент3D).Count(s => s.Name.StartsWith("extrude_") && s.NumberOfObjects > 0));
    }

    [Fact]
    public void SurfaceMeshExtrudedAlongCurvesGivenOutOfOrder()
    {
        var controller = Controller();
        var path = Path.Combine(Meshes.NewDir(), "path.geo");
        File.WriteAllText(path, "SetFactory(\"OpenCASCADE\");\nPoint(1) = {0, 0, 0, 0.5};\nPoint(2) = {1, 0, 0, 0.5};\nPoint(3) = {1, 1, 0, 0.5};\nPoint(4) = {0, 1, 0, 0.5};\n" +
            "Point(5) = {0, 0, 1, 0.5};\nPoint(6) = {0, 0, 3, 0.5};\nPoint(7) = {0, 0, 6, 0.5};\nLine(1) = {1, 2};\nLine(2) = {2, 3};\nLine(3) = {3, 4};\nLine(4) = {4, 1};\n" +
            "Curve Loop(1) = {1, 2, 3, 4};\nPlane Surface(1) = {1};\nLine(10) = {1, 5};\nLine(11) = {5, 6};\nLine(12) = {6, 7};\n");
        controller.ImportCAD(path);
        controller.GenerateMesh(2);

        // The straight joints of the lines are shared by the volumes on both sides, and each
        // line keeps its own step of 0.5.
        controller.ExtrudeElement3DAlongCurve(1, new[] { 10, 12, 11 }, 1, 0.5, false);
        var nodes = controller.GetAllModelElements().Where(e => e.ObjType == ObjType.Элемент3D)
            .SelectMany(e => ((Model.MeshObjects.Element)e).GetVertexes()).Distinct().ToList();
        // A step of 0.5 on each line puts layers at z = 0, 0.5, …, 6, thirteen values. That holds
        // only if the lines are chained in path order even though they are passed as 10, 12, 11.
        Assert.Equal(Enumerable.Range(0, 13).Select(i => i / 2.0), nodes.Select(n => Math.Round(n.Position._z, 3)).Distinct().OrderBy(z => z));
        // Equal node counts at z = 0 and z = 1 show that the joint at z = 1 carries one layer of
        // nodes, not one per line.
        Assert.Equal(nodes.Count(n => n.Position._z == 0), nodes.Count(n => Math.Abs(n.Position._z - 1) < 1e-4));
    }

    [Fact]
    public void QuadMeshOnAPolygon()
    {
        var controller = Controller();
        controller.ImportCAD(Box());
        // A 2 by 2 square with division 2 gives 2 × 2 = 4 quads. The box was only imported, not
        // meshed, so these are the only 2D elements.
        controller.CreateQuadMeshOnPoligon(new List<Point2D> { new(0, 0), new(2, 0), new(2, 2), new(0, 2) }, 2);
        Assert.Equal(4, controller.GetAllModelElements().Count(e => e.ObjType == ObjType.Элемент2D));
        // A polygon of one point must throw.
        Assert.Throws<Exception>(() => controller.CreateQuadMeshOnPoligon(new List<Point2D> { new(0, 0) }, 2));
    }
}
