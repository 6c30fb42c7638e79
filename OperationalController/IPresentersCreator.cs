/*
 * Builds presenters for point, line and surface model objects; the surface variant returns an
 * ISurfaceObjsPresenter, which adds separators to the plain presenter contract.
 */
using Model.Interfaces;
using Model.Interfaces.MeshObjects;

namespace OperationalController;

public interface IPresentersCreator
{
    IObjsPresenter CreatePointObjectsPresenter(IEnumerable<IModelObject> modelObjects);
    IObjsPresenter CreateLineObjectsPresenter<T>(IEnumerable<ILineObject<T>> lineObjs) where T : IPoint;
    ISurfaceObjsPresenter CreateSurfaceObjectsPresenter<T, U>(IEnumerable<ISurfaceObject<T, U>> surfaceGeom)
        where T : ISurface<U> where U : IPoint;

}
