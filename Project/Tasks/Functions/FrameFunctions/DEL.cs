/*
 * Tests points against an ellipsoid with semi-axes Width/2 along x and Depth along z, using
 * FrontPart along y for y ≥ 0 and BackPart for y < 0. MaxAndMinSemiaxis must run before
 * IsPointInside, and GetIntersectedObjects does this. Until the bounds are first computed they are
 * 0, so IsPointInside on its own accepts only the origin.
 */
using Geometry;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Project.Tasks.Functions.FrameFunctions
{
    public class DEL : FrameFunction
    {
        public float Width { get; set; }
        public float Depth { get; set; }
        public float FrontPart { get; set; }
        public float BackPart { get; set; }

        private float MaxSemiaxis { get; set; }
        private float MinSemiaxis { get; set; }


        public override List<T> GetIntersectedObjects<T>(List<T> elements)
        {
            List<T> objs = new List<T>();
            MaxAndMinSemiaxis();
            foreach (T element in elements)
            {
                if (IsPointInside(element.CalcCentr()))
                    objs.Add(element);
            }
            return objs;
        }

        public void MaxAndMinSemiaxis()
        {
            float semiAxisZ, semiAxisY;
            // Example: Width 4, Depth 1, FrontPart 3 and BackPart 2 give a minimum bound of 1 and
            // a maximum bound of 3.
            semiAxisZ = Math.Max(Depth, Width / 2);
            semiAxisY = Math.Min(Depth, Width / 2);
            MaxSemiaxis = Math.Max(semiAxisZ, Math.Max(FrontPart, BackPart));
            MinSemiaxis = Math.Min(semiAxisY, Math.Min(FrontPart, BackPart));
        }

        public bool IsPointInside(Point3D elementCenter)
        {
            float r = Vector.GetVectorLength(elementCenter);
            // Quickly accepts points within the smallest semi-axis and rejects points beyond the
            // largest before running the full equation.
            if (r <= MinSemiaxis)
                return true;
            else if (r > MaxSemiaxis)
                return false;

            float semiaxisY = (elementCenter._y < 0) ? BackPart : FrontPart;
            // With the example values, (0, 2.5, 0) uses FrontPart 3 and passes at 0.69, while (0,
            // -2.5, 0) uses BackPart 2 and fails at 1.56.
            return Math.Pow(elementCenter._x / (Width / 2), 2) + Math.Pow(elementCenter._y / semiaxisY, 2) + Math.Pow(elementCenter._z / Depth, 2) - 1 <= 0;
        }


        public override bool IsOverlappingSelf(float velocity)
        {
            // Compares velocity with the mean of FrontPart and BackPart, which is 2.5 for 3 and 2.
            return velocity <= (FrontPart + BackPart) / 2;
        }

        public override double CalcValue(Point3D elementCenter)
        {
            throw new NotSupportedException();
        }

        public override double CalcValue()
        {
            throw new NotSupportedException();
        }
    }
}
