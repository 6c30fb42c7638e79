using Model.Interfaces;
using ResultDB;

namespace PostProc.IO.ResultExport
{
    /// <summary>
    /// Экспорт результатов
    /// </summary>
    public class ResultsExporter : IResultsExporter
    {
        /// <summary>
        /// Экспорт результатов
        /// </summary>
        /// <param name="objs">Перечень объектов для сохранения</param>
        /// <param name="result">Результ</param>
        /// <param name="resDesc">Описание результата</param>
        /// <param name="savePath">Путь для сохранения</param>
        /// <param name="format">Формат файла</param>
        /// <exception cref="System.Exception">Выбранный формат не реализован</exception>
        public void ExportObjectsResults(IEnumerable<IModelObject> objs, Result result, string resDesc, string savePath, string format)
        {
            IResultsExportSaver saver;

            // The match is exact and case-sensitive: "txt" and "csv" only, with no leading dot,
            // unlike the grid formats.
            if (format.Equals("txt"))
            {
                saver = new SaveObjectsResultsToTXT();
            }
            else if (format.Equals("csv"))
            {
                saver = new SaveObjectsResultsToCSV();
            }
            else
            {
                // Any other format string, including "TXT" or ".csv", ends up here before any file
                // is touched.
                throw new System.Exception("Выбранный формат " + format + " не реализовн, либо допущена ошибка при вводе");
            }
            saver.SaveResults(objs, result, resDesc, savePath);
        }
    }
}
