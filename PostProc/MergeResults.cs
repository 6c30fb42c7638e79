/*
 * Averages element results onto nodes: for each node row of the first table that has an entry in
 * the interface map, it sums the named column over the listed element rows of the second table,
 * divides by their count and writes the mean back into the node row.
 */
using ResultDB;
using System.Collections.Generic;
using Model.MeshObjects;
using System.Linq;
using System;
using System.Data;

namespace PostProc {
public class MergeResults
{
    public void Merge(Dictionary<int, List<int>> interfaceNodes, string resultDescr, Result res)
    {
        if (res.Data.Tables.Count < 2)
        {
            throw new Exception("Результаты должны содержать две таблицы для усреднения");
        }
        // Column 0 of both tables must hold ints, because node numbers are cast with (int) and
        // element numbers are read as ints.
        if (res.Data.Tables[0].Columns[0].DataType != typeof(int))
        {
            throw new Exception("Неверный тип данных колонки с номерами узлов");
        }
        if (res.Data.Tables[1].Columns[0].DataType != typeof(int))
        {
            throw new Exception("Неверный тип данных колонки с номерами элементов");
        }
        foreach (DataRow row in res.Data.Tables[0].Rows)
        {
            var nodeNumber = (int)row[0];
            float resValue = 0;
            if (interfaceNodes.ContainsKey(nodeNumber))
            {
                foreach (var elementNumber in interfaceNodes[nodeNumber])
                {
                    resValue += res.GetValue(1, elementNumber, resultDescr);
                }
                resValue = resValue / interfaceNodes[nodeNumber].Count;
                // Rows.Find looks the row up by the table's primary key, so the node table needs
                // one keyed on node number.
                res.Data.Tables[0].Rows.Find(nodeNumber)[resultDescr] = resValue;
            }

        }
    }

}
}
