/*
 * Compares model objects at a float distance into lists of integers, raising progress events while
 * it works.
 */
using Model.Interfaces;

namespace OperationalController;

public interface ICoincidentObjectsFinder
{
    List<List<int>> Find<T>(List<T> modelObjects, float distance) where T : IModelObject;
    event Action<object, float> ProgressEvent;
}
