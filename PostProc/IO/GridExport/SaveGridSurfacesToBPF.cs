/*
 * Writes figures as a BPF text file in which every distinct point becomes a numbered node and each
 * figure becomes a 2D element that lists its node numbers. Nodes are numbered in first-seen order
 * across all figures, so a point shared by two figures is written once and referenced by both. The
 * file holds a node section, an element section and an empty 3D element section, each closed by a
 * line that starts with #.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Geometry;
using PostProc.ScenePresenter;

namespace PostProc.IO.GridExport
{
    public class SaveGridSurfacesToBPF : IGridSurfacesSaver
    {
        public event Action<object, string> SaveEvent;

        public void SaveGrid(IEnumerable<ResultFigure> figures, string savePath)
        {
            var surfaces = new Dictionary<int, List<string>>();
            var nodeNumbers = new Dictionary<Point3D, int>();
            int count = 0;
            // Element keys start at the figure count minus one and rise by one per figure, so
            // three figures get keys 2, 3 and 4.
            int surfaceNumber = figures.Count() - 1;

            foreach (var figure in figures)
            {
                surfaces.Add(surfaceNumber, []);
                var curSurface = surfaces[surfaceNumber];

                foreach (var point in figure.GetCoordinates())
                {

                    // Points equal under Point3D's equality reuse the number they were first
                    // given: figure A with p, q, r lists 0 1 2, then figure B with q, s lists 1 3.
                    if (!nodeNumbers.Keys.Contains(point))
                    {
                        nodeNumbers.Add(point, count);
                        curSurface.Add(count.ToString());
                        count++;
                        continue;
                    }

                    curSurface.Add(nodeNumbers[point].ToString());
                }

                surfaceNumber++;
            }

            // An existing file is overwritten, so saving twice to one path keeps one export.
            using var bpfSaver = new StreamWriter(savePath, false, Encoding.Unicode)
            {
                AutoFlush = true
            };

            bpfSaver.WriteLine("");
            bpfSaver.WriteLine("Узлы");

            foreach (var node in nodeNumbers)
            {
                // Each node line is the node's number followed by the point's text form, with '|'
                // replaced by spaces.
                bpfSaver.WriteLine($"{node.Value} {node.Key.ToString().Replace('|', ' ')}");
            }

            bpfSaver.WriteLine("#Узлы");

            bpfSaver.WriteLine("Элемент2D");

            foreach (var surface in surfaces)
            {
                bpfSaver.WriteLine($"{surface.Key} {string.Join(" ", surface.Value)}");
            }

            bpfSaver.WriteLine("#Элемент2D");
            bpfSaver.WriteLine("Элемент3D");
            bpfSaver.WriteLine("#Элемент3D");
        }
    }
}
