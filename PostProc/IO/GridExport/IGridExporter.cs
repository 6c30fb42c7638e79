/*
 * Contract for exporting result figures' grid surfaces to a file in a named format.
 */
using PostProc.ScenePresenter;

namespace PostProc.IO.GridExport
{
    public interface IGridExporter
    {
        void ExportGridSurfaces(IEnumerable<ResultFigure> figures, string savePath, string format);
    }
}
