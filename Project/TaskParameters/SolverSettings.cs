/*
 * Serializable solver options defaulting to Gauss_direct, a MaxRelaxation of 1.5 and the Наивысший
 * priority, with the other numbers left at zero.
 */
using System;

namespace Project.TaskParameters
{
    [Serializable]
    public class SolverSettings
    {
        public string Solver { get; set; } = "Gauss_direct";
        public int MaxIter { get; set; }
        public float Relaxation { get; set; }
        public float MaxRelaxation { get; set; } = 1.5f;
        public float Precision { get; set; }
      
        public string Priority { get; set; } = "Наивысший";  
    }
}
