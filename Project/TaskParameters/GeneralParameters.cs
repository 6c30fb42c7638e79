/*
 * Serializable base settings shared by the chemical, thermal and mechanical parameter classes,
 * with defaults such as 20 for InitTemp and 1 for UpdMatrixIteration.
 */
using System;
using System.Collections.Generic;

namespace Project.TaskParameters
{
    [Serializable]
    public class GeneralParameters
    {
        public Interfaces.Tasks.TaskKind TaskKind { get; set; }
        public List<string> TermalProcesses { get; set; } = new List<string>();
        public List<string> MetallurgicalProcesses { get; set; } = new List<string>();

        public float InitTemp { get; set; } = 20;
        public int SaveRate { get; set; }
        public string RestartFile { get; set; } = "";
        public int Iterations { get; set; }
        public int UpdMatrixIteration { get; set; } = 1;
        public SolverSettings SolverSettings { get; set; } = new SolverSettings();
        public TimeSettings TimeSettings { get; set; } = new TimeSettings();
        public override string ToString()
        {
            // Builds a label from kind, start and stop time; for example термическая with times 0
            // and 10 gives термическая_0_10. Floats are formatted in the current culture.
            return $"{this.TaskKind}_{this.TimeSettings.StartTime}_{this.TimeSettings.StopTime}";
        }
    }
}
