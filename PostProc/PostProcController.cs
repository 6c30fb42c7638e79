/*
 * Builds and queries a color legend for result values: FillRange splits [min, max] into 2 to 10
 * equal intervals, rounds their bounds and pairs each with a fixed color, running from violet for
 * the lowest range to red for the highest. The resulting ItemRange array is the shared state read
 * by Intervals, MinValue, MaxValue, GetItems and GetValueColor, so FillRange must run before any
 * of them. The controller also exposes single instances of the results merger, the field creator
 * and the two exporters.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PostProc.IO.GridExport;
using PostProc.IO.ResultExport;
using PostProc.ScenePresenter;
using PostProc.ScenePresenter.Interfaces;

namespace PostProc {
public class PostProcController
{
    /// <summary>
    /// Null until FillRange runs, so the accessors below and GetValueColor need FillRange to have
    /// been called first.
    /// </summary>
    private ItemRange[] items = default!;

    public int Intervals => items.Length;
    /// <summary>
    /// When min is below max the ranges ascend, so the last item holds the overall maximum and the
    /// first holds the minimum.
    /// </summary>
    public float MaxValue => items.Last().Max;
    public float MinValue => items.First().Min;
    public IEnumerable<ItemRange> GetItems()
    {
        foreach (var item in items)
        {
            yield return item;
        }
    }
    /// <summary>
    /// The count is limited to 2 through 10 because CreateColorRange has palettes for 2 to 9 and
    /// its default branch returns ten colors.
    /// </summary>
    public void FillRange(float min, float max, int intervals, int precision)
    {
        if (intervals < 2)
        {
            throw new Exception("Должно быть минимум два интервалов!");
        }
        else if (intervals > 10)
        {
            throw new Exception("Допускается не больше 10 интервалов");
        }
        items = new ItemRange[intervals];
        var valueRanges = GenerateValueRanges(min, max, intervals);
        // Rounding runs after generation and edits the same arrays in place, so items receive the
        // rounded bounds.
        RoundValueRanges(valueRanges, precision);
        var colorsRange = CreateColorRange(intervals);
        // The bound is the palette length, which equals intervals for every count that passes the
        // checks above.
        for (int i = 0; i < colorsRange.Length; i++)
        {
            items[i] = new ItemRange
            {
                Color = colorsRange[i],
                Min = valueRanges[i][0],
                Max = valueRanges[i][1]
            };
        }
    }

    /// <summary>
    /// Each range is [low, high]. The first low is exactly min and the last high exactly max, each
    /// other low repeats the previous high, and the interior highs accumulate diff. Example: min 0,
    /// max 10 and 4 intervals give diff 2.5 and the ranges [0,2.5], [2.5,5], [5,7.5], [7.5,10].
    /// </summary>
    private List<float[]> GenerateValueRanges(float min, float max, int intervals)
    {
        List<float[]> ranges = new List<float[]>();
        var diff = (max - min) / intervals;
        var val = min;
        for (int i = 0; i < intervals; i++)
        {
            var arr = new float[2];
            for (int j = 0; j < arr.Length; j++)
            {
                if (i == 0 && j == 0)
                {
                    arr[j] = min;
                }
                else if (i == intervals - 1 && j == arr.Length - 1)
                {
                    arr[j] = max;
                }
                else if (j == 0)
                {
                    // i is above 0 here because the case i == 0, j == 0 was taken above, so each
                    // range starts where the previous one ended and no gap is left.
                    arr[j] = ranges[i - 1][1];
                }
                else
                {
                    val += diff;
                    arr[j] = val;
                }
            }
            ranges.Add(arr);
        }
        return ranges;
    }

    /// <summary>
    /// Returns exactly intervals colors for 2 to 9 and ten colors for any other count. Index 0 is
    /// paired with the lowest range.
    /// </summary>
    private Color[] CreateColorRange(int intervals)
    {
        switch (intervals)
        {
            case 2:
                return [Color.FromArgb(115, 0, 255), Color.FromArgb(255, 0, 0)];
            case 3:
                return [Color.FromArgb(115, 0, 255), Color.FromArgb(0, 255, 60), Color.FromArgb(255, 0, 0)];
            case 4:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 255, 247),
                        Color.FromArgb(132, 255, 0),
                        Color.FromArgb(255, 0, 0)];
            case 5:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 170, 255),
                        Color.FromArgb(0, 255, 60),
                        Color.FromArgb(225, 255, 0),
                        Color.FromArgb(255, 0, 0)];
            case 6:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 111, 255),
                        Color.FromArgb(0, 255, 170),
                        Color.FromArgb(55, 255, 0),
                        Color.FromArgb(255, 225, 0),
                        Color.FromArgb(255, 0, 0)];

            case 7:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 72, 255),
                        Color.FromArgb(0, 255, 247),
                        Color.FromArgb(0, 255, 60),
                        Color.FromArgb(132, 255, 0),
                        Color.FromArgb(255, 191, 0),
                        Color.FromArgb(255, 0, 0)];
            case 8:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 47, 255),
                        Color.FromArgb(0, 208, 255),
                        Color.FromArgb(0, 255, 140),
                        Color.FromArgb(26, 255, 0),
                        Color.FromArgb(187, 255, 0),
                        Color.FromArgb(255, 162, 0),
                        Color.FromArgb(255, 0, 0)];
            case 9:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 26, 255),
                        Color.FromArgb(0, 170, 255),
                        Color.FromArgb(0, 255, 200),
                        Color.FromArgb(0, 255, 60),
                        Color.FromArgb(85, 255, 0),
                        Color.FromArgb(225, 255, 0),
                        Color.FromArgb(255, 140, 0),
                        Color.FromArgb(255, 0, 0)];
            default:
                return [Color.FromArgb(115, 0, 255),
                        Color.FromArgb(0, 13, 255),
                        Color.FromArgb(0, 136, 255),
                        Color.FromArgb(0, 255, 247),
                        Color.FromArgb(0, 255, 119),
                        Color.FromArgb(4, 255, 0),
                        Color.FromArgb(132, 255, 0),
                        Color.FromArgb(255, 251, 0),
                        Color.FromArgb(255, 128, 0),
                        Color.FromArgb(255, 0, 0)];

        }
    }

    /// <summary>
    /// Rounds both bounds of each range in place. Adjacent ranges share a bound, so after rounding
    /// they still meet at the same value.
    /// </summary>
    private void RoundValueRanges(List<float[]> range, int precision)
    {
        foreach (var item in range)
        {
            // Each float is widened to double for Math.Round, which accepts 0 to 15 digits and by
            // default rounds midpoints to even.
            var newItem = item.Select(x => (float)Math.Round(x, precision)).ToArray();
            item[0] = newItem[0];
            item[1] = newItem[1];
        }
    }

    public MergeResults ResultsMerger { get; } = new();

    public ResultsFieldsCreator ResultsFieldsCreator { get; } = new();

    public IResultsExporter ResultsExporter { get; } = new ResultsExporter();

    public IGridExporter GridExporter { get; } = new GridExporter();

    /// <summary>
    /// Values at or above the top bound take the last color, and values at or below the bottom
    /// bound take the first. Any other value gets the color of the first range that contains it, so
    /// a value on a shared bound takes the lower range's color. Example: with [0,2.5] and [2.5,5],
    /// the value 2.5 gets the first color.
    /// </summary>
    public Color GetValueColor(float resValue)
    {
        var resColor = items.First().Color;
        if (items.Last().Max <= resValue)
        {
            resColor = items.Last().Color;
        }
        else if (items.First().Min >= resValue)
        {
            resColor = items.First().Color;
        }
        else
        {
            foreach (var item in items)
            {
                if (item.Min <= resValue && item.Max >= resValue)
                {
                    resColor = item.Color;
                    break;
                }
            }
        }
        return resColor;
    }
}

/// <summary>
/// One legend entry: a closed value interval [Min, Max] and the color drawn for it.
/// </summary>
public class ItemRange
{
    public float Max { get; set; }
    public float Min { get; set; }
    public Color Color { get; set; }

    public override string ToString()
    {
        return $"Max {Max} Min {Min} Color {Color}";
    }
}
}
