/*
 * Lists the three presenter kinds, point, line and surface, that IObjsPresenter reports.
 */
using System.Runtime;

namespace OperationalController;

public enum PresenterType
{
    Point,
    Line,
    Surface,
}
