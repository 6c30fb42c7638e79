/*
 * Writes figures as binary STL: a header holding the assembly version, a 32-bit triangle count,
 * and then for each triangle its normal, three vertices and a 16-bit attribute. Surfaces are
 * fan-split by the base class, and every triangle gets the normal of the surface it came from. The
 * attribute holds the figure's index, so a reader can tell which figure each triangle belongs to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Geometry;
using PostProc.ScenePresenter;

namespace PostProc.IO.GridExport
{
    public class SaveGridSurfacesToBinSTL : SaveGridSurfacesToSTLBase
    {
        public override event Action<object, string> SaveEvent;

        public override void SaveGrid(IEnumerable<ResultFigure> figures, string savePath)
        {
            UInt16 att = 0;

            using (var stlWriter = new BinaryWriter(File.Open(savePath, FileMode.Create)))
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                var info = Encoding.UTF8.GetBytes($"Версия {version.Major}.{version.Minor}.{version.Build}");
                // The header is at least 80 bytes, and a shorter version string leaves the
                // remaining bytes as zeros.
                var head = new byte[Math.Max(info.Length, 80)];

                Array.Copy(info, head, Math.Min(info.Length, 80));

                stlWriter.Write(head);
                // The count must come before the triangles, so every surface is split once here
                // just to count and split again while writing.
                var quantity = figures.Select(w => w.GetSurfaces().Sum(s => SplitToTriangles(s).Count())).Sum();
                stlWriter.Write((UInt32)quantity);

                foreach (var figure in figures)
                {
                    foreach (var surface in figure.GetSurfaces())
                    {
                        foreach (var triangle in SplitToTriangles(surface))
                        {
                            Point3D normal = surface.CalcNormal();

                            stlWriter.Write(normal._x);
                            stlWriter.Write(normal._y);
                            stlWriter.Write(normal._z);

                            foreach (var point in triangle)
                            {
                                stlWriter.Write(point._x);
                                stlWriter.Write(point._y);
                                stlWriter.Write(point._z);
                            }

                            stlWriter.Write(att);
                        }
                    }

                    // Incremented per figure, not per surface, so the first figure's triangles
                    // carry 0 and the second figure's carry 1.
                    att++;
                }
            }

            // Raised after the using block has closed the file, so the data is fully written when
            // listeners are told.
            SaveEvent?.Invoke(this, "Данные сохранены в файле " + savePath);
        }
    }
}
