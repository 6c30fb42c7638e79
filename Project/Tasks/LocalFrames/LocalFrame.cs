/*
 * Base for local coordinate frames. It stores a shift and three rotation angles and can parse them
 * from text. Subclasses rebuild the shared frame field in CalcPosition and expose it through
 * Frame.
 */
using Geometry;

namespace Project.Tasks.LocalFrames
{
    public abstract class LocalFrame  
    {
        public FrameType FrameType { get; internal set; }
        public string Name { get; internal set; }
        public Point3D Shifting { get; set; } = new Point3D();
        public float Rotation_X { get; set; } = 0;
        public float Rotation_Y { get; set; } = 0;
        public float Rotation_Z { get; set; } = 0;
        public void SetShiftingAndRotation(string shiftingData)
        {
            // Expects six pipe-separated invariant numbers, x|y|z|rx|ry|rz; 1|0|0.5|0|0|90 gives
            // shift (1, 0, 0.5) and Rotation_Z 90.
            var arr= shiftingData.Split('|');
            // Any count other than six fields throws before any parsing.
            if(arr.Length != 6) throw new Exception("Проверьте вектор смещения и углы поворота");
            if (!float.TryParse(arr[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float valueX)) throw new Exception("Смещение по X задано неверно!");
            if (!float.TryParse(arr[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float valueY)) throw new Exception("Смещение по Y задано неверно!");
            if (!float.TryParse(arr[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float valueZ)) throw new Exception("Смещение по Z задано неверно!");
            if (!float.TryParse(arr[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float rotationX)) throw new Exception("Угол задан неверно!");
            if (!float.TryParse(arr[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float rotationY)) throw new Exception("Угол задан неверно!");
            if (!float.TryParse(arr[5], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float rotationZ)) throw new Exception("Угол задан неверно!");
            // All six fields are parsed before any assignment, so a bad field leaves the previous
            // shift and angles untouched.
            Shifting = new Point3D(valueX, valueY, valueZ);
            Rotation_X = rotationX;
            Rotation_Y = rotationY;
            Rotation_Z = rotationZ;
        }
        /// <summary>
        /// Holds the computed frame; CalcPosition replaces it, so Frame reflects the last call.
        /// </summary>
        internal Frame frame;
        public abstract Frame Frame { get; }
        public abstract void CalcPosition();
    }

}
