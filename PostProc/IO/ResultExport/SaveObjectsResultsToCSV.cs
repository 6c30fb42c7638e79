using System.IO;
using System.Text;
using CsvHelper;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using ResultDB;

namespace PostProc.IO.ResultExport
{
    /// <summary>
    /// Сохранение результатов в CSV формате. Формат - №_объекта Координаты_объекта Результат (переменные в одной строке - отдельно, строки разделены)
    /// </summary>
    public class SaveObjectsResultsToCSV: IResultsExportSaver
    {
        /// <summary>
        /// Сохранение результатов в CSV формате. Формат - №_объекта Координаты_объекта Результат (переменные в одной строке - отдельно, строки разделены)
        /// </summary>
        /// <param name="objects">Перечень объектов для сохранения</param>
        /// <param name="result">Результ</param>
        /// <param name="resDescr">Описание результата</param>
        /// <param name="savePath">Путь для сохранения</param>
        public void SaveResults(IEnumerable<IModelObject> objects, Result result, string resDescr, string savePath)
        {
            // The file is opened in append mode, so repeated exports to one path add records after
            // the existing ones; text is written as UTF-16.
            using var resSaver = new StreamWriter(savePath, true, Encoding.Unicode) { AutoFlush = true };
            using var csvWriter = new CsvWriter(resSaver, System.Globalization.CultureInfo.InvariantCulture);

            foreach (var obj in objects)
            {
                // Objects that are neither a Node nor an IElement keep 0 as their value and are
                // still written.
                var value = 0f;

                if (obj is Node)
                {
                    // Category 0 is used for nodes and category 1 for elements when reading the
                    // value.
                    value = result.GetValue(0, obj.Number, resDescr);
                }
                if (obj is IElement)
                {
                    value = result.GetValue(1, obj.Number, resDescr);
                }

                csvWriter.WriteField(obj.Number);
                // The centre goes into a single field, in whatever form CalcCentr's result takes
                // as text.
                csvWriter.WriteField(obj.CalcCentr());
                csvWriter.WriteField(value);
                csvWriter.NextRecord();
            }
        }
    }
}
