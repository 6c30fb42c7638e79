/*
 * Models a cylindrical frame function whose radius changes linearly along its length and whose
 * value decays as a Gaussian of the distance z from the axis. Length, UpperDiam and BottomDiam are
 * kept in the parameter table, and the properties read and write through it. IsPointInside does
 * the geometry and passes z, R, R1 and R2 to CalcValue. GetIntersectedObjects keeps the elements
 * whose centres pass the same test.
 */
using Geometry;
using System;
using System.Collections.Generic;

namespace Project.Tasks.Functions.FrameFunctions
{
    public class CIL : FrameFunction
    {
        public double BottomDiam
        {
            get => this["BottomDiam"].GetValue();
            set => this["BottomDiam"].SetValue(value);
        }
        public double UpperDiam
        {
            get => this["UpperDiam"].GetValue();
            set => this["UpperDiam"].SetValue(value);
        }
        public double Length
        {
            get => this["Length"].GetValue();
            set => this["Length"].SetValue(value);
        }

        public CIL()
        {
            Name = FuncName.CIL.ToString();
            FunctionType = FuncType.CPF;
            AddParameter(new Parameter(nameof(Length), ParameterType.Constant, 0d));
            AddParameter(new Parameter(nameof(UpperDiam), ParameterType.Constant, 0d));
            AddParameter(new Parameter(nameof(BottomDiam), ParameterType.Constant, 0d));
        }

        public bool IsPointInside(Point3D elementCenter, out double z, out double R, out double R1, out double R2)
        {
            // Every out value starts at 0, so each false return leaves them zeroed.
            z = 0;
            R = 0;
            R1 = 0;
            R2 = 0;
            Frame localFunctionFrame = new Frame();
            Plane functionPlane = new Plane(localFunctionFrame.Centre, localFunctionFrame.Dir_Z);
            // Rejects any point whose PointPosition against the plane through the frame centre,
            // with normal Dir_Z, lies outside [-Length, 0].
            if (functionPlane.PointPosition(elementCenter) > 0 | functionPlane.PointPosition(elementCenter) < -Length)
                return false;
            Plane plainParallelAxis = new Plane(elementCenter, localFunctionFrame.Dir_Z);
            Point3D projection = localFunctionFrame.Centre.GetPointProectionOnPlane(plainParallelAxis);
            Segment3D segmentProjOfBall = new Segment3D(localFunctionFrame.Centre, projection);
            R1 = UpperDiam / 2;
            R2 = BottomDiam / 2;
            float bettwListFirst = segmentProjOfBall.GetLength();
            // R goes linearly from R1 to R2 as the distance bettwListFirst grows: with Length 10,
            // R1 2 and R2 1, a distance of 0 gives 2 and a distance of 10 gives 1.
            R = R2 + (Length - bettwListFirst) * (R1 - R2) / Length;
            Segment3D segment = new Segment3D(projection, elementCenter);
            z = segment.GetLength();
            // Points up to 0.0001 beyond R still count as inside.
            if (z - R > 0.0001)
                return false;
            return true;
        }

        public override List<T> GetIntersectedObjects<T>(List<T> elements)
        {
            List<T> objs = new List<T>();
            foreach (T element in elements)
            {
                if (IsPointInside(element.CalcCentr(), out _, out _, out _, out _))
                    objs.Add(element);
            }
            return objs;
        }

        public override bool IsOverlappingSelf(float velocity)
        {
            // True only when velocity is no more than both radii: diameters 4 and 2 accept 1 but
            // reject 1.5.
            return (velocity <= BottomDiam / 2 & velocity <= UpperDiam / 2);
        }

        public override double CalcValue(Point3D elementCenter)
        {
            if (IsPointInside(elementCenter, out var z, out var R, out var R1, out var R2))
            {
                var coeff = 1;
                // The value is 1/canonicalCylinder at z = 0 and falls by a factor of e at z = R.
                var canonicalCylinder = 1.0466667413711548 * Length * (R2 * R2 + R2 * R1 + R1 * R1);
                return coeff / canonicalCylinder * Math.Exp(-(z * z / (R * R)));
            }
            else
                return 0;
        }

        public override double CalcValue()
        {
            // Reads the point from the parameters named X, Y and Z, then applies the same formula
            // as the overload that takes a point.
            float x = (float)this["X"].GetValue();
            float y = (float)this["Y"].GetValue();
            float z = (float)this["Z"].GetValue();
            Point3D pointRelativelyOfFrameCenter = new Point3D(x, y, z);
            if (IsPointInside(pointRelativelyOfFrameCenter, out var z_, out var R, out var R1, out var R2))
            {
                var coeff = 1;
                var canonicalCylinder = 1.0466667413711548 * Length * (R2 * R2 + R2 * R1 + R1 * R1);
                return coeff / canonicalCylinder * Math.Exp(-(z_ * z_ / (R * R)));
            }
            else
                return 0;
        }
    }
}
