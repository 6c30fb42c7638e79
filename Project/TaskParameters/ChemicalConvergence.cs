/*
 * Serializable pair of an on/off flag and a Cm value for chemical convergence.
 */
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class ChemicalConvergence
    {
        public bool Is_Switched_Cm { get; set; }
        public float Cm { get; set; }

        
    }
}
