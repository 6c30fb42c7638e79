/*
 * Models a spherical frame function: points within Width/2 of the frame centre are inside, and the
 * value there is a Gaussian in the distance, scaled by 1/halfBead³. Width and Pulse are kept in
 * the parameter table, and Pulse starts at 1. GetIntersectedObjects and both CalcValue overloads
 * share IsPointInside.
 */
using Geometry;
using System;
using System.Collections.Generic;

namespace Project.Tasks.Functions.FrameFunctions
{
    public class SPH : FrameFunction
    {
        public SPH()
        {
            Name = FuncName.SPH.ToString();
            FunctionType = FuncType.CPF;
            AddParameter(new Parameter(nameof(Width),  ParameterType.Constant, 0d));
            AddParameter(new Parameter("Pulse",  ParameterType.Constant, 1d));
        }
        public double Width
        {
            get => this["Width"].GetValue();
            set => this["Width"].SetValue(value);
        }

        public bool IsPointInside(Point3D elementCenter, out double rad, out double halfBead)
        {
            halfBead = Width / 2;
            Frame localFunctionFrame = new Frame();
            rad = Vector.GetVectorLength(elementCenter.Sub(localFunctionFrame.Centre));
            // A point exactly on the boundary counts as inside.
            return rad <= halfBead;
        }

        public override List<T> GetIntersectedObjects<T>(List<T> elements)
        {
            List<T> objs = new List<T>();
            foreach (T element in elements)
            {
                if (IsPointInside(element.CalcCentr(), out _, out _))
                    objs.Add(element);
            }
            return objs;
        }

        public override bool IsOverlappingSelf(float velocity)
        {
            // True when velocity is at most the radius Width/2.
            return velocity <= Width / 2;
        }

        public override double CalcValue(Point3D elementCenter)
        {

            if (IsPointInside(elementCenter, out var rad, out var halfBead))
            {
                var coeff = 1;
                var canonicalBall = halfBead * halfBead * halfBead;
                // With Width 2, halfBead is 1, so the value is 1 at the centre and e⁻¹ ≈ 0.368 at
                // the edge.
                return coeff / canonicalBall * Math.Exp(-(rad * rad / (halfBead * halfBead)));
            }
            else
                return 0;
        }

        public override double CalcValue()
        {
            // Reads the point from the parameters named X, Y and Z.
            float x = (float)this["X"].GetValue();
            float y = (float)this["Y"].GetValue();
            float z = (float)this["Z"].GetValue();
            Point3D pointRelativelyOfFrameCenter = new Point3D(x, y, z);
            if (IsPointInside(pointRelativelyOfFrameCenter, out var rad, out var halfBead))
            {
                var coeff = 1;               
                var canonicalBall = halfBead * halfBead * halfBead;
                var result = coeff / canonicalBall * Math.Exp(-((rad * rad) / (halfBead * halfBead)));
                // Unlike the overload that takes a point, this one scales the result by Pulse.
                return this["Pulse"].GetValue() * result;
            }
            return 0;
        }
    }
}
