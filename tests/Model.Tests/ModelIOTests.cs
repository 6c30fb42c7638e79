/*
 * Round-trips a small fixed model through each file format's saver and loader, and feeds
 * hand-written files to the loaders to check what they refuse. SmallModel builds the shared
 * fixture, and every path comes from TestFiles, so each case writes into its own temporary
 * directory. Failures are asserted as exactly Exception, since xUnit's Assert.Throws does not
 * accept derived types.
 */
using System.Text;
using Geometry;
using Model;
using Model.Interfaces;
using Model.IO;
using Model.IO.STL;
using Model.MeshObjects;
using Xunit;

public class ModelIOTests
{
    /// <summary>A unit cube of eight nodes with one hexa, a quad and a triangle on its base, a beam and two groups.</summary>
    internal static ModelData SmallModel()
    {
        var model = new ModelData();
        // Node numbers are the index plus one, so node 7 sits at (1, 1, 1) and nodes 5, 6, 7 are
        // the lid corners (0,0,1), (1,0,1) and (1,1,1).
        var coords = new[] { (0, 0, 0), (1, 0, 0), (1, 1, 0), (0, 1, 0), (0, 0, 1), (1, 0, 1), (1, 1, 1), (0, 1, 1) };
        var nodes = coords.Select((c, i) => new Node(i + 1, new Point3D(c.Item1, c.Item2, c.Item3))).ToArray();
        foreach (var node in nodes)
        {
            model.ObjectData.NodesSet.Add(node.Number, node);
        }
        model.ObjectData.E3DCollection.Add("Куб", new Hexa(1, nodes));
        model.ObjectData.E2DCollection.Add("Основание", new Quad(2, nodes[0], nodes[1], nodes[2], nodes[3]));
        model.ObjectData.E2DCollection.Add("Крышка", new Triangle_c(3, nodes[4], nodes[5], nodes[6]));
        model.ObjectData.E1DCollection.Add("Ребро", new Beam(4, nodes[0], nodes[4]));
        // The first group holds nodes 1 and 2; the second holds only the quad, fetched back by its
        // number 2.
        model.GroupData.Create("Опора", nodes.Take(2));
        model.GroupData.Create("Низ", new IModelObject[] { model.ObjectData.E2DCollection.Find(2) });
        return model;
    }

    [Theory]
    [InlineData("m.bpf")]
    [InlineData("m.bpf2")]
    public void BpfRoundTripKeepsEverythingAndStopsAtProject(string name)
    {
        var path = TestFiles.NewPath(name);
        // A name ending in "2" selects the bpf2 saver, and the same test picks the matching loader
        // below.
        var saver = name.EndsWith("2") ? new SaveModelToBPF2TextFile() : new SaveModelToBPFTextFile();
        saver.Save(SmallModel(), path);
        // These lines form a further section after the saved model. The assertions still expect
        // exactly the saved content, so the loader must stop before them rather than parse them.
        File.AppendAllText(path, "\nПроект\nУзлы\n#Проект\n", Encoding.Unicode);
        IModelLoader loader = name.EndsWith("2") ? new LoadModelFromBPF2TextFile() : new LoadModelFromBPFTextFile();

        var model = loader.Load(path);

        Assert.Equal(8, model.ObjectData.NodesSet.Count);
        // Node 7 comes from coordinate index 6, which is (1, 1, 1).
        Assert.Equal(new Point3D(1, 1, 1), model.ObjectData.NodesSet[7].Position);
        Assert.IsType<Hexa>(model.ObjectData.E3DCollection["Куб"][1]);
        Assert.IsType<Quad>(model.ObjectData.E2DCollection["Основание"][2]);
        Assert.Equal(new[] { 5, 6, 7 }, model.ObjectData.E2DCollection["Крышка"][3].GetVertexes().Select(n => n.Number));
        Assert.IsType<Beam>(model.ObjectData.E1DCollection["Ребро"][4]);
        Assert.Equal(new[] { 1, 2 }, model.GroupData.Find("Опора").Select(x => x.Number));
        // The group built from the quad must come back as a 2D element group, not a node group.
        Assert.Equal(ObjType.Элемент2D, model.GroupData.Find("Низ").ObjType);
    }

    [Fact]
    public void BpfRefusesUnclosedSection()
    {
        // A node section that opens but is never closed must make the loader throw.
        var path = TestFiles.Write("m.bpf", "Узлы\n1 0 0 0\n", Encoding.Unicode);
        Assert.Throws<Exception>(() => new LoadModelFromBPFTextFile().Load(path));
    }

    [Fact]
    public void ModelDataSavesByExtensionAndRefusesUnknown()
    {
        var model = SmallModel();
        var path = TestFiles.NewPath("m.bpf");
        // Save picks the writer from the file extension.
        model.Save(path);
        var loaded = new ModelData();
        loaded.Load(path);
        // Four elements: the hexa, the quad, the lid triangle and the beam.
        Assert.Equal(4, loaded.ObjectData.GetAllElements().Count());
        // The same name with an upper-case extension is refused, so the extension match is
        // case-sensitive.
        Assert.Throws<Exception>(() => model.Save(TestFiles.NewPath("m.BPF")));
    }

    [Fact]
    public void StlRoundTripMergesSharedVertices()
    {
        var path = TestFiles.NewPath("m.stl");
        new SaveToTxtSTLFile().Save(SmallModel(), path);
        var model = new LoadFromSTLFile().Load(path);
        // The quad splits into two triangles, the lid triangle is one, the cube's six faces give
        // twelve; all share the cube's eight vertices.
        Assert.Equal(15, model.ObjectData.E2DCollection.Count);
        Assert.Equal(8, model.ObjectData.NodesSet.Count);
        // No quad survives the trip, because STL holds only triangles.
        Assert.All(model.ObjectData.E2DCollection.GetObjects(), e => Assert.IsType<Triangle_c>(e));
    }

    [Fact]
    public void StlRefusesFacetWithoutThreeVertices()
    {
        // A single facet that lists two vertices instead of three.
        var path = TestFiles.Write("m.stl", "solid s\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 1 0 0\nendloop\nendfacet\nendsolid s\n");
        Assert.Throws<Exception>(() => new LoadFromSTLFile().Load(path));
    }

    [Fact]
    public void AsciiSavedModelLoadsBack()
    {
        var path = TestFiles.NewPath("m.asc");
        new SaveModelToASCIITextFile().Save(SmallModel(), path);
        // The v2 ASCII loader must read the ASCII saver's output with its element sets and both
        // groups intact.
        var model = new LoadModelFromASCIITextFile_v2().Load(path);
        Assert.Equal(8, model.ObjectData.NodesSet.Count);
        Assert.IsType<Hexa>(model.ObjectData.E3DCollection["Куб"][1]);
        Assert.IsType<Quad>(model.ObjectData.E2DCollection["Основание"][2]);
        Assert.IsType<Beam>(model.ObjectData.E1DCollection["Ребро"][4]);
        Assert.Equal(2, model.GroupData.Find("Опора").Count);
        Assert.Equal(ObjType.Элемент2D, model.GroupData.Find("Низ").ObjType);
    }

    /// <summary>
    /// The header 5 3 matches the five node rows and three element rows below. Each element row
    /// holds a number, a code and node numbers, and Find looks elements up by that first number.
    /// </summary>
    private const string Salome =
@"5 3
1 0 0 0
2 1 0 0
3 0 1 0
4 0 0 1
5 1 1 0
1 102 1 2
2 203 2 5 3
3 304 1 2 3 4
";

    [Fact]
    public void SalomeDatLoadsNodesAndElementsByTypeCode()
    {
        var model = new LoadModelFromSalomeFile().Load(TestFiles.Write("m.dat", Salome));
        Assert.Equal(5, model.ObjectData.NodesSet.Count);
        // Codes 102, 203 and 304 must yield a Beam, a Triangle_c and a Tetra_c.
        Assert.IsType<Beam>(model.ObjectData.E1DCollection.Find(1));
        Assert.IsType<Triangle_c>(model.ObjectData.E2DCollection.Find(2));
        Assert.IsType<Tetra_c>(model.ObjectData.E3DCollection.Find(3));
    }

    [Fact]
    public void SalomeDatRefusesUnknownCodeAndShortFile()
    {
        // Code 305 must fail rather than be skipped. The second file declares five nodes and three
        // elements but supplies only one node row.
        Assert.Throws<Exception>(() => new LoadModelFromSalomeFile().Load(TestFiles.Write("m.dat", Salome.Replace("3 304", "3 305"))));
        Assert.Throws<Exception>(() => new LoadModelFromSalomeFile().Load(TestFiles.Write("m.dat", "5 3\n1 0 0 0\n")));
    }
}
