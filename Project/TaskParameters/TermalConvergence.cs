/*
 * Convergence option enabled by default, with Tm starting at 1500.
 */
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class TermalConvergence
    {
        public bool Is_Switched_Tm { get; set; } = true;
        public float Tm { get; set; } = 1500;
    }
}
