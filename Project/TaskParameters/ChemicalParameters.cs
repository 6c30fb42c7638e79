/*
 * Chemical task parameters: the general settings plus a convergence block, an initial
 * concentration and a thermal file name. The constructor fixes TaskKind to химическая.
 */
using Project.Interfaces.Tasks;
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class ChemicalParameters : GeneralParameters, IThermalDependent
    {
        public ChemicalConvergence ChemicalConvergence { get; set; } = new ChemicalConvergence();

        public float InitConcentration { get; set; }
        public string ThermalFile { get; set; } = "";

        public ChemicalParameters()
        {
            TaskKind = TaskKind.химическая;
        }
    }
}
