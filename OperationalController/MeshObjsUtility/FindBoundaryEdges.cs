/*
 * Finds mesh edges where visible faces meet at a sharp angle and turns them into red beams. Find
 * works through the groups of element numbers returned by InterfacedNodesFinder. It keys every
 * edge of every visible face by its two node numbers, and records a key once CheckAdjacentAngle
 * finds that the faces gathered under it bend enough. The recorded "low high" strings are the
 * input that CreateBoundaryEdges parses to build beams from the model's node set.
 */
using Geometry;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsFinders;
using Model.MeshObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OperationalController.MeshObjsUtility;

/// <summary>
/// Класс для построения граничных линий
/// </summary>
public class FindBoundaryEdges : IBoundaryEdgesFinder
{
    /// <summary>
    /// Создает граничные линии по Id
    /// </summary>
    /// <param name="linesNodes">Множество Id граничных линий</param>
    /// <param name="modelData">Данные модели</param>
    /// <returns>Множество граничных линий</returns>
    public IEnumerable<ILineObject<Node>> CreateBoundaryEdges(List<string> linesNodes, IModelData modelData)
    {
        int counter = 0;
        foreach (var item in linesNodes)
        {
            // Each entry must be two integers separated by one space. Convert.ToInt32 throws on
            // anything else, and an entry with no second part fails at temp[1].
            var temp = item.Split(' ');
            var id1 = Convert.ToInt32(temp[0]);
            var id2 = Convert.ToInt32(temp[1]);

            Node node1 = modelData.ObjectData.NodesSet[id1];
            Node node2 = modelData.ObjectData.NodesSet[id2];
            // Beams are numbered from 0 in input order.
            Beam beam = new Beam(counter, [node1, node2])
            {
                Color = System.Drawing.Color.Red
            };
            yield return beam;
            counter++;
        }
    }

    /// <summary>
    /// Ищет граничные линии ДКЭ
    /// </summary>
    /// <param name="surfaceElements">Множество ДКЭ с поверхностями</param>
    /// <returns>Множество строк, представляющих узлы линий</returns>
    public List<string> Find(IEnumerable<ISurfaceElement> surfaceElements)
    {
        List<string> boundaryLinesIds = [];

        var sortedElements = surfaceElements.OrderBy(x => x.Number).ToArray();
        var adjData = new InterfacedNodesFinder();
        var adjElems = adjData.Find(sortedElements);
        foreach (var item in adjElems)
        {
            // The edge map is rebuilt for each group, so faces are only matched against faces from
            // the same group.
            Dictionary<string, Dictionary<IElement, List<ElementSurface>>> boundaryElems = [];
            foreach (var i in item.Value)
            {
                var surf = ByNumberFinder.Find(sortedElements, i);

                foreach (var fc in surf.GetSurfaces())
                {
                    // Hidden faces are skipped, so their edges are never counted.
                    if (!fc.ViewState) continue;

                    for (int j = 0, s = fc.NumberOfPoints; j < s; j++)
                    {
                        string temp = "";

                        // Edge j runs to vertex j+1, and the last edge wraps back to vertex 0. The
                        // key puts the smaller node number first so both directions match: for
                        // example, nodes 7 and 3 give "3 7".
                        if (j < s - 1)
                        {
                            if (fc[j].Number > fc[j + 1].Number)
                                temp = fc[j + 1].Number.ToString() + " " + fc[j].Number.ToString();
                            else
                                temp = fc[j].Number.ToString() + " " + fc[j + 1].Number.ToString();
                        }
                        else
                        {
                            if (fc[j].Number > fc[0].Number)
                                temp = fc[0].Number.ToString() + " " + fc[j].Number.ToString();
                            else
                                temp = fc[j].Number.ToString() + " " + fc[0].Number.ToString();
                        }

                        // The first time an edge is seen, only its face is recorded. The angle
                        // test runs from the second sighting on, when at least two faces are
                        // stored, whether they come from the same element or from different ones.
                        if (!boundaryElems.Keys.Contains(temp))
                        {
                            boundaryElems.Add(temp, new()
                            {
                                { surf, new() { fc } }
                            });
                        }
                        else
                        {
                            if (!boundaryElems[temp].ContainsKey(surf))
                            {
                                boundaryElems[temp].Add(surf, new() { fc });
                            }
                            else
                            {
                                boundaryElems[temp][surf].Add(fc);
                            }

                            // An edge already in the result is not added again, so each key
                            // appears only once.
                            if (CheckAdjacentAngle(boundaryElems[temp]) && !boundaryLinesIds.Contains(temp))
                                {
                                    boundaryLinesIds.Add(temp);
                                }
                        }
                    }
                }
            }
        }

        return boundaryLinesIds;
    }

    private bool CheckAdjacentAngle(Dictionary<IElement, List<ElementSurface>> adjElems)
    {
        List<Point3D> normals = [];
        foreach (var el in adjElems)
        {

            foreach (var surf in el.Value)
            {
                var normal = surf.CalcNormal();
                normals.Add(normal);
            }
        }

        // Only the first two normals gathered are compared. An absolute cosine below 0.8 means an
        // angle of roughly 37 to 143 degrees. So faces at 90 degrees (cosine 0) mark a line, while
        // coplanar faces facing the same or opposite way (cosine ±1) do not.
        var cosine = Vector.GetCosAngleVectors(normals[0], normals[1]);
        if (Math.Abs(cosine) < 0.8f)
        {
            return true;
        }
        return false;
    }
}
