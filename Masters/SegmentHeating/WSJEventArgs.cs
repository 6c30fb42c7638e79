/*
 * Holds one heating segment's settings as an event payload: three text identifiers, a script path,
 * source dimensions, power, efficiency, segment count, timing, a translation, a rotation and a row
 * index. The constructor sets every value once and exposes it through a getter-only property, so
 * handlers can read these values but cannot reassign them.
 */
using System;

namespace Masters.SegmentHeating {
    public class WSJEventArgs : EventArgs {

        public string baseLine { get; }
        public string refLine { get; }
        public string heatingZone { get; }
        public string scriptPath { get; }

        public float InputPower { get; }
        /// <summary>
        /// Comes from the optional calcPower argument, so it stays 0 when a caller supplies only
        /// the input power.
        /// </summary>
        public float CalculatedPower { get; }
        public float efficiency { get; }
        public float sourceLength { get; }
        public float sourceWidth { get; }
        public float sourceDepth { get; }
        public int segmentCount { get; }

        public float startTime { get; }
        public float totalHeatingTime { get; }

        public float shiftX { get; }
        public float shiftY { get; }
        public float shiftZ { get; }

        public float rotX { get; }
        public float rotY { get; }
        public float rotZ { get; }

        /// <summary>
        /// Stays -1 whenever the caller omits the row index.
        /// </summary>
        public int rowIndex { get; }

        public WSJEventArgs(string baseLine, string refLine, string heatingZone, string functionPath, float sourceLength, float sourceWidth, float sourceDepth, float inputPower, float efficiency, int segmentCount,
            float startTime, float totalHeatingTime, float calcPower = 0,
            float shiftX = 0, float shiftY = 0, float shiftZ = 0, float rotX = 0, float rotY = 0, float rotZ = 0, int rowIndex = -1) {
            this.rowIndex = rowIndex;

            this.baseLine = baseLine;
            this.refLine = refLine;
            this.heatingZone = heatingZone;

            InputPower = inputPower;
            CalculatedPower = calcPower;
            this.efficiency = efficiency;

            // The constructor takes this value as functionPath and stores it under the name
            // scriptPath.
            scriptPath = functionPath;
            this.sourceLength = sourceLength;
            this.sourceWidth = sourceWidth;
            this.sourceDepth = sourceDepth;
            this.segmentCount = segmentCount;

            this.totalHeatingTime = totalHeatingTime;
            this.startTime = startTime;

            // All six shift and rotation values default to 0, so a caller that passes none gets
            // zeros on every axis.
            this.shiftX = shiftX;
            this.shiftY = shiftY;
            this.shiftZ = shiftZ;

            this.rotX = rotX;
            this.rotY = rotY;
            this.rotZ = rotZ;
        }
    }
}
