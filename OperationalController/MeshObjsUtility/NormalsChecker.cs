/*
 * Checks per-triangle normals produced by a surface presenter. Check gets flat coordinate and
 * normal arrays from the presenter, plus separators that split the triangles into elements. It
 * rebuilds each element's data and tests every triangle's normal for zero length, tilt against an
 * edge, and direction towards the element centre. Failures accumulate in Inverted, NotOthogonals
 * and ZeroLengths, and a text report is written when Log holds a file path.
 */
using System.Text;
using Geometry;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;
using OperationalController.ModelScenePresentator.GlObjsPresenters;

namespace OperationalController.MeshObjsUtility
{
    public class NormalsChecker
    {
        /// <summary>
        /// File path for the report; when it is null or empty, Check opens no writer and the
        /// logging helpers write nothing.
        /// </summary>
        public string? Log { get; set; }
        private StreamWriter? logWriter;
        private StringBuilder? logStorage;
        public NormalsChecker(SurfaceObjsPresenter<ElementSurface, Node> presenter)
        {
            Presenter = presenter;
        }

        public void Check()
        {
            (int vertexPosition, int vertexCoordsNormalsCount, int indexCount, int patches) = Presenter.CreateIndexes();
            var vertexCoords = Presenter.CreateVertexes(vertexCoordsNormalsCount, "координаты");
            var vertexNormals = Presenter.CreateVertexes(vertexCoordsNormalsCount, "нормаль");
            int[] separators = Presenter.CreateSeparators();
            if (!string.IsNullOrEmpty(Log))
            {
                logWriter = new(Log);
                logStorage = new(100);
            }
            // Consecutive separators bound one element's triangles, so n separators give n - 1
            // elements, numbered from 0 in the report.
            for (int j = 1; j < separators.Length; j++)
            {
                ElementData elementData = GetElementData(separators[j - 1],separators[j], vertexCoords, vertexNormals);
                CheckElement(elementData, j - 1);
            }
            // The counters are never reset, so calling Check again adds to the earlier totals.
            logWriter?.Close();
        }
        private ElementData GetElementData(int start, int end, float[] rawCoords, float[] rawNormals)
        {
            ElementData result = new ElementData();

            int totalTriangles = end - start;
            var points = result.surfacePoints; var normals = result.surfaceNormals; var edges = result.surfaceEdges;
            for (int i = 0; i < totalTriangles; i++)
            {
                for (int j = 0; j < 9; j += 3)
                {
                    // Each triangle takes 9 floats, three vertices of x, y, z: triangle 2 starts
                    // at float 18, and its second vertex at float 21.
                    int currentIndex = ((start + i) * 9) + j;
                    Point3D currentPoint = new(rawCoords[currentIndex], rawCoords[currentIndex + 1], rawCoords[currentIndex + 2]);
                    result.center = result.center.Sum(currentPoint);
                    // Per triangle, only the first vertex's position and normal are kept, along
                    // with the edge from the first to the second vertex; the third vertex only
                    // feeds the centre.
                    if (j == 0) { points.Add(currentPoint); normals.Add(new(rawNormals[currentIndex], rawNormals[currentIndex+1], rawNormals[currentIndex+2])); }
                    else if (j == 3) 
                    {
                        Point3D lastPoint = points[^1];
                        edges.Add(currentPoint.Sub(lastPoint));
                    }
                }
            }
            // The centre averages all three vertices of every triangle, so a vertex shared by
            // several triangles weighs more.
            float multiplier = 1.0f / (totalTriangles * 3);
            result.center = result.center.Mult(multiplier);
            return result;
        }
        
        private void CheckElement(ElementData elData, int index)
        {
            int surfaceCount = elData.surfaceNormals.Count;
            WriteElementKind(surfaceCount,index);
            for (int i = 0; i < surfaceCount; i++)
            {
                Point3D unitEdge = elData.surfaceEdges[i].GetVectorNorm();
                Point3D unitNormal = elData.surfaceNormals[i].GetVectorNorm();
                float surfaceNormalLength = Vector.GetVectorLength(unitNormal);
                Point3D unitElementCenterVector = elData.surfacePoints[i].Sub(elData.center).GetVectorNorm();
                // A deviation to either side counts as non-perpendicular.
                float ortohogonality = Vector.DotProd(unitEdge, unitNormal);
                // A negative dot product means the normal points back towards the centre: a centre
                // at the origin, a vertex at (1, 0, 0) and a normal of (-1, 0, 0) give -1, counted
                // as inverted.
                float direction = Vector.DotProd(unitElementCenterVector, unitNormal);
                
                ZeroLengths = surfaceNormalLength < 0.000001f ? ZeroLengths + 1 : ZeroLengths;
                NotOthogonals = Math.Abs(ortohogonality) > 0.0001f ? NotOthogonals + 1 : NotOthogonals;
                Inverted = direction < 0 ? Inverted + 1 : Inverted;
                WriteNormalInfo(i, surfaceNormalLength, ortohogonality, direction);
            }
            logWriter?.WriteLine();
        }
        #region Log Methods
        private void WriteElementKind(int triangles, int index)
        {
            if (logWriter != null)
            {
                var kind = IdentifyByTriangles(triangles);
                logWriter.WriteLine($"{kind.ToString()} {index}");
            }
        }
        private void WriteNormalInfo(int index, float length, float dpEdge, float dpRef)
        {
            if (logWriter != null)
            {
                // Each triangle gets one line listing every failed test, or the all-correct text
                // when none failed; logStorage is cleared after each line so flags never carry
                // over.
                if (length < 0.000001f) { logStorage.Append("(Имеет нулевую длину) "); }
                if (dpEdge > 0.0001f) { logStorage.Append("(Не перпендикулярна плоскости) "); }
                if (dpRef < 0) { logStorage.Append("(Инвертирована) "); }
                if (logStorage.Length == 0) { logStorage.Append("Корректна"); }
                logWriter.WriteLine($"Нормаль поверхности {index}: {logStorage.ToString()}");                
                logStorage.Clear();
            }
        }
        #endregion
        /// <summary>
        /// Maps an element's triangle count to its kind: 1, 2, 4, 8 and 12 are the only accepted
        /// counts, and any other count throws.
        /// </summary>
        public static ElementKind IdentifyByTriangles(int triangles)
        {
            return triangles switch
            {
                1 => ElementKind.Треугольник,
                2 => ElementKind.Квадрат,
                4 => ElementKind.Тетра,
                8 => ElementKind.Пента,
                12 => ElementKind.Гекса,
                _ => throw new Exception("Неизвестный элемент")
            };
        }
        public int Inverted { get; private set; }
        public int NotOthogonals { get; private set; }
        public int ZeroLengths { get; private set; }
        private SurfaceObjsPresenter<ElementSurface, Node> Presenter { get; set; }
        private class ElementData
        {
            public readonly List<Point3D> surfaceNormals;
            public readonly List<Point3D> surfacePoints;
            public readonly List<Point3D> surfaceEdges;
            public Point3D center;
            public ElementData() { surfaceNormals = new (); surfacePoints = new(); surfaceEdges = new(); center = new (); }
        }
    }
}
