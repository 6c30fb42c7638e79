using Model.Interfaces;
using ResultDB;

namespace PostProc.IO.ResultExport
{
    /// <summary>
    /// Интерфейс для сохранения результатов
    /// </summary>
    public interface IResultsExportSaver
    {   

        /// <summary>
        /// Сохранение результатов
        /// </summary>
        /// <param name="objects">Перечень объектов для сохранения</param>
        /// <param name="result">Результ</param>
        /// <param name="resDescr">Описание результата</param>
        /// <param name="savePath">Путь для сохранения файла</param>
        public void SaveResults(IEnumerable<IModelObject> objects, Result result, string resDescr, string savePath);
    }
}
