/*
 * Factory that wraps a sequence of model objects in the matching presenter for points, lines or
 * surfaces.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.GlObjsPresenters;
using System.Collections.Generic;

namespace OperationalController.ModelScenePresentator
{
    public class PresentersCreator : IPresentersCreator
    {
        /// <summary>
        /// The collection initializer calls the presenter's Add with the whole sequence, which
        /// appends it through AddRange, so the sequence is enumerated here.
        /// </summary>
        public IObjsPresenter CreatePointObjectsPresenter(IEnumerable<IModelObject> modelObjects) 
            => new PointObjsPresenter() { modelObjects };

        public IObjsPresenter CreateLineObjectsPresenter<T>(IEnumerable<ILineObject<T>> lineObjs) where T : IPoint
            => new LineObjsPresenter<T>() { lineObjs };

        public ISurfaceObjsPresenter CreateSurfaceObjectsPresenter<T, U>(IEnumerable<ISurfaceObject<T, U>> surfaceGeom)
            where T : ISurface<U>
            where U : IPoint
         => new SurfaceObjsPresenter<T, U>() { surfaceGeom };
    }
}
