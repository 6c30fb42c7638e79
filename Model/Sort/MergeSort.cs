/*
 * Sorts a list in place in ascending order with top-down merge sort, with one version for
 * IComparable types and one for int. The public overload allocates a static buffer the size of the
 * list. The recursive overload then splits the range at its midpoint, sorts both halves and merges
 * them through that buffer.
 */
namespace Model.Sort;

public static class MergeSort<T> where T : IComparable<T>
{
    static T[] temporaryArray;

    /// <summary>
    /// Takes from the left half only when it is strictly smaller, so between equal elements the
    /// right one is taken first. Merged items fill the buffer from index 0 and are copied back
    /// starting at start.
    /// </summary>
    static void Merge(List<T> array, int start, int middle, int end)
    {
        int firstPart = start;
        int secondPart = middle + 1;
        int count = end - start + 1;

        for (int i = 0; i < count; i++)
        {
            if (secondPart > end || (firstPart <= middle && array[firstPart].CompareTo(array[secondPart]) < 0))
            {
                temporaryArray[i] = array[firstPart];
                firstPart++;
            }
            else
            {
                temporaryArray[i] = array[secondPart];
                secondPart++;
            }

        }
        for (int i = 0; i < count; i++)
        {
            array[i + start] = temporaryArray[i];
        }
    }
    static void MergeSortFunction(List<T> array, int start, int end)
    {
        if (start == end)
        {
            return;
        }

        // For the range 0..4 the halves are 0..2 and 3..4. The recursion stops at a single
        // element.
        int middle = (start + end) / 2;

        MergeSortFunction(array, start, middle);
        MergeSortFunction(array, middle + 1, end);
        Merge(array, start, middle, end);
    }

    /// <summary>
    /// An empty list throws here, while the int version below returns without sorting.
    /// </summary>
    public static void MergeSortFunction(List<T> array)
    {
        if (array.Count == 0)
        {
            throw new Exception("пустой массив!");
        }

        temporaryArray = new T[array.Count];
        MergeSortFunction(array, 0, array.Count - 1);
    }
}

public static class MergeSort
{
    static int[] temporaryArray;

    static void Merge(List<int> array, int start, int middle, int end)
    {
        int firstPart = start;
        int secondPart = middle + 1;
        int count = end - start + 1;

        for (int i = 0; i < count; i++)
        {
            if (secondPart > end || (firstPart <= middle && array[firstPart] < array[secondPart]))
            {
                temporaryArray[i] = array[firstPart];
                firstPart++;
            }
            else
            {
                temporaryArray[i] = array[secondPart];
                secondPart++;
            }

        }
        for (int i = 0; i < count; i++)
        {
            array[i + start] = temporaryArray[i];
        }
    }
    static void MergeSortFunction(List<int> array, int start, int end)
    {
        if (start == end)
        {
            return;
        }

        int middle = (start + end) / 2;

        MergeSortFunction(array, start, middle);
        MergeSortFunction(array, middle + 1, end);
        Merge(array, start, middle, end);
    }


    /// <summary>
    /// Follows the same procedure as the generic class, comparing with &lt; on int.
    /// </summary>
    public static void MergeSortFunction(List<int> array)
    {
        if (array.Count == 0)
        {
            return;
        }

        temporaryArray = new int[array.Count];
        MergeSortFunction(array, 0, array.Count - 1);
    }
}
