/*
 * Serializable mechanical convergence options: an on/off flag with Um and DUm, a physical
 * non-linearity flag and plasticity-related coefficients. All default to false or zero.
 */
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class MechanicalConvergence
    {
        public bool Is_Switched_Um { get; set; }
        public float Um { get; set; }
        public float DUm { get; set; }
        public bool Is_Physically_NonLinear { get; set; }
        public float PlasticityCriterion { get; set; }
        public float SiStm { get; set; }
        public float MaterialPlasticityCoeff { get; set; }
    }
}
