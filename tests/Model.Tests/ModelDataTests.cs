/*
 * Checks ModelData and its parts: appending one model to another, refusing repeated numbers,
 * finding objects, sets and groups, renaming and appending sets, removing objects, group order,
 * tetrahedron faces and volume, and merge sort. Most tests start from ModelIOTests.SmallModel, and
 * the assertions fix the counts and names it must hold.
 */
using Geometry;
using Model;
using Model.GroupsData;
using Model.Interfaces;
using Model.MeshObjects;
using Model.ObjectsCollections;
using Model.Sort;
using Model.Utilities;
using Xunit;

public class ModelDataTests
{
    [Fact]
    public void AppendShiftsOverlappingNumbersAndClearAllEmpties()
    {
        var model = ModelIOTests.SmallModel();
        var other = new ModelData();
        var a = new Node(1, new Point3D(5, 0, 0));
        var b = new Node(2, new Point3D(6, 0, 0));
        other.ObjectData.NodesSet.Add(1, a);
        other.ObjectData.NodesSet.Add(2, b);
        other.ObjectData.E1DCollection.Add("Стержень", new Beam(1, a, b));
        other.GroupData.Add(new Group(7, "Конец", ObjType.Узел) { b });

        // Node a, numbered 1 in other, is expected under number 10 and the beam under 6, so
        // appended objects take numbers that do not clash.
        model.Append(other);

        Assert.Equal(10, model.ObjectData.NodesSet.Count);
        Assert.Same(a, model.ObjectData.Find(ObjType.Узел, 10));
        Assert.Equal(2, model.ObjectData.E1DCollection.Count);
        Assert.Equal(6, model.ObjectData.E1DCollection.Find(6).Number);
        Assert.Equal(3, model.GroupData.Count);

        model.ClearAll();
        Assert.Empty(model.ObjectData.GetAllObjects());
        Assert.Empty(model.GroupData);
    }

    [Fact]
    public void CollectionsAndGroupsRefuseRepeatedNumbers()
    {
        var model = ModelIOTests.SmallModel();
        var node = model.ObjectData.NodesSet[1];
        // A beam numbered 4, a number already used, must be refused.
        Assert.Throws<Exception>(() => model.ObjectData.E1DCollection.Add("Другое", new Beam(4, node, model.ObjectData.NodesSet[2])));
        var number = model.GroupData.Find("Опора").Number;
        Assert.Throws<Exception>(() => model.GroupData.Add(new Group(number, "Копия", ObjType.Узел)));
        // A group made from a node and a 1D element together must be refused.
        Assert.Throws<Exception>(() => model.GroupData.Create(new IModelObject[] { node, model.ObjectData.E1DCollection.Find(4) }));
    }

    [Fact]
    public void FindingObjectsSetsAndGroups()
    {
        var model = ModelIOTests.SmallModel();
        var data = model.ObjectData;
        Assert.IsType<Quad>(data.Find(ObjType.Элемент2D, 2));
        Assert.Null(data.Find(ObjType.Узел, 99));
        Assert.Equal(4, data.GetAllElements().Count());
        Assert.Equal(2, data.GetObjects(ObjType.Элемент2D).Count());
        Assert.Equal("Крышка", data.GetSetInfo(ObjType.Элемент2D, 3).Name);
        Assert.Equal(2, data.GetSetsInfo(ObjType.Элемент2D).Count());
        Assert.Equal(2, model.GroupData.FindMany(ObjType.Узел).Single().Count);
        Assert.Null(model.GroupData.Find("Нет такой"));
    }

    [Fact]
    public void SetsAreRenamedAndAppendedWithoutLosingAnyAndNodesFollowTheirElements()
    {
        var model = ModelIOTests.SmallModel();
        var sets = model.ObjectData.E2DCollection;
        // Renaming a set to a name already in use throws, and neither set is lost.
        Assert.ThrowsAny<ArgumentException>(() => sets.ChangeName("Основание", "Крышка"));
        Assert.True(sets.ContainsName("Основание") && sets.ContainsName("Крышка"));
        // With a set already called append_2, a count of 3 after Append shows no set was lost,
        // whatever name the appended set receives.
        sets.ChangeName("Крышка", "append_2");
        var other = new ObjectsCollection<Element2D>();
        other.Add("Новая", new Quad(1, Enumerable.Range(20, 4).Select(i => new Node(i, new Point3D(i, 0, 0))).ToArray()));
        sets.Append(other);
        Assert.Equal(3, sets.Count);

        var quad = sets.Find(2);
        var old = quad[0];
        var fresh = new Node(30, new Point3D(0, 0, -1));
        // Replacing a quad's node must update both nodes' element lists.
        quad[0] = fresh;
        Assert.DoesNotContain(quad, old.GetElements());
        Assert.Contains(quad, fresh.GetElements());
    }

    [Fact]
    public void RemovedObjectsLeaveSetsAndGroups()
    {
        var model = ModelIOTests.SmallModel();
        model.ObjectData.Remove(ObjType.Элемент2D, 2);
        // ClearNotExisted on both objects and groups removes what the removed element leaves
        // behind, so Низ is expected to vanish while Опора stays.
        model.ObjectData.ClearNotExisted();
        model.GroupData.ClearNotExisted();
        Assert.Null(model.ObjectData.Find(ObjType.Элемент2D, 2));
        Assert.Null(model.GroupData.Find("Низ"));
        Assert.NotNull(model.GroupData.Find("Опора"));
    }

    [Fact]
    public void GroupKeepsItsOrderRules()
    {
        var nodes = new[] { 0f, 3f, 1f, 2f }.Select((x, i) => new Node(i, new Point3D(x, 0, 0))).ToArray();
        var group = new Group("Траектория", ObjType.Узел);
        group.AddRange(nodes);
        // Node x values are 0, 3, 1, 2; swapping places 0 and 2 gives 1, 3, 0, 2, and an index of
        // 9 is out of range and returns false.
        Assert.True(group.Swap(0, 2));
        Assert.False(group.Swap(0, 9));
        group.SortByDistance();
        // From 1, 3, 0, 2 the sort gives 1, 0, 2, 3, keeping the first node first.
        Assert.Equal(new[] { 1f, 0f, 2f, 3f }, group.Select(n => n._x));
        nodes[3].ExistState = false;
        // The node with x = 2 is marked as not existing, so clearing leaves three nodes.
        group.ClearRemoved();
        Assert.Equal(3, group.Count);
        // Groups made without a number must still get different numbers.
        Assert.NotEqual(group.Number, new Group("Другая", ObjType.Узел).Number);
    }

    [Fact]
    public void TetraSurfacesFaceOutward()
    {
        var nodes = new[] { (0, 0, 0), (1, 0, 0), (0, 1, 0), (0, 0, 1) }
            .Select((c, i) => new Node(i, new Point3D(c.Item1, c.Item2, c.Item3))).ToArray();
        Assert.Equal(4, SurfacesFinder.FindSurfaceNodes(nodes).Count());
        var centre = new Point3D(0.25f, 0.25f, 0.25f);
        var surfaces = SurfacesCreator.CreateSurfacesFromSetOfNodes(1, nodes);
        Assert.Equal(4, surfaces.Count);
        // Each face normal must point away from the centroid (0.25, 0.25, 0.25), so its dot
        // product with the vector to the face's first node is positive.
        Assert.All(surfaces, s => Assert.True(Vector.DotProd(s.CalcNormal(), s[0].Position.Sub(centre)) > 0));

        // A fifth node is added, yet four faces numbered 0 to 3 are expected.
        var faces = new Tetra_c(2, nodes.Append(new Node(9, new Point3D(1, 1, 1))).ToArray()).GetSurfaces();
        Assert.Equal(new[] { 0, 1, 2, 3 }, faces.Select(f => f.Number));
        var tetra = new Tetra(1, nodes, 2);
        // The unit tetrahedron's volume is 1/6, and the integration weights of orders 1 and 2 must
        // each add up to it.
        Assert.Equal(1.0 / 6, tetra.CalcVolume(), 6);
        Assert.Equal(1.0 / 6, tetra.CreateIntegrationPoints(1).Sum(p => p.Weigt), 6);
        Assert.Equal(1.0 / 6, tetra.CreateIntegrationPoints(2).Sum(p => p.Weigt), 6);
    }

    [Fact]
    public void MergeSortOrders()
    {
        var numbers = new List<int> { 5, 1, 4, 1, 3 };
        MergeSort.MergeSortFunction(numbers);
        // Duplicates stay, and the list is sorted in place.
        Assert.Equal(new[] { 1, 1, 3, 4, 5 }, numbers);
        var nodes = new List<Node> { new Node(3, new Point3D()), new Node(1, new Point3D()), new Node(2, new Point3D()) };
        MergeSort<Node>.MergeSortFunction(nodes);
        // The generic form orders nodes by number.
        Assert.Equal(new[] { 1, 2, 3 }, nodes.Select(n => n.Number));
    }
}
