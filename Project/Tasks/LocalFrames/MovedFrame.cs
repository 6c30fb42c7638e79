/*
 * Frame whose origin moves along a polyline of group objects at constant velocity. BaseLine gives
 * the trajectory, and RefLine, with the same number of objects, gives the orientation; BaseLine
 * must be set before RefLine. After Time is set, CalcPosition places the origin at distance
 * Velocity times Time along BaseLine, then rotates and shifts the frame. MovedFrameBuilder checks
 * the start points, orders both lines from them and builds the frame.
 */
using Geometry;
using Model;
using Model.Interfaces;

namespace Project.Tasks.LocalFrames
{
    public class MovedFrame : LocalFrame
    {
        private IGroup baseLine;
        private IGroup refLine;
        private float time;
        private float velocity;
        /// <summary>
        /// The parameterless constructor runs first and sets the type, name and default frame. Zero
        /// velocity is rejected here and a negative one by the setter. BaseLine is set before
        /// RefLine because RefLine's setter checks it.
        /// </summary>
        public MovedFrame(IGroup baseLine, IGroup refLine, float velocity) : this()
        {
            if (velocity == 0)
                throw new Exception("Скорость не может равняться нулю!");

            Velocity = velocity;
            BaseLine = baseLine;
            RefLine = refLine;
        }

        public MovedFrame() : base()
        {
            FrameType = FrameType.MovedFrame;
            Name = "MRF";
            frame = new Frame();
        }

        public override string ToString()
        {
            string baseL = "*";
            string refL = "*";
            if (baseLine != null)
                baseL = baseLine.Name;
            if (refLine != null)
                refL = refLine.Name;

            return FormattableString.Invariant($"{Name}({baseL}|{refL},{Velocity},{Shifting}|{Rotation_X}|{Rotation_Y}|{Rotation_Z})");
        }

        // точка начала передвигающейся системы координат
        public IModelObject StartPoint => baseLine?.First();

        public IModelObject StopPoint => baseLine?.Last();

        /// <summary>
        /// Distance travelled so far; velocity 2 and time 3 give 6.
        /// </summary>
        private float PathPassed => velocity * time;

        public float Time
        {
            get => time;
            set
            {
                if (value < 0)
                    throw new Exception("Время меньше 0");
                time = value;
            }
        }

        public float Velocity
        {
            get => velocity;
            set
            {
                // Accepts 0; only the constructor rejects zero.
                if (value < 0)
                    throw new Exception("Скорость меньше 0");
                velocity = value;
            }
        }

        public IGroup BaseLine
        {
            get => baseLine;
            set
            {
                if(value.Count == 0)
                    throw new Exception("Линия должна собержать точки!");
                baseLine = value;
            }
        }

        public IGroup RefLine
        {
            get => refLine;
            set
            {
                if (value.Count == 0)
                    throw new Exception("Линия должна собержать точки!");
                if (baseLine == null)
                    throw new Exception("Сначала задайте траекторию!");
                // Equal counts let CalcPosition pair BaseLine[i] with RefLine[i].
                if (baseLine.Count != value.Count)
                    throw new Exception($"Траектории {baseLine.Name} {value.Name} должны содержать одинаковое кол-во точек!");
                // Objects shared by both lines, as judged by DefaultModelObjsComparer, are not
                // allowed.
                if (baseLine.Intersect(value, new Model.Utilities.DefaultModelObjsComparer<IModelObject>()).Count() != 0)
                    throw new Exception("Траектории пересекаются!");
                refLine = value;
            }
        }

        public override Frame Frame => frame;

        /// <summary>
        /// Время движения по всей траектории
        /// </summary>
        /// <returns></returns>
        public float CalcMotionTime()
        {
            // Sums the distances between consecutive centres and divides by velocity. Centres
            // (0,0,0), (3,4,0) and (3,4,12) give 5 + 12 = 17, and velocity 2 then gives 8.5.
            if (baseLine == null) return 0;
            float TrajLength = 0;
            for (int i = 1; i < baseLine.Count; i++)
                TrajLength += new Segment3D(baseLine[i].CalcCentr(), baseLine[i - 1].CalcCentr())
                        .GetLength();
            return TrajLength / velocity;
        }

        public override void CalcPosition()
        {
            // If either line is missing, the default frame is used, and it still gets the
            // rotations and the shift below.
            if (baseLine == null || refLine == null)
            {   //задается нулевая подвижная система координат
                frame = new Frame();
            }
            else
            {
                Point3D oStart = new();
                float disTraj = 0;
                Point3D baseNext = new(), refAfter = new();
                for (int i = 0; i < baseLine.Count - 1; i++)
                {
                    var baseSegment = new Segment3D(baseLine[i].CalcCentr(), baseLine[i + 1].CalcCentr());
                    disTraj += baseSegment.GetLength();
                    // baseNext is the current segment's direction and refAfter points from
                    // RefLine[i] to BaseLine[i]; both come from the last segment visited.
                    baseNext = baseLine[i + 1].CalcCentr().Sub(baseLine[i].CalcCentr());
                    refAfter = baseLine[i].CalcCentr().Sub(refLine[i].CalcCentr());
                    // The loop stops at the first segment whose cumulative end reaches PathPassed.
                    // With segments of 5 and 12 and PathPassed 8, the second segment is chosen, dl
                    // is 9, and the point is taken 3 along it.
                    if (disTraj >= PathPassed)
                    {
                        var dl = disTraj - PathPassed;
                        var point = baseSegment.GetPointOnLine(baseSegment.GetLength() - dl);
                        oStart = baseLine[i].CalcCentr().Sum(point);
                        break;
                    }
                    else
                    {
                        // If PathPassed exceeds the whole length, the loop ends with the origin at
                        // the start of the last segment.
                        oStart = baseLine[i].CalcCentr();
                    }
                }
                frame = new Frame(oStart, oStart.Sum(baseNext), oStart.Sum(refAfter));
            }

            // Rotations go X, then Y, then Z, with each axis read after the previous rotation; the
            // shift comes last.
            frame.Rotate(frame.Dir_X, Rotation_X);
            frame.Rotate(frame.Dir_Y, Rotation_Y);
            frame.Rotate(frame.Dir_Z, Rotation_Z);

            frame.Shift(Shifting);
        }

    }

    public class MovedFrameBuilder
    {
        /// <summary>
        /// Remembers the last built frame for the implicit conversion.
        /// </summary>
        MovedFrame movedFrame;

        public MovedFrame Build(IGroup startPoints, IGroup baseLine, IGroup refLine, float velocity)
        {
            // Both checks run before sorting, so each line shares at least one start point and
            // First in SortTrajNodes finds an index.
            CheckStartPoints(startPoints, baseLine);
            CheckStartPoints(startPoints, refLine);

            SortTrajNodes(startPoints, baseLine);
            SortTrajNodes(startPoints, refLine);

            return movedFrame = new MovedFrame(baseLine, refLine, velocity);
        }

        public void CheckStartPoints(IGroup startPoints, IGroup line)
        {
            // Zero or exactly two shared points throw; any other count passes.
            var groupIntersect = startPoints.Intersect(line, new Model.Utilities.DefaultModelObjsComparer<IModelObject>()); 

            if (groupIntersect.Count() == 0)
                throw new Exception($"Точки {startPoints.Name} не принадлежат линии {line.Name}!");
            if(groupIntersect.Count() == 2)
                throw new Exception($"Обе точки группы {startPoints.Name} принадлежат линии {line.Name}!");
        }

        public void SortTrajNodes(IGroup startPoints, IGroup traj)
        {
            var nodeIndexes = startPoints.Select(x => traj.IndexOf(x)).Where(ind => ind > -1);
            
            // Moves the first start point found on the line to index 0, then calls SortByDistance
            // on the caller's own group.
            traj.Swap(0, nodeIndexes.First());
            traj.SortByDistance();            
        }

        /// <summary>
        /// Gives the frame made by the last Build, or null before any Build.
        /// </summary>
        public static implicit operator MovedFrame(MovedFrameBuilder builder)
        {
            return builder.movedFrame;
        }
    }
}
