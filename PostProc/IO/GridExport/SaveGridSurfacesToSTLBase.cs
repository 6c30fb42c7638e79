/*
 * Shared base for the STL savers: it fan-triangulates a surface's polygon for them and declares
 * the save event that they override.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PostProc.ScenePresenter;
using Geometry;

namespace PostProc.IO.GridExport
{
    public abstract class SaveGridSurfacesToSTLBase : IGridSurfacesSaver
    {
        public abstract void SaveGrid(IEnumerable<ResultFigure> figures, string savePath);

        public virtual event Action<object, string>? SaveEvent;

        protected IEnumerable<List<Point3D>> SplitToTriangles(ResultSurface surface)
        {
            var points = surface.GetCoordinates().ToList();

            // Fans out from the first point, so n points give n - 2 triangles: p0..p3 give
            // (p0,p1,p2) and (p0,p2,p3), and fewer than three points give none.
            for (int i = 0; i < points.Count - 2; i++)
            {
                yield return [points[0], points[i + 1], points[i + 2]];
            }
        }
    }
}
