using System.IO;
using System.Text;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using ResultDB;

namespace PostProc.IO.ResultExport
{
    /// <summary>
    /// Сохранение результатов в TXT формате. Формат - №_объекта Координаты_объекта Результат (переменные в одной строке - отдельно, строки разделены)
    /// </summary>
    public class SaveObjectsResultsToTXT() : IResultsExportSaver
    {

        /// <summary>
        /// Сохранение результатов в TXT формате. Формат - №_объекта Координаты_объекта Результат (переменные в одной строке - отдельно, строки разделены)
        /// </summary>
        /// <param name="objs">Перечень объектов для сохранения</param>
        /// <param name="result">Результ</param>
        /// <param name="resDescr">Описание результата</param>
        /// <param name="savePath">Путь для сохранения</param>
        public void SaveResults(IEnumerable<IModelObject> objs, Result result, string resDescr, string savePath)
        {
            // Append mode: each call adds a block to any existing file at this path, in UTF-16.
            using var resSaver = new StreamWriter(savePath, true, Encoding.Unicode) { AutoFlush = true };

            foreach (var obj in objs)
            {
                // Objects that are neither a Node nor an IElement are written with the value 0.
                var value = 0f;
                if (obj is Node)
                {
                    value = result.GetValue(0, obj.Number, resDescr);
                }
                if (obj is IElement)
                {
                    value = result.GetValue(1, obj.Number, resDescr);
                }
                // The centre is written with its default ToString, so its layout and number format
                // depend on that type and the current culture.
                resSaver.WriteLine($"{obj.Number} {obj.CalcCentr()} {value}");
            }
            // The blank line separates the blocks written by successive calls to the same file.
            resSaver.WriteLine("");
        }
    }
}
