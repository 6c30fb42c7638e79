/*
 * Writes figures as ASCII STL, with one solid per figure named by the assembly version and each
 * surface fan-split into facets that share that surface's normal. The writer is opened without
 * append, so an existing file at the path is replaced.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using PostProc.ScenePresenter;

namespace PostProc.IO.GridExport
{
    public class SaveGridSurfacesToTxtSTL : SaveGridSurfacesToSTLBase
    {
        public override event Action<object, string>? SaveEvent;

        public override void SaveGrid(IEnumerable<ResultFigure> figures, string savePath)
        {
            using var stlWriter = new StreamWriter(savePath);
            var version = Assembly.GetExecutingAssembly().GetName().Version;

            foreach (var figure in figures)
            {
                stlWriter.WriteLine($"solid Версия {version.Major}.{version.Minor}.{version.Build}");

                foreach (var surface in figure.GetSurfaces())
                {
                    foreach (var triangle in SplitToTriangles(surface))
                    {
                        var normal = surface.CalcNormal();
                        // Invariant culture keeps '.' as the decimal separator on any system
                        // locale, and the R format prints values that read back exactly.
                        stlWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "   facet normal {0:R} {1:R} {2:R}", normal._x, normal._y, normal._z));
                        stlWriter.WriteLine("      outer loop");

                        foreach (var point in triangle)
                        {
                            stlWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "         vertex {0:R} {1:R} {2:R}", point._x, point._y, point._z));
                        }

                        stlWriter.WriteLine("      endloop");
                        stlWriter.WriteLine("   endfacet");
                    }
                }
                // Each figure's solid block is closed here, before the next figure opens its own.
                stlWriter.WriteLine("endsolid");
            }

            SaveEvent?.Invoke(this, "Данные сохранены в файле " + savePath);
        }
    }
}
