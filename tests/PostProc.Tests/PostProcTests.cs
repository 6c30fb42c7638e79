/*
 * Exercises the post-processing side end to end. It covers exporting figure surfaces as text STL,
 * binary STL and bpf, and exporting node and element results to csv and txt. It also covers
 * averaging element values into nodes, building a colour scale, cutting surface fields into colour
 * bands, and the gradient cutter. The shared fixtures are a result with a node table and an
 * element table, four unit-square nodes, and two figures. Every export writes into its own
 * temporary folder so that tests never collide.
 */
using System.Data;
using System.Drawing;
using System.Text;
using Geometry;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using PostProc;
using PostProc.IO.GridExport;
using PostProc.IO.ResultExport;
using PostProc.ScenePresenter;
using ResultDB;
using Xunit;

public class PostProcTests
{
    /// <summary>
    /// Each call creates a new folder named with a GUID, so two tests or two exports using the same
    /// file name never overwrite each other's output.
    /// </summary>
    private static string NewPath(string name)
    {
        var dir = Path.Combine(Path.GetTempPath(), "post_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return Path.Combine(dir, name);
    }

    /// <summary>Node table "Узлы" (T at nodes 1..4 = 0, 10, 20, 30) and element table "Элементы" (T at element 1 = 5, 2 = 15).</summary>
    private static Result MakeResult()
    {
        var nodes = new DataTable("Узлы");
        nodes.Columns.Add("Номер", typeof(int));
        nodes.Columns.Add("T", typeof(float));
        for (int i = 1; i <= 4; i++)
        {
            nodes.Rows.Add(i, (i - 1) * 10f);
        }
        nodes.PrimaryKey = new[] { nodes.Columns[0] };
        var elements = new DataTable("Элементы");
        elements.Columns.Add("Номер", typeof(int));
        elements.Columns.Add("T", typeof(float));
        elements.Rows.Add(1, 5f);
        elements.Rows.Add(2, 15f);
        elements.PrimaryKey = new[] { elements.Columns[0] };
        var result = new Result(1f, "термическая");
        result.Data.Tables.Add(nodes);
        result.Data.Tables.Add(elements);
        return result;
    }

    /// <summary>
    /// The nodes are numbered 1..4 and placed counter-clockwise at (0,0), (1,0), (1,1) and (0,1) on
    /// the z = 0 plane.
    /// </summary>
    private static Node[] SquareNodes() => new[] { (0, 0), (1, 0), (1, 1), (0, 1) }
        .Select((c, i) => new Node(i + 1, new Point3D(c.Item1, c.Item2, 0))).ToArray();

    /// <summary>
    /// The first figure is a unit square and the second a triangle, and they share the corners
    /// (1,0,0) and (1,1,0). The bpf node count below depends on those shared corners being written
    /// once.
    /// </summary>
    private static readonly ResultFigure[] Figures =
    {
        new ResultFigure(new[] { new Point3D(0, 0, 0), new Point3D(1, 0, 0), new Point3D(1, 1, 0), new Point3D(0, 1, 0) }, Color.Red),
        new ResultFigure(new[] { new Point3D(1, 0, 0), new Point3D(2, 0, 0), new Point3D(1, 1, 0) }, Color.Blue),
    };

    [Fact]
    public void GridExportsToTextStlBinaryStlAndBpf()
    {
        var exporter = new GridExporter();
        var text = NewPath("grid.stl");
        exporter.ExportGridSurfaces(Figures, text, ".stl-text");
        // Three facets are expected: the square is split into two triangles and the triangle adds
        // one.
        Assert.Equal(3, File.ReadLines(text).Count(l => l.Trim().StartsWith("facet normal")));

        var binary = NewPath("grid-bin.stl");
        // The format key is given in upper case here and is still accepted.
        exporter.ExportGridSurfaces(Figures, binary, ".STL-bin");
        using (var reader = new BinaryReader(File.OpenRead(binary)))
        {
            // Standard binary STL layout: an 80-byte header, a uint32 triangle count, then 50
            // bytes per triangle, giving 80 + 4 + 150 = 234 bytes.
            reader.ReadBytes(80);
            Assert.Equal(3u, reader.ReadUInt32());
            Assert.Equal(80 + 4 + 3 * 50, reader.BaseStream.Length);
        }

        var bpf = NewPath("grid.bpf");
        exporter.ExportGridSurfaces(Figures, bpf, ".bpf");
        // The bpf file is UTF-16, and its node block sits between the "Узлы" and "#Узлы" lines.
        // There are five nodes: the square's four corners plus (2,0,0). The fifth node line pairs
        // number 4 with (2,0,0), and "2 1 4 2" ends with the triangle's node numbers.
        var lines = File.ReadAllLines(bpf, Encoding.Unicode).ToList();
        var nodes = lines.GetRange(lines.IndexOf("Узлы") + 1, lines.IndexOf("#Узлы") - lines.IndexOf("Узлы") - 1);
        Assert.Equal(5, nodes.Count);
        Assert.Equal("4 2 0 0", nodes[4]);
        Assert.Contains("2 1 4 2", lines);
        // Writing to the same path a second time gives identical content, so the file is replaced
        // rather than appended to.
        exporter.ExportGridSurfaces(Figures, bpf, ".bpf");
        Assert.Equal(lines, File.ReadAllLines(bpf, Encoding.Unicode));
        Assert.Equal(0, Figures[0].CompareTo(Figures[1]));

        // An unknown format key fails with a plain Exception.
        Assert.Throws<Exception>(() => exporter.ExportGridSurfaces(Figures, bpf, ".obj"));
    }

    [Fact]
    public void ResultsExportToCsvAndTxt()
    {
        // The exported objects are node 2 and a quad numbered 2. A node's value comes from the
        // node table (T = 10) and the quad's from the element table (T = 15). The quad is written
        // at its centre (0.5,0.5,0), with coordinates joined by '|'.
        var nodes = SquareNodes();
        var quad = new Quad(2, nodes);
        var objects = new Model.Interfaces.IModelObject[] { nodes[1], quad };
        var exporter = new ResultsExporter();

        var csv = NewPath("res.csv");
        exporter.ExportObjectsResults(objects, MakeResult(), "T", csv, "csv");
        var csvLines = File.ReadAllLines(csv, Encoding.Unicode);
        Assert.Equal(new[] { "2,1|0|0,10", "2,0.5|0.5|0,15" }, csvLines);

        var txt = NewPath("res.txt");
        exporter.ExportObjectsResults(objects, MakeResult(), "T", txt, "txt");
        // The txt output separates fields with spaces and ends with a line break, which gives the
        // trailing empty line; the csv output has no trailing empty line.
        Assert.Equal(new[] { "2 1|0|0 10", "2 0.5|0.5|0 15", "" }, File.ReadAllLines(txt, Encoding.Unicode));

        // Unlike the grid exporter's key, the upper-case "TXT" is rejected.
        Assert.Throws<Exception>(() => exporter.ExportObjectsResults(objects, MakeResult(), "T", txt, "TXT"));
    }

    [Fact]
    public void MergeAveragesElementValuesIntoNodes()
    {
        var result = MakeResult();
        // Node 2 takes the average of elements 1 and 2: (5 + 15) / 2 = 10. Node 3 is not in the
        // map and keeps its own value of 20.
        new MergeResults().Merge(new Dictionary<int, List<int>> { { 2, new List<int> { 1, 2 } } }, "T", result);
        Assert.Equal(10f, result.GetValue("Узлы", 2, "T"));
        Assert.Equal(20f, result.GetValue("Узлы", 3, "T"));

        var single = new Result(0, "x");
        single.Data.Tables.Add(new DataTable());
        // A result holding only one table cannot be merged and throws.
        Assert.Throws<Exception>(() => new MergeResults().Merge(new(), "T", single));
    }

    [Fact]
    public void ScaleBandsAndColours()
    {
        var controller = new PostProcController();
        // The range 0..10 in four intervals gives bands of width 2.5 starting at 0, 2.5, 5 and
        // 7.5.
        controller.FillRange(0, 10, 4, 2);
        Assert.Equal(4, controller.Intervals);
        Assert.Equal(new[] { 0f, 2.5f, 5f, 7.5f }, controller.GetItems().Select(x => x.Min));
        var bands = controller.GetItems().ToArray();
        // A value below the range takes the first band's colour and a value above it takes the
        // last band's colour.
        Assert.Equal(bands[0].Color, controller.GetValueColor(-5));
        Assert.Equal(bands[3].Color, controller.GetValueColor(50));
        Assert.Equal(bands[1].Color, controller.GetValueColor(4));
        // The boundary value 2.5 belongs to the lower band, so a band includes its upper bound.
        Assert.Equal(bands[0].Color, controller.GetValueColor(2.5f));
        // One interval and eleven intervals are both rejected.
        Assert.Throws<Exception>(() => controller.FillRange(0, 10, 1, 2));
        Assert.Throws<Exception>(() => controller.FillRange(0, 10, 11, 2));
    }

    [Fact]
    public void SurfaceFieldsAreCutIntoColourBands()
    {
        var controller = new PostProcController();
        // Three bands over 0..30 are each 10 wide. The quad's node values 0, 10, 20 and 30 span
        // every band, so each colour must appear.
        controller.FillRange(0, 30, 3, 2);
        var creator = new ResultsFieldsCreator();
        creator.SetScaleItems(controller.GetItems().ToArray());
        var quad = new Quad(1, SquareNodes());

        var figures = creator.CreateSurfaceObjects(MakeResult(), "Узлы", "T", new ISurfaceElement[] { quad }).ToList();

        // Values 0, 10, 20, 30 over two triangles: each band appears, and the pieces cover the square.
        Assert.Equal(controller.GetItems().Select(x => x.Color).ToHashSet(), figures.Select(f => f.Color).ToHashSet());
        // The band pieces must tile the unit square exactly, so their areas sum to 1 to four
        // decimal places.
        Assert.Equal(1, figures.Sum(f => Area(f.GetCoordinates().ToList())), 4);
        // An empty scale is refused.
        Assert.Throws<Exception>(() => creator.SetScaleItems(Array.Empty<ItemRange>()));
    }

    /// <summary>
    /// Sums the fan triangles from p[0] at half the cross-product length each; this is correct for
    /// convex polygons.
    /// </summary>
    private static double Area(List<Point3D> p) =>
        Enumerable.Range(1, p.Count - 2).Sum(i => Vector.CrossProd(p[i].Sub(p[0]), p[i + 1].Sub(p[0])).GetVectorLength() / 2.0);

    [Fact]
    public void GradientKeepsPolygonsOutsideTheScaleWhole()
    {
        // All three values (5, 6, 7) lie above the top band's maximum of 2, so the triangle is
        // returned uncut as one polygon in the last band's colour.
        var bands = new[] { new ItemRange { Min = 0, Max = 1, Color = Color.Blue }, new ItemRange { Min = 1, Max = 2, Color = Color.Red } };
        var items = new List<ResultItem> { new(new Point3D(0, 0, 0), 5), new(new Point3D(1, 0, 0), 6), new(new Point3D(0, 1, 0), 7) };
        var whole = new SurfaceGradientsCreator().CreateGradientObjects(bands, items).Single();
        Assert.Equal(Color.Red, whole.Color);
        // On a segment whose value runs from 0 at x = 0 to 2 at x = 2, band 0..1 keeps the part
        // from x = 0 to x = 1, found by linear interpolation.
        Assert.True(new SurfaceGradientsCreator().TryIntervalsIntersec(bands[0], new(new Point3D(0, 0, 0), 0), new(new Point3D(2, 0, 0), 2), out var cut));
        Assert.Equal(new[] { new Point3D(0, 0, 0), new Point3D(1, 0, 0) }, cut);
    }
}
