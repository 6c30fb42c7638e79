/*
 * Adds an in-place swap of two list items, which reports whether the swap happened.
 */
using System.Collections.Generic;
namespace Model.Extensions;

public static class ListExtentions
{
    public static bool SwapList<T>(this List<T> objectArray, int firstIndex, int secondIndex)
    {
        // When either index is at or past Count, the list is left unchanged and false is returned.
        // For example, index 3 on a list of 3 items returns false.
        if (objectArray.Count <= secondIndex || objectArray.Count <= firstIndex)
            return false;
        var temp = objectArray[firstIndex];
        objectArray[firstIndex] = objectArray[secondIndex];
        objectArray[secondIndex] = temp;
        return true;
    }
}
