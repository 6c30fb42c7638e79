/*
 * Picks a surface saver from the format string and hands it the figures and path; the chosen saver
 * does all the writing.
 */
using PostProc.ScenePresenter;

namespace PostProc.IO.GridExport
{
    public class GridExporter : IGridExporter
    {
        public void ExportGridSurfaces(IEnumerable<ResultFigure> figures, string savePath, string format)
        {
            IGridSurfacesSaver saver;
            // Matching ignores case and needs the leading dot, so ".STL-Bin" picks the binary
            // writer; an unknown format throws before any file is opened.
            if (format.ToLower() == ".stl-text")
            {
                saver = new SaveGridSurfacesToTxtSTL();
            }
            else if (format.ToLower() == ".stl-bin")
            {
                saver = new SaveGridSurfacesToBinSTL();
            }
            else if (format.ToLower() == ".bpf")
            {
                saver = new SaveGridSurfacesToBPF();
            }
            else
            {
                throw new System.Exception("Выбранный формат сохранения некоректен или не реализован для программы");
            }

            saver.SaveGrid(figures, savePath);
        }
    }
}
