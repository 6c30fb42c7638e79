namespace Model.Interfaces.ObjectsFinders;

/// <summary>
/// Finds a model object by its number in a list sorted by number.
/// </summary>
public static class ByNumberFinder
{
    /// <summary>
    /// Binary search; null when no object has that number.
    /// </summary>
    public static T Find<T>(IList<T> objects, int number) where T : class, IModelObject
    {
        int low = 0, high = objects.Count - 1;
        while (low <= high)
        {
            int middle = (low + high) / 2;
            int current = objects[middle].Number;
            if (current == number)
            {
                return objects[middle];
            }
            if (current < number)
            {
                low = middle + 1;
            }
            else
            {
                high = middle - 1;
            }
        }
        return null;
    }
}
