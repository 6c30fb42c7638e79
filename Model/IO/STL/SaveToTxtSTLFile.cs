using System.Globalization;
using Geometry;
using Model.Events;
using Model.Interfaces;

namespace Model.IO.STL
{
    /// <summary>
    /// Сохраняет поверхность модели (элементы 2D и внешние грани элементов 3D, разбитые на
    /// треугольники) в текстовый STL.
    /// </summary>
    public class SaveToTxtSTLFile : IModelSaver
    {
        public event Action<object, ISaverEventArgs> SaveEvent;

        public void Save(IModelData model, string path)
        {
            using var writer = new StreamWriter(path);
            writer.WriteLine("solid model");
            // The faces of 3D elements that no other 3D element shares are the model's skin.
            var skin = model.ObjectData.E3DCollection.GetObjects().SelectMany(x => x.GetSurfaces())
                .GroupBy(x => string.Join(",", x.GetVertexes().Select(n => n.Number).OrderBy(n => n)))
                .Where(x => x.Count() == 1).Select(x => x.First().GetVertexes());
            foreach (var vertexes in model.ObjectData.E2DCollection.GetObjects().Select(x => x.GetVertexes()).Concat(skin))
            {
                var points = vertexes.Select(x => x.Position).ToList();
                // Fan triangulation from the first vertex: a quad gives two triangles.
                for (int i = 0; i < points.Count - 2; i++)
                {
                    var triangle = new[] { points[0], points[i + 1], points[i + 2] };
                    var normal = Vector.CrossProd(triangle[1].Sub(triangle[0]), triangle[2].Sub(triangle[0]));
                    if (normal.GetVectorLength() > 0)
                    {
                        normal = normal.GetVectorNorm();
                    }
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "  facet normal {0:R} {1:R} {2:R}", normal._x, normal._y, normal._z));
                    writer.WriteLine("    outer loop");
                    foreach (var point in triangle)
                    {
                        writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "      vertex {0:R} {1:R} {2:R}", point._x, point._y, point._z));
                    }
                    writer.WriteLine("    endloop");
                    writer.WriteLine("  endfacet");
                }
            }
            writer.WriteLine("endsolid model");
            SaveEvent?.Invoke(this, new SaverEventArgs("Данные сохранены в файле " + path));
        }
    }
}
