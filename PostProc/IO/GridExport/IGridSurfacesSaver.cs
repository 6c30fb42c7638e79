/*
 * Contract for one file-format writer of figure surfaces, with an event that carries a status
 * message about the save.
 */
using System;
using System.Collections.Generic;
using PostProc.ScenePresenter;

namespace PostProc.IO.GridExport
{
    public interface IGridSurfacesSaver
    {
        public void SaveGrid(IEnumerable<ResultFigure> figures, string savePath);

        event Action<object, string> SaveEvent;
    }
}
