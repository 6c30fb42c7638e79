namespace OperationalController;

/// <summary>
/// Presenter of line objects (curves and beams); the line counterpart of ISurfaceObjsPresenter.
/// </summary>
public interface ILinesObjsPresenter : IObjsPresenter
{
}
