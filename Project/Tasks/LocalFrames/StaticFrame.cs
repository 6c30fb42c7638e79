/*
 * Frame fixed by the centres of three nodes, or the default frame when no group is set.
 * CalcPosition builds it from the current BaseGroup, then rotates and shifts it the same way
 * MovedFrame does.
 */
using Geometry;
using Model;
using Model.Interfaces;

namespace Project.Tasks.LocalFrames
{    
    public class StaticFrame : LocalFrame
    {
        private IGroup baseGr;
        /// <summary>
        /// Три узла задают положение локальной системы координат
        /// Указываем группу из трёх узлов, иначе система координат будет относительно нуля
        /// </summary>
        public IGroup BaseGroup
        {
            get { return baseGr; }
            set
            {
                // A null group fails this check too, so null cannot be assigned.
                if (value?.ObjType != ObjType.Узел)
                    throw new Exception("Группа должна состоять из узлов");
                if (value?.Count() != 3)
                    throw new Exception("Должно быть три узла");
                baseGr = value;
            }
        }
        /// <summary>
        /// Sets only frame; BaseGroup stays null, and CalcPosition rebuilds frame from BaseGroup or
        /// from the default.
        /// </summary>
        internal StaticFrame(Point3D a, Point3D b, Point3D c) : this()
        {
            frame = new Frame(a, b, c);
        }
        public StaticFrame(): base()
        {
            FrameType = FrameType.StaticFrame;
            Name = "SRF";
            frame = new Frame();
        }
        /// <summary>
        /// Checks the same rules as the BaseGroup setter, which then runs them again.
        /// </summary>
        public StaticFrame(IGroup baseGr) : this()
        {
            if (baseGr.ObjType != ObjType.Узел)
                throw new Exception("Группа должна состоять из узлов");
            if (baseGr.Count() != 3)
                throw new Exception("Должно быть три узла");

            BaseGroup = baseGr;
        }

        public override Frame Frame => frame;

        public override string ToString()
        {
            // A missing group prints as *, matching MovedFrame.
            if(BaseGroup == null)
                return FormattableString.Invariant($"{Name}(*,{Shifting}|{Rotation_X}|{Rotation_Y}|{Rotation_Z})");
            return FormattableString.Invariant($"{Name}({BaseGroup.Name},{Shifting}|{Rotation_X}|{Rotation_Y}|{Rotation_Z})");
        }

        public override void CalcPosition()
        {
            if (BaseGroup != null)
            {
                var baseNodes = BaseGroup.Select(x => x.CalcCentr()).ToArray();
                // Re-counts the centres at calculation time rather than relying on the setter's
                // check.
                if (baseNodes.Length != 3)
                    throw new Exception("Должно быть три узла");

                frame = new Frame(baseNodes[0], baseNodes[1], baseNodes[2]);
            }
            else
            {
                frame = new Frame();   // по умолчанию мировая система координат
            }

            // Same order as MovedFrame: rotations about X, Y and Z, then the shift.
            frame.Rotate(frame.Dir_X, Rotation_X);
            frame.Rotate(frame.Dir_Y, Rotation_Y);
            frame.Rotate(frame.Dir_Z, Rotation_Z);

            frame.Shift(Shifting);
        }
    }

}
