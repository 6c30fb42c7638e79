/*
 * Declares the preprocessing contract: turn condition data into per-interval task files, order
 * task file names and fill draft parameters.
 */
using Project.Interfaces.Tasks;
using Project.TaskParameters;
using System.Collections.Generic;

namespace PreProc.Interfaces
{
    public interface IPreProc
    {
        void CalcCompDataV1(IEnumerable<ICondData> data, ProcessType processType, string path);
        void CalcCompDataV2(IEnumerable<ICondData> data, ProcessProperty prop, string path);
        List<string> SortCompDataByTimeAndType(string[] dataStrs);
        void SetDraftParameters<ResultParam>(ResultParam parameter) where ResultParam : GeneralParameters, new();
    }

    /// <summary>
    /// Chooses which draft solver settings SetDraftParameters applies.
    /// </summary>
    public enum ProcessType
    {
        Welding,
        Heating,
        Quenching,
        Tempering
    }
}
