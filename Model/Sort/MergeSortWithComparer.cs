/*
 * Sorts a list in place with top-down merge sort, using the given comparer for order. It merges
 * through a static buffer that the public overload sizes to the list before recursing.
 */
namespace Model.Sort {
    public static class MergeSortWithComparer<T> where T : IComparable<T> {
        static T[] temporaryArray;

        static void Merge(List<T> array, int start, int middle, int end, IComparer<T> comparer) {
            int firstPart = start;
            int secondPart = middle + 1;
            int count = end - start + 1;
            for (int i = 0; i < count; i++) {
                // The left item is taken only when the comparer says it is strictly smaller, so
                // ties take the right item first.
                if (secondPart > end || (firstPart <= middle && comparer.Compare(array[firstPart], array[secondPart]) < 0)) {
                    temporaryArray[i] = array[firstPart];
                    firstPart++;
                }
                else {
                    temporaryArray[i] = array[secondPart];
                    secondPart++;
                }

            }
            for (int i = 0; i < count; i++) {
                array[i + start] = temporaryArray[i];
            }
        }
        /// <summary>
        /// Splits at the midpoint; for example, 0..5 becomes 0..2 and 3..5.
        /// </summary>
        static void MergeSortFunction(List<T> array, int start, int end, IComparer<T> comparer) {

            if (start == end) {
                return;
            }

            int middle = (start + end) / 2;

            MergeSortFunction(array, start, middle, comparer);
            MergeSortFunction(array, middle + 1, end, comparer);
            Merge(array, start, middle, end, comparer);
        }
        /// <summary>
        /// An empty list throws. The comparer is passed through every recursive call and merge.
        /// </summary>
        public static void MergeSortFunction(List<T> array, IComparer<T> comparer) {
            if (array.Count == 0) {
                throw new Exception("пустой массив!");
            }
            temporaryArray = new T[array.Count];
            MergeSortFunction(array, 0, array.Count - 1, comparer);
        }
    }
}
