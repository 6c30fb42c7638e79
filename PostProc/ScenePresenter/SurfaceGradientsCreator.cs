/*
 * Splits a result polygon into colored pieces, one for each legend range its values reach. If
 * every value lies above or below the legend, the polygon becomes a single figure in the end
 * color. Otherwise, for each range, every edge is clipped to the part whose linearly interpolated
 * value falls inside that range, and the clipped points, in edge order, form that range's polygon.
 */
using Geometry;
using Geometry.Extensions;

namespace PostProc.ScenePresenter;

using Model.Extensions;

public static class SwapValues
{
    /// <summary>
    /// Returns both pairs in ascending order of value, with each coordinate following its value;
    /// equal values keep their input order.
    /// </summary>
    public static void Sort<T, V>(T p1, T p2, V p1V, V p2V, out V[] ndRes, out T[] ndCoords)
        where V : IComparable<V>
    {
        if (p1V.CompareTo(p2V) > 0)
        {
            ndRes = [p2V, p1V];
            ndCoords = [p2, p1];
        }
        else
        {
            ndRes = [p1V, p2V];
            ndCoords = [p1, p2];
        }
    }
}

public class SurfaceGradientsCreator
{
    /// <summary>
    /// Values closer together than this count as equal, both for flat edges and in the
    /// out-of-legend test.
    /// </summary>
    private float tolerance = 0.000001f;
    public IEnumerable<ResultFigure> CreateGradientObjects(ItemRange[] itemsRanges,
                                                                  List<ResultItem> resItems)
    {
        var outValResult = new List<ResultFigure>();
        // A single range colors the whole polygon without clipping.
        if (itemsRanges.Length == 1)
        {
            outValResult.Add(new ResultFigure(resItems.Select(x => x.Coord), itemsRanges[0].Color));
        }
        else
        {
            var surfaceClass = CheckOutOfRanges(itemsRanges, resItems.Select(x => x.Value));
            if (surfaceClass > 0)
            {
                outValResult.Add(new ResultFigure(resItems.Select(x => x.Coord),
                                                              itemsRanges[^1].Color));
            }
            else if (surfaceClass < 0)
            {
                outValResult.Add(new ResultFigure(resItems.Select(x => x.Coord),
                                                              itemsRanges[0].Color));
            }
            else
            {
                for (int i = 0; i < itemsRanges.Length; i++)
                {
                    var range = itemsRanges[i];
                    // A polygon lying wholly inside this range is added uncut in the range's
                    // color.
                    if (CheckAllResultsInsideRange(range, resItems))
                    {
                        outValResult.Add(new ResultFigure(resItems.Select(x => x.Coord),
                                                          itemsRanges[i].Color));
                    }
                    else
                    {
                        List<Point3D> edgeList = [];
                        foreach (var item in resItems.Bigrams(true))
                        {
                            var resultPair = item;
                            var reversed = false;
                            // Orders each edge so that Item1 has the lower value; reversed records
                            // the swap so the clipped points can be put back in the edge's
                            // direction.
                            if (item.Item1.Value.CompareTo(item.Item2.Value) > 0)
                            {
                                resultPair = new Tuple<ResultItem, ResultItem>(item.Item2,
                                                                               item.Item1);
                                reversed = true;
                            }
                            if (TryIntervalsIntersec(range, resultPair.Item1,
                                                     resultPair.Item2, out var nodeIntersecCoords))
                            {
                                // For the first range the low end is pulled to the lower vertex,
                                // and for the last range the high end to the upper vertex. This
                                // way, parts of an edge below the legend minimum or above the
                                // legend maximum still take the end colors.
                                if (i == 0)
                                {
                                    nodeIntersecCoords[0] = resultPair.Item1.Coord;
                                }
                                else if (i == itemsRanges.Length - 1)
                                {
                                    nodeIntersecCoords[1] = resultPair.Item2.Coord;
                                }
                                if (reversed)
                                {
                                    nodeIntersecCoords.SwapList(1, 0);
                                }
                                foreach (var nd in nodeIntersecCoords)
                                {
                                    // Points already present are skipped, so an endpoint shared by
                                    // neighbouring edges appears only once.
                                    if (!edgeList.Contains(nd))
                                    {
                                        edgeList.Add(nd);
                                    }
                                }
                            }
                        }
                        // Fewer than three distinct points enclose no area, so nothing is added
                        // for this range.
                        if (edgeList.Count > 2)
                        {
                            outValResult.Add(new ResultFigure(edgeList, itemsRanges[i].Color));
                        }
                    }
                }
            }
        }
        return outValResult;
    }
    /// <summary>
    /// Finds the part of segment res0 to res1 whose interpolated value lies in [Min, Max]. Each
    /// bound gives a parameter t solving v0 + t(v1 − v0) = bound; the two parameters are sorted and
    /// clamped to [0, 1], and there is no part if they miss that interval. Example: v0 2, v1 6 and
    /// range [3,5] give t values of 0.25 and 0.75.
    /// </summary>
    public bool TryIntervalsIntersec(ItemRange itemRange, ResultItem res0, ResultItem res1, out List<Point3D> edCoords)
    {
        edCoords = [];
        // Nearly equal values would make the division below blow up, so such an edge is treated as
        // lying wholly inside the range or wholly outside it.
        if (Math.Abs(res1.Value - res0.Value) < tolerance)
        {
            if (res0.Value >= itemRange.Min && res0.Value <= itemRange.Max)
            {
                edCoords.Add(res0.Coord);
                edCoords.Add(res1.Coord);
                return true;
            }
            else
            {
                return false;
            }
        }
        var vec = res1.Coord.Sub(res0.Coord);
        var res0Param = (itemRange.Min - res0.Value) / (res1.Value - res0.Value);
        var res1Param = (itemRange.Max - res0.Value) / (res1.Value - res0.Value);
        var min = Math.Min(res0Param, res1Param);
        var max = Math.Max(res0Param, res1Param);
        if (min > 1 || max < 0)
        {
            return false;
        }
        var start = res0.Coord.Sum(vec.Mult(Math.Max(0, min)));
        var end = res0.Coord.Sum(vec.Mult(Math.Min(1, max)));
        edCoords = [start, end];
        return true;
    }

    /// <summary>
    /// Bounds are inclusive, and an empty list counts as inside.
    /// </summary>
    private bool CheckAllResultsInsideRange(ItemRange itemRange, List<ResultItem> resultItems)
    {
        int insideCount = 0;
        foreach (var item in resultItems)
        {
            if (item.Value >= itemRange.Min && item.Value <= itemRange.Max)
            {
                insideCount++;
            }
        }
        if (insideCount == resultItems.Count)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns 1 when the smallest value is not below the legend maximum by tolerance or more, −1
    /// when the largest value is more than tolerance below the legend minimum, and 0 otherwise.
    /// Example: legend [0,10] with values 10 and 12 gives 10 − 10 = 0 &lt; tolerance, so 1. Empty
    /// results make Max() throw.
    /// </summary>
    private int CheckOutOfRanges(ItemRange[] itemsRanges, IEnumerable<float> nodesResults)
    {
        var maxRange = itemsRanges[^1].Max;
        var minRange = itemsRanges[0].Min;

        var resMax = nodesResults.Max();
        var resMin = nodesResults.Min();
        if (maxRange - resMin < tolerance)
        {
            return 1;
        }
        if (minRange - resMax > tolerance)
        {
            return -1;
        }
        return 0;
    }
}
