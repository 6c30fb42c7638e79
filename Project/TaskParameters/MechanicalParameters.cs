/*
 * Mechanical task parameters that reference both a chemical and a thermal file name and carry
 * their own convergence block. The constructor sets TaskKind to механическая.
 */
using Project.Interfaces.Tasks;
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class MechanicalParameters : GeneralParameters, IChemicalDependent, IThermalDependent
    {
        public MechanicalConvergence MechanicalConvergence { get; set; } = new MechanicalConvergence();
        public string ChemicalFile { get; set; } = "";
        public string ThermalFile { get; set; } = "";

        public MechanicalParameters()
        {
            TaskKind = TaskKind.механическая;
        }
    }
}
