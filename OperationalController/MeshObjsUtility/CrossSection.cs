using Model.MeshObjects;
using Model.Interfaces.MeshObjects;
using Model.GeometryObjects;
using Model.Interfaces.ObjectsFinders;
using Geometry;

namespace OperationalController.MeshObjsUtility;

/// <summary>
/// Класс, формирующий сечение сетки по плоскости
/// </summary>
public class CrossSection : ICrossSectionMaker
{
    /// <summary>
    /// Получает 2D сечение 3Д мешей плоскостью
    /// </summary>
    /// <param name="elements">Набор 3Д элементов мешей объектов</param>
    /// <param name="plane">Плоскость сечения</param>
    /// <returns>Сечение в виде поверхностного объекта</returns>
    public SurfaceFigure GetSectionSurfaces(IEnumerable<IElement3D> elements, Plane plane)
    {
        List<GeometrySurface> geometrySurfaces = [];

        foreach (var el in elements) // обход 3Д элементов множества
        {
            List<Point3D> sectionPoints = []; // Множество только точек пересечения

            // Обход граней 3Д элемента
            foreach (var el3DSurface in el.GetSurfaces())
            {
                // Обход рёбер граней 3Д элемента
                foreach (Segment3D segment in el3DSurface.GetLinesFromSurface())
                {
                    if (IsIntersect(segment, plane)) // Пересекает ли ребро плоскость
                    {
                        Point3D point = GetSectionPoint(segment, plane); // Получение точки пересечения ребра и плоскости
                        // Edges shared by neighbouring faces give the same point twice; points
                        // closer than 0.005 on every axis are merged.
                        if (!IsPointNearOfAnyPoint(point, sectionPoints)) // Поиск наличия точки в множестве точек пересечения и сравнение с погрешностью
                        {
                            sectionPoints.Add(point); // Добавляет точку, если не существует ближайшей
                        }
                    }      
                }
            }

            GeometryPoint[] geometryPoints = sectionPoints.Select((p, index) => new GeometryPoint(index, p)).ToArray(); // Создание массива геометрических точек сечения поверхности объекта
            // Обработка случаев
            // 1. Сторона сечения не менее 3 и не более 6
            if (geometryPoints.Length >= 3 && geometryPoints.Length <= 6)
            {
                GeometrySurface newSurface = new(el.Number, geometryPoints); // Создание новой геометрической поверхности
                geometrySurfaces.Add(newSurface);
            }
            // 2. Множество точек пересечения плоскости и тела объекта больше 6
            else if (geometryPoints.Length > 6)
            {
                throw new Exception("Ошибка при построении сечения. Узлов плоскости более 6");
            }
            // 3. Плоскость сечения не пересекает 3D мешь объекта -> сечение отсутсвует
        }

        return new SurfaceFigure(0, geometrySurfaces.ToArray());
    }

    private bool IsIntersect(Segment3D segment, Plane plane)
    {
        float fP = plane.PointPosition(segment.P0);
        float sP = plane.PointPosition(segment.P1);

        // NaN from the plane means the plane itself has no valid normal.
        if (double.IsNaN(fP) || double.IsNaN(sP)) throw new ArgumentException("Вырожденная плоскость");

        // An edge lying in the plane is not counted; its end points are picked up by the edges
        // that cross.
        if (Math.Abs(fP) < 0.001 && Math.Abs(sP) < 0.001) // Проверка на лежание полностью ребра в плоскости
            return false;

        // A zero sign counts as a crossing, so an end point on the plane is included.
        if (Math.Sign(fP) * Math.Sign(sP) <= 0) return true;

        return false;
    }

    private Point3D GetSectionPoint(Segment3D segment, Plane plane)
    {
        float a = plane.Normal._x;
        float b = plane.Normal._y;
        float c = plane.Normal._z;
        float d = plane.Shifting;

        Point3D p0 = segment.P0;
        Point3D p1 = segment.P1;

        var deltaX = p1._x - p0._x;
        var deltaY = p1._y - p0._y;
        var deltaZ = p1._z - p0._z;

        // The segment is P0 + t(P1 - P0); t solves the plane equation. Example: plane z = 0 (c =
        // 1, d = 0), P0 z = -1, P1 z = 1 gives t = 0.5.
        var t = -(a * p0._x + b * p0._y + c * p0._z + d) / (a * deltaX + b * deltaY + c * deltaZ);

        var x = deltaX * t + p0._x;
        var y = deltaY * t + p0._y;
        var z = deltaZ * t + p0._z;

        return new(x, y, z);
    }

    /// <summary>
    /// Проверяет, есть ли во множестве точка, близкая к заданной
    /// </summary>
    /// <param name="p">Искомая точка</param>
    /// <param name="points">Множество точек</param>
    /// <param name="epsilon">Порога слияния точек по примерному равенству</param>
    /// <returns>Bool является ли точка внутри множества точек</returns>
    private bool IsPointNearOfAnyPoint(Point3D p, List<Point3D> points, float epsilon = 0.005f)
    {
        foreach (Point3D item in points)
        {
            // Each axis is tested separately, so the tolerance is a cube, not a sphere.
            if (Math.Abs(item._x - p._x) < epsilon &&
                Math.Abs(item._y - p._y) < epsilon &&
                Math.Abs(item._z - p._z) < epsilon)
                return true;
        }
        return false;
    }
}
