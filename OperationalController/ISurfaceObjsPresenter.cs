/*
 * Extends the object presenter with an integer array of separators.
 */
using Model.Interfaces;

namespace OperationalController;

public interface ISurfaceObjsPresenter : IObjsPresenter
{
    int[] CreateSeparators();
}
