/*
 * Drives ProjectController on the block mesh from Meshes through the following: saving and loading
 * a project, importing and appending every mesh format, mesh queries, selection, editing,
 * extraction and extrusion, conditions, and the arrays that presenters build. Most tests start
 * from Meshes.Controller, which imports the block and creates a task on copied sample databases.
 * The assertions expect block nodes numbered from zero, so file node n appears as node n − 1,
 * while the file's element numbers 1 to 4 are kept until RenumberElements. Failures are asserted
 * as exact exception types.
 */
using System.Drawing;
using Geometry;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.IO;
using Model.IO.STL;
using Model.MeshObjects;
using OperationalController;
using Project.Interfaces.Tasks;
using Xunit;

public class ProjectControllerTests
{
    [Fact]
    public void ProjectIsSavedLoadedAndExported()
    {
        var controller = Meshes.Controller(out var dir);
        // Create alone only builds a condition. Just the second one, passed to AddTaskData, joins
        // the task, so one condition must load back.
        controller.Create(DataKind.Закрепление, "0 * * X Опора 0 10 Жесткое");
        controller.AddTaskData(controller.Create(DataKind.Закрепление, "0 * * X Опора 0 10 Жесткое"));
        var path = Path.Combine(dir, "проект.bpf2");
        controller.Save(path);

        var loaded = new ProjectController();
        loaded.Load(path);
        // The block's 13 nodes and 4 elements come back, and the materials database keeps its file
        // name.
        Assert.Equal(13, loaded.GetAllModelNodes().Count());
        Assert.Equal(4, loaded.GetAllModelElements().Count());
        Assert.Single(loaded.GetAllCondData());
        Assert.Equal("materials.json", loaded.MaterialsDB.Name);

        var copied = Meshes.NewDir();
        // CopyFile copies a named file from one directory to another and reports success.
        Assert.True(loaded.CopyFile("materials.json", dir, copied));
        Assert.True(File.Exists(Path.Combine(copied, "materials.json")));

        // Two quads and the skin of the two hexas (10 faces), two triangles each.
        var stl = Path.Combine(dir, "out.stl");
        loaded.ExportMesh(stl);
        Assert.Equal(2 * (2 + 10), new LoadFromSTLFile().Load(stl).ObjectData.GetAllElements().Count());
        var asc = Path.Combine(dir, "out.asc");
        loaded.ExportMesh(asc);
        Assert.Equal(4, new LoadModelFromASCIITextFile_v2().Load(asc).ObjectData.GetAllElements().Count());
        // Exporting to .vtk must throw, as must saving a controller that has no project.
        Assert.Throws<Exception>(() => loaded.ExportMesh(Path.Combine(dir, "out.vtk")));
        Assert.Throws<Exception>(() => new ProjectController().Save(path));
    }

    [Fact]
    public void EveryMeshFormatAppendsAndImports()
    {
        var dir = Meshes.NewDir();
        var files = new Dictionary<string, string>
        {
            ["m.inp"] = "*NODE\n1, 0, 0, 0\n2, 1, 0, 0\n3, 0, 1, 0\n**\n*ELEMENT, TYPE=CPS3, ELSET=P\n1, 1, 2, 3\n**\n",
            ["m.inp_v2"] = "*NODE\n1, 0, 0, 0\n2, 1, 0, 0\n3, 0, 1, 0\n**\n*ELEMENT, TYPE=CPS3, ELSET=P\n1, 1, 2, 3\n**\n",
            ["m.dat"] = "3 1\n1 0 0 0\n2 1 0 0\n3 0 1 0\n1 203 1 2 3\n",
            ["m.stl"] = "solid s\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nvertex 0 1 0\nendloop\nendfacet\nendsolid s\n",
            ["m.cdb"] = "NBLOCK,6,SOLID,     4,     4\n(3i9,6e21.13e3)\n        1        0        0\n        2        0        0 1.0E+000\n        3        0        0 0.0E+000 1.0E+000\n        4        0        0 0.0E+000 0.0E+000 1.0E+000\nEBLOCK,19,SOLID,     1,     1\n(19i9)\n        1        1        1        1        0        0        0        0        4        0        1        1        2        3        4\n-1\n",
        };
        var controller = new ProjectController();
        controller.CreateProject(Path.Combine(dir, "p.bpf2"));
        // Each file is appended to the project instead of replacing what is already there.
        foreach (var (name, text) in files)
        {
            File.WriteAllText(Path.Combine(dir, name), text);
            controller.Append(Path.Combine(dir, name));
        }
        controller.Append(Meshes.Block(dir));
        // Four files of three nodes, the four-node CDB file and the block's 13 give 12 + 4 + 13 =
        // 29 nodes. One element per file plus the block's four gives 9.
        Assert.Equal(4 * 3 + 4 + 13, controller.GetAllModelNodes().Count());
        Assert.Equal(5 + 4, controller.GetAllModelElements().Count());

        // The same path that CreateProject was given.
        var saved = Path.Combine(dir, "p.bpf2");
        controller.Save(saved);
        var groups = controller.GetAllModelGroups().Count();
        // Appending the saved project doubles its 9 elements to 18. Its groups must come in under
        // new numbers, so the count of distinct group numbers doubles too.
        controller.Append(saved);
        Assert.Equal(18, controller.GetAllModelElements().Count());
        Assert.Equal(2 * groups, controller.GetAllModelGroups().Select(g => g.Number).Distinct().Count());

        // ImportMesh replaces the model, so only m.inp's three nodes remain.
        controller.ImportMesh(Path.Combine(dir, "m.inp"));
        Assert.Equal(3, controller.GetAllModelNodes().Count());
        // m.obj was never written, and importing it must throw.
        Assert.Throws<Exception>(() => controller.ImportMesh(Path.Combine(dir, "m.obj")));
    }

    [Fact]
    public void MeshAnalysisFindsBoundariesNeighboursAndFreeNodes()
    {
        var controller = Meshes.Controller(out _);
        // File node 13 at (5, 5, 5) belongs to no element and appears as node 12.
        Assert.Equal(new[] { 12 }, controller.FindFreeNodes());
        // Nodes of the shared face of the two hexas belong to both.
        var interfaced = controller.FindInterfacedNodes(3);
        Assert.Equal(new[] { 1, 2 }, interfaced[1].OrderBy(x => x));
        Assert.NotEmpty(controller.FindBoundaryEdges());
        Assert.Throws<Exception>(() => controller.FindInterfacedNodes(4));

        // Node 20 at the origin duplicates node 0, so the only coincident group within 0.001 is
        // {0, 20}.
        controller.CreateNode(20, 0, 0, 0);
        var coincident = controller.FindCoincidentObjects(ObjType.Узел, 0.001f);
        Assert.Equal(new[] { 0, 20 }, coincident.Single().OrderBy(x => x));
        // After the merge, clearing removes the leftover duplicate and the count returns to 13.
        controller.MergeNodes(coincident);
        controller.ClearNotExistedModelData();
        Assert.Equal(13, controller.GetAllModelNodes().Count());

        var normals = controller.CalcNodeNormals();
        Assert.NotEmpty(normals);
        // The two quads of Верх are the only 2D elements, so there are two normals; asking for 1D
        // normals must throw.
        Assert.Equal(2, controller.CalcElemsNormals(2).Count());
        Assert.Throws<Exception>(() => controller.CalcElemsNormals(1));
    }

    [Fact]
    public void SelectionsAndSections()
    {
        var controller = Meshes.Controller(out _);
        // Nodes 0, 1 and 2 are file nodes 1 to 3, the row at y = 0, z = 0.
        Assert.Equal(new[] { 0, 1, 2 }, controller.SelectNodeInDirection(10, 0, 1, Color.Red).OrderBy(x => x));
        // The plane through (0, 0, 1) with a z normal holds the six top nodes 6 to 11, which are
        // file nodes 7 to 12.
        var inPlane = controller.SelectNodeInPlane(new Geometry.Plane(new Point3D(0, 0, 1), new Point3D(0, 0, 1)), Color.Red);
        Assert.Equal(new[] { 6, 7, 8, 9, 10, 11 }, inPlane.OrderBy(x => x));
        // Elements 3 and 4, the two top quads, lie in one plane.
        Assert.Equal(new[] { 3, 4 }, controller.SelectE2DInPlane(5, 3, Color.Red).OrderBy(x => x));
        // Two triangles in the tilted plane x + y + 4z = 4, whose normals' cosine rounds past one.
        foreach (var (number, x, y, z) in new[] { (40, 4, 0, 0), (41, 0, 4, 0), (42, 0, 0, 1), (43, 4, 4, -1) })
            controller.CreateNode(number, x, y, z);
        // Nodes 40 to 43 all satisfy x + y + 4z = 4; for example, (4, 4, −1) gives 4 + 4 − 4 = 4.
        controller.CreateElement("Наклон", 2, new[] { 40, 41, 42 });
        controller.CreateElement("Наклон", 2, new[] { 40, 43, 41 });
        var tilted = controller.GetModelElements(2, "Наклон").Select(e => e.Number).ToList();
        Assert.Equal(tilted.OrderBy(x => x), controller.SelectE2DInPlane(1, tilted[0], Color.Red).OrderBy(x => x));
        // Cutting both hexas at z = 0.5 gives a 2 by 1 section of area 2, with every vertex on the
        // cutting plane.
        var section = controller.GetSectionSurfaces(new Geometry.Plane(new Point3D(0, 0, 0.5f), new Point3D(0, 0, 1)));
        Assert.Equal(2, section.CalcSquare(), 5);
        Assert.All(section.GetVertexes(), p => Assert.Equal(0.5f, p.Position._z, 5));
    }

    [Fact]
    public void MeshEditing()
    {
        var controller = Meshes.Controller(out _);
        // Node numbers must be unique, so the second node 30 throws.
        controller.CreateNode(30, 0, 0, 2);
        Assert.Throws<Exception>(() => controller.CreateNode(30, 0, 0, 2));
        controller.CreateElementsSet("Стержни", 1);
        // A beam from node 6, file node 7 at (0, 0, 1), to node 30 at (0, 0, 2).
        controller.CreateElement("Стержни", 1, new[] { 6, 30 });
        Assert.Single(controller.GetModelElements(1, "Стержни"));
        // Листы is never created explicitly; CreateElement makes it, and three nodes give a
        // Triangle_c.
        controller.CreateElement("Листы", 2, new[] { 0, 1, 7 });
        Assert.IsType<Triangle_c>(controller.GetModelElements(2, "Листы").Single());
        controller.CreateElementsSet("Оболочка", 2);
        controller.CreateElementsSet("Объём", 3);
        Assert.Single(controller.GetModelSetsInfo(ObjType.Элемент2D), s => s.Name == "Оболочка");
        Assert.Single(controller.GetAllModelSetsInfo(), s => s.Name == "Объём");
        // The element type follows the node count: eight nodes give a Hexa, four a Tetra_c and six
        // a Penta.
        controller.CreateElement("Объём", 3, new[] { 0, 1, 4, 3, 6, 7, 10, 9 });
        controller.CreateElement("Объём", 3, new[] { 0, 1, 3, 6 });
        controller.CreateElement("Объём", 3, new[] { 0, 1, 3, 6, 7, 9 });
        var volume = controller.GetModelElements(3, "Объём").Cast<Element3D>().ToList();
        Assert.Equal(new[] { typeof(Hexa), typeof(Tetra_c), typeof(Penta) }, volume.Select(e => e.GetType()));
        // Each new element takes a number of its own.
        Assert.Equal(3, volume.Select(e => e.Number).Distinct().Count());
        // The elements must hold the model's own Node instances, not copies of them.
        Assert.All(volume.SelectMany(e => e.GetVertexes()), n => Assert.Same(controller.GetAllModelNodes().Single(m => m.Number == n.Number), n));
        Assert.Throws<Exception>(() => controller.CreateElement("Х", 4, new[] { 0 }));

        controller.CreateGroup("Верхние", controller.GetAllModelNodes().Where(n => n.Position._z == 1));
        // The six nodes at z = 1; node 30 at z = 2 is left out.
        Assert.Equal(6, controller.GetModelGroup("Верхние").Count);

        // Листы is merged into Верх, so two quads plus the triangle make three elements.
        controller.MergeElements(ObjType.Элемент2D, "Верх", "Листы");
        Assert.Equal(3, controller.GetModelElements(2, "Верх").Count());
        // Merging applies to element sets only; asking it to merge nodes must throw.
        Assert.Throws<Exception>(() => controller.MergeElements(ObjType.Узел, "a", "b"));

        // Element 3 is one of the quads of Верх.
        controller.DeleteModelObjects(ObjType.Элемент2D, new[] { 3 });
        Assert.Equal(2, controller.GetModelElements(2, "Верх").Count());
        controller.DeleteModelSet(ObjType.Элемент1D, "Стержни");
        Assert.Empty(controller.GetModelSetsInfo(ObjType.Элемент1D));

        controller.RenumberElements();
        // Seven elements remain: two hexas, the quad and triangle in Верх, and the three in Объём.
        // They are renumbered 0 to 6.
        Assert.Equal(Enumerable.Range(0, 7), controller.GetAllModelElements().Select(e => e.Number).OrderBy(x => x));

        // Node 0 starts at the origin and moves to (1, 0, 0).
        controller.MoveMesh(ObjType.Узел, new Point3D(1, 0, 0));
        Assert.Equal(new Point3D(1, 0, 0), controller.GetAllModelNodes().First(n => n.Number == 0).Position);
        controller.RotateMesh(ObjType.Узел, new Point3D(0, 0, 1), 90);
        // Turned 90° about z, (1, 0, 0) ends at x ≈ 0, checked to three places.
        Assert.Equal(0, controller.GetAllModelNodes().First(n => n.Number == 0).Position._x, 3);

        // The triangle made by CreateElement goes with its node.
        controller.DeleteModelObjects(ObjType.Узел, new[] { 1 });
        // Node 1 is a corner of the triangle made from nodes 0, 1 and 7.
        controller.ClearNotExistedModelData();
        Assert.DoesNotContain(controller.GetAllModelElements(), e => e is Triangle_c);

        // A quad mesh beside the model's nodes takes new node numbers.
        var nodes = controller.GetAllModelNodes().Count();
        // The unit square with division 1 must add exactly its four corners as nodes.
        controller.CreateQuadMeshOnPoligon(new List<Point2D> { new(0, 0), new(1, 0), new(1, 1), new(0, 1) }, 1);
        Assert.Equal(nodes + 4, controller.GetAllModelNodes().Count());
    }

    [Fact]
    public void QuadsTurnedAboutAnAxisFillTheTurnedVolume()
    {
        // Nodes lie in the plane x = 0, at distance r from the z axis. For the first quad, where r
        // ≥ z/2, the first moment is ∫₀¹ (1 − z²/4)/2 dz = 11/24, and √2 × 11/24 ≈ 0.648181.
        static Node At(int number, float r, float z) => new Node(number, new Point3D(0, r, z));
        // Turned by 90° about z in two steps, a section fills 2 sin(45°) times its first moment
        // about the axis.
        static double Turned(List<Element2D> section) => new OperationalController.MeshObjsCreator.RotateExtruder()
            .Extrude(section, MathF.PI / 2, System.Numerics.Vector3.Zero, System.Numerics.Vector3.UnitZ, 2).SelectMany(l => l).Sum(e => e.CalcVolume());

        // One corner on the axis closes one edge of each hexahedron.
        Assert.Equal(0.648181, Turned(new List<Element2D> { new Quad(1, new[] { At(1, 0, 0), At(2, 1, 0), At(3, 1, 1), At(4, 0.5f, 1) }) }), 5);

        // A warped 3 by 2 grid with one side on the axis.
        var grid = new Node[4, 3];
        // Node (i, j) gets the number 3i + j + 1 and the height j + 0.05 i². Its radius is i + 0.1
        // j², except in column i = 0, which stays on the axis; this warps the quads.
        for (int i = 0; i <= 3; i++)
            for (int j = 0; j <= 2; j++)
                grid[i, j] = At(3 * i + j + 1, i + (i > 0 ? 0.1f * j * j : 0), j + 0.05f * i * i);
        var quads = new List<Element2D>();
        // Six quads, each taking the four grid nodes around cell (i, j) in order.
        for (int i = 0; i < 3; i++)
            for (int j = 0; j < 2; j++)
                quads.Add(new Quad(quads.Count + 1, new[] { grid[i, j], grid[i + 1, j], grid[i + 1, j + 1], grid[i, j + 1] }));
        Assert.Equal(13.515168, Turned(quads), 4);
    }

    [Fact]
    public void ExtractingExtrudingAndConnecting()
    {
        var controller = Meshes.Controller(out _);
        // Create2DForm3D adds the 10 outer faces of the two hexas to the two quads; the shared
        // face is not added.
        Assert.True(controller.Create2DForm3D());
        Assert.Equal(2 + 10, controller.GetAllModelElements().Count(e => e.ObjType == ObjType.Элемент2D));
        Assert.True(controller.Create1DFrom2D());
        Assert.Contains(controller.GetAllModelElements(), e => e.ObjType == ObjType.Элемент1D);

        var top = controller.GetModelElements(2, "Верх").Cast<IElement2D>().ToList();
        // The top quads are pushed by (0, 0, 2) in 2 layers. Their area is 2, so the tetras must
        // fill 4.
        controller.Extrude3DForm2D(new Point3D(0, 0, 2), 2, top);
        var extruded = controller.GetModelSetsInfo(ObjType.Элемент3D).Single(s => s.Name.StartsWith("extrude_"));
        Assert.True(extruded.NumberOfObjects > 0);
        // Two layers of the top quads fill twice their area.
        var volume = controller.GetAllModelElements().OfType<Tetra_c>().Sum(e => e.CalcVolume());
        Assert.Equal(2 * top.Sum(e => ((Quad)e).CalcSquare()), volume, 4);
        // No temporary layer or prism of the extrusion stays on the nodes.
        var elements = controller.GetAllModelElements().ToHashSet();
        Assert.All(controller.GetAllModelNodes().SelectMany(n => n.GetElements()), e => Assert.Contains(e, elements));

        var edges = controller.FindBoundaryEdges();
        Assert.NotEmpty(controller.CreateBoundaryEdges(edges));

        controller.CreateGroup("Низ", controller.GetAllModelNodes().Where(n => n.Position._z == 0 && n.Position._x == 0));
        controller.CreateGroup("Вверху", controller.GetAllModelNodes().Where(n => n.Position._z == 1 && n.Position._x == 0));
        var before = controller.GetAllModelElements().Count(e => e.ObjType == ObjType.Элемент1D);
        // Each group holds two nodes at x = 0, and each pair is one unit apart, inside the 1.01
        // limit, so exactly two beams are added.
        controller.ConnectByBeams("Низ", "Вверху", 1.01, 1);
        Assert.Equal(before + 2, controller.GetAllModelElements().Count(e => e.ObjType == ObjType.Элемент1D));
        // A group name that does not exist ends in a NullReferenceException.
        Assert.Throws<NullReferenceException>(() => controller.ConnectByBeams("Нет", "Вверху", 1, 1));

        // The face the two hexas share is inside, seen from each of them.
        var faces = controller.GetModelElements(3, "Тело").Cast<Element3D>().SelectMany(e => e.GetSurfaces()).ToList();
        controller.ChangeInsideSurfacesState(false);
        // Only the shared face is hidden, once from each hexa; switching back shows every face
        // again.
        Assert.Equal(2, faces.Count(f => !f.ViewState));
        controller.ChangeInsideSurfacesState(true);
        Assert.All(faces, f => Assert.True(f.ViewState));
    }

    [Fact]
    public void ConditionsFollowTheirGroups()
    {
        var controller = Meshes.Controller(out _);
        // The condition targets group Опора, file nodes 1 and 4.
        var cond = controller.Create(DataKind.Среда, "20 * * None Опора 0 10");
        controller.AddTaskData(cond);
        Assert.True(controller.ContainsConditions("Опора"));
        Assert.Throws<NullReferenceException>(() => controller.Create(DataKind.Среда, "20 * * None Нет 0 10"));

        // Nodes 0 and 3 are file nodes 1 and 4, so deleting them removes every member of Опора.
        controller.DeleteModelObjects(ObjType.Узел, new[] { 0, 3 });
        Assert.False(controller.ContainsConditions("Опора"));

        controller.CreateGroup("Край", controller.GetAllModelNodes().Take(2));
        controller.AddTaskData(controller.Create(DataKind.Среда, "20 * * None Край 0 10"));
        // Deleting condition 0 must succeed and leave no condition data.
        Assert.True(controller.DeleteCond(0));
        Assert.Empty(controller.GetAllCondData());
    }

    [Fact]
    public void PresentersGiveTheArraysOfASet()
    {
        var controller = Meshes.Controller(out _);
        var quads = controller.CreateModelObjectsPresentor(controller.GetModelSetInfo(ObjType.Элемент2D, "Верх"));
        // The fourth value is not checked here.
        var (indexLength, vertexLength, colorLength, _) = quads.CreateIndexes();
        // Two quads, two fan triangles each.
        Assert.Equal(12, indexLength);
        var coords = quads.CreateVertexes(vertexLength, "координаты");
        // 12 vertices × 3 coordinates = 36 values, and every z is 1 because both quads lie on the
        // top face.
        Assert.Equal(36, coords.Length);
        Assert.All(Enumerable.Range(0, 12), i => Assert.Equal(1f, coords[i * 3 + 2]));
        // Colours take four values per vertex: 12 × 4 = 48.
        Assert.Equal(48, quads.CreateVertexes(colorLength, "цвет").Length);
        // Pointers run from 0 to 11, one per index.
        Assert.Equal(Enumerable.Range(0, 12), quads.CreatePointers(indexLength));

        var nodes = controller.CreateModelObjectsPresentor(controller.GetModelSetInfo(ObjType.Узел, 0));
        // The node set given by 0 holds all 13 nodes: 13 indexes, 13 × 3 = 39 coordinates and 13 ×
        // 4 = 52 colour values.
        Assert.Equal(Tuple.Create(13, 39, 52, 0), nodes.CreateIndexes());

        controller.Create1DFrom2D();
        var lineSet = controller.GetModelSetsInfo(ObjType.Элемент1D).Single();
        var lines = controller.CreateModelObjectsPresentor(lineSet);
        Assert.IsAssignableFrom<ILinesObjsPresenter>(lines);
        // A lines presenter uses two indexes per line element.
        Assert.Equal(lineSet.NumberOfObjects * 2, lines.CreateIndexes().Item1);
    }
}
