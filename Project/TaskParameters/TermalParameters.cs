/*
 * Thermal task parameters that reference a chemical file name and own a default convergence block.
 * The constructor sets TaskKind to термическая.
 */
using Project.Interfaces.Tasks;
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class TermalParameters : GeneralParameters, IChemicalDependent
    {
        public string ChemicalFile { get; set; } = "";

        public TermalConvergence TermalConvergence { get; set; } = new TermalConvergence();

        public TermalParameters()
        {
            TaskKind = TaskKind.термическая;
        }
    }
}
