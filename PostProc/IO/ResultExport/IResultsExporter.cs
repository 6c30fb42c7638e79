using Model.Interfaces;
using ResultDB;

namespace PostProc.IO.ResultExport
{
    /// <summary>
    /// Интерфейс для класса, занимающегося экспортом результатов
    /// </summary>
    public interface IResultsExporter
    {
        /// <summary>
        /// Экспорт результатов
        /// </summary>
        /// <param name="objects">Перечень объектов для сохранения</param>
        /// <param name="result">Результ</param>
        /// <param name="resDesc">Описание результата</param>
        /// <param name="savePath">Путь для сохранения</param>
        /// <param name="format">Формат файла</param>
        public void ExportObjectsResults(IEnumerable<IModelObject> objects, Result result, string resDesc, string savePath, string format);
    }
}
