/*
 * Loads small models written in the ASCII, CDB and INP text formats and checks the nodes, element
 * kinds, element sets and groups that come out. Each text is written to a file through
 * TestFiles.Write and the loader is given that result. Unknown element types must be refused.
 */
using Model.Interfaces;
using Model.IO;
using Model.MeshObjects;
using Xunit;

public class LoadersTests
{
    /// <summary>
    /// Node lines begin with numbers 10 to 14; element lines give the number, a type code and their
    /// nodes. Groups tagged Part_ID name element sets, and the COLLECTOR_ID group lists nodes 10
    /// and 11.
    /// </summary>
    private const string Ascii =
@"BEGIN_NODES 5
10 0 0 0 0 0 0 0 0
11 0 0 0 0 0 1 0 0
12 0 0 0 0 0 0 1 0
13 0 0 0 0 0 0 0 1
14 0 0 0 0 0 1 1 0
END_NODES
BEGIN_ELEMENTS 3
1 3004 0 0 0 10 11 12 13
2 2003 0 0 0 11 12 14
3 1002 0 0 0 10 11
END_ELEMENTS
BEGIN_GROUPS 4
1 Body 2 0 0 0 ""Part_ID"" 1
2 Skin 2 0 0 0 ""Part_ID"" 2
3 Rod 2 0 0 0 ""Part_ID"" 3
4 Fixed 1 0 0 0 ""COLLECTOR_ID"" 10 11
END_GROUPS
";

    [Fact]
    public void AsciiLoadsNodesElementsSetsAndGroups()
    {
        var model = new LoadModelFromASCIITextFile_v2().Load(TestFiles.Write("m.asc", Ascii));
        Assert.Equal(5, model.ObjectData.NodesSet.Count);
        // Type codes 3004, 2003 and 1002 are expected to load as a tetrahedron, a triangle and a
        // beam, each in the set named by its group.
        Assert.IsType<Tetra>(model.ObjectData.E3DCollection["Body"][1]);
        Assert.IsType<Triangle>(model.ObjectData.E2DCollection["Skin"][2]);
        Assert.IsType<Beam>(model.ObjectData.E1DCollection["Rod"][3]);
        var group = model.GroupData.Find("Fixed");
        Assert.Equal(ObjType.Узел, group.ObjType);
        Assert.Equal(2, group.Count);
    }

    [Fact]
    public void AsciiRefusesUnknownElementType()
    {
        // 2009 is a type code the loader does not know.
        var bad = Ascii.Replace("2 2003 0 0 0", "2 2009 0 0 0");
        Assert.Throws<ArgumentException>(() => new LoadModelFromASCIITextFile_v2().Load(TestFiles.Write("m.asc", bad)));
    }

    /// <summary>
    /// NBLOCK lists eight nodes, and a coordinate left out of a node line reads as zero. In EBLOCK
    /// the element number is the eleventh field and eight node numbers follow: element 1 uses eight
    /// different nodes, element 2 repeats nodes.
    /// </summary>
    private const string Cdb =
@"NBLOCK,6,SOLID,     8,     8
(3i9,6e21.13e3)
        1        0        0
        2        0        0 1.0000000000000E+000
        3        0        0 1.0000000000000E+000 1.0000000000000E+000
        4        0        0 0.0000000000000E+000 1.0000000000000E+000
        5        0        0 0.0000000000000E+000 0.0000000000000E+000 1.0000000000000E+000
        6        0        0 1.0000000000000E+000 0.0000000000000E+000 1.0000000000000E+000
        7        0        0 1.0000000000000E+000 1.0000000000000E+000 1.0000000000000E+000
        8        0        0 0.0000000000000E+000 1.0000000000000E+000 -2.0000000000000E-005
N,R5.3,LOC,       -1,
EBLOCK,19,SOLID,     2,     2
(19i9)
        1        1        1        1        0        0        0        0        8        0        1        1        2        3        4        5        6        7        8
        1        1        1        1        0        0        0        0        8        0        2        1        2        3        3        5        5        5        5
-1
";

    [Fact]
    public void CdbLoadsNodesAndSolidsByDistinctNodes()
    {
        var model = new LoadModelFromCDBTextFile().Load(TestFiles.Write("m.cdb", Cdb));
        Assert.Equal(8, model.ObjectData.NodesSet.Count);
        Assert.Equal(1f, model.ObjectData.NodesSet[7].Position._z);
        // Node 8's z of -2.0E-005 is expected to load as exactly 0.
        Assert.Equal(0f, model.ObjectData.NodesSet[8].Position._z);
        Assert.IsType<Hexa>(model.ObjectData.E3DCollection.Find(1));
        // Element 2's nodes 1, 2, 3, 3, 5, 5, 5, 5 hold four distinct numbers, so it loads as a
        // tetrahedron.
        Assert.IsType<Tetra>(model.ObjectData.E3DCollection.Find(2));
    }

    [Fact]
    public void CdbReadsAsManyNodesAsTheBlockHolds()
    {
        // The header gives 2 as the count, and node numbers 1 and 5 are kept as given, with no
        // nodes filled in for the gap.
        var gaps = "NBLOCK,6,SOLID,     5,     2\n(3i9,6e21.13e3)\n        1        0        0\n        5        0        0 1.0E+000\nN,R5.3,LOC,       -1,\n";
        var model = new LoadModelFromCDBTextFile().Load(TestFiles.Write("m.cdb", gaps));
        Assert.Equal(new[] { 1, 5 }, model.ObjectData.NodesSet.Keys);
    }

    [Fact]
    public void CdbRefusesElementOfFiveNodes()
    {
        // Nodes 1, 2, 3, 4, 5 give five distinct numbers, a count the loader must refuse.
        var bad = Cdb.Replace("2        3        3        5        5        5        5", "2        3        4        5        5        5        5");
        Assert.Throws<Exception>(() => new LoadModelFromCDBTextFile().Load(TestFiles.Write("m.cdb", bad)));
    }

    /// <summary>
    /// Three element types in three ELSETs, a node set Fixed and an element set Top; the lines of
    /// two asterisks are comments.
    /// </summary>
    private const string Inp =
@"*NODE
1, 0.0, 0.0, 0.0
2, 1.0, 0.0, 0.0
3, 0.0, 1.0, 0.0
4, 1.0, 1.0, 0.0
5, 0.0, 0.0, 1.0
**
*ELEMENT, TYPE=CPS3, ELSET=Plate
1, 1, 2, 3
*ELEMENT, TYPE=CPS4, ELSET=Square
2, 1, 2, 4, 3
*ELEMENT, TYPE=C3D4, ELSET=Body
3, 1, 2, 3, 5
**
*NSET, NSET=Fixed
1, 2
*ELSET, ELSET=Top
1, 2
**
";

    [Fact]
    public void InpLoadsElementSetsAndGroupsWithUniqueNumbers()
    {
        var model = new LoadModelFromINPTextFile().Load(TestFiles.Write("m.inp", Inp));
        Assert.Equal(5, model.ObjectData.NodesSet.Count);
        Assert.IsType<Triangle>(model.ObjectData.E2DCollection["Plate"][1]);
        Assert.IsType<Quad>(model.ObjectData.E2DCollection["Square"][2]);
        Assert.IsType<Tetra>(model.ObjectData.E3DCollection["Body"][3]);
        Assert.Equal(ObjType.Узел, model.GroupData.Find("Fixed").ObjType);
        Assert.Equal(ObjType.Элемент2D, model.GroupData.Find("Top").ObjType);
        // The two groups must get different numbers.
        Assert.Equal(2, model.GroupData.Select(g => g.Number).Distinct().Count());
    }

    [Fact]
    public void InpSectionsEndAtTheNextKeywordWithoutComments()
    {
        // Carriage returns and comment lines are dropped, so each section ends right at the next
        // keyword.
        var lines = Inp.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "**").ToList();
        // Node 2's x in exponent form must still read as 1.
        lines[2] = "2, 1.0E+00, 0.0, 0.0";
        lines.Insert(lines.IndexOf("*ELSET, ELSET=Top"), "");
        // The numbers under *STEP must not be read as members of the set before it.
        lines.AddRange(new[] { "*STEP", "1, 2, 3" });
        var model = new LoadModelFromINPTextFile().Load(TestFiles.Write("m.inp", string.Join("\n", lines)));
        Assert.Equal(5, model.ObjectData.NodesSet.Count);
        Assert.Equal(1f, model.ObjectData.NodesSet[2].Position._x);
        Assert.IsType<Tetra>(model.ObjectData.E3DCollection["Body"][3]);
        Assert.Equal(new[] { "Fixed", "Top" }, model.GroupData.Select(g => g.Name));
    }

    [Fact]
    public void InpRefusesUnknownElementType()
    {
        // C3D5 is not a known element type.
        Assert.Throws<ArgumentException>(() => new LoadModelFromINPTextFile().Load(TestFiles.Write("m.inp", Inp.Replace("C3D4", "C3D5"))));
    }
}
