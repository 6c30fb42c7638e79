namespace OperationalController.MeshObjsCreator;

using Geometry;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

/// <summary>
/// Класс Экструдера смещением
/// </summary>
public class TranslateExtruder : MeshExtruder
{
    /// <summary>
    /// Метод экструзии смещением
    /// </summary>
    /// <param name="curLayer">Коллекция конечных 2D элементов</param>
    /// <param name="dir">Вектор направления экструзии</param>
    /// <param name="layers">Количество слоёв</param>
    /// <param name="layerSize">Длина экструзии каждого слоя</param>
    /// <returns>Коллекцию слоёв, полученных из коллекции экструдированных 3D элементов</returns>
    public List<List<Element3D>> Extrude(
    IEnumerable<Element2D> curLayer,
    Point3D dir,
    int layers = 1,
    float layerSize = 1.0f)
    {
        // Нормализация вектора направления экструзии
        dir = Vector.GetVectorNorm(dir);
        // The direction is normalised first, so layerSize alone sets the step length of every
        // layer.
        var sizedDir = dir.Mult(layerSize);

        List<List<Element3D>> meshElements = []; // Коллекция слоёв мешей
        // The sorted layer is copied, so the input elements are not reused in the generated
        // volume.
        var firstLayer = SortFirstLayer(curLayer); // Сортировка ячеек первого слоя по их узлам
        curLayer = CreateCopy(firstLayer);

        // With zero or fewer layers the loop is skipped and an empty list is returned.
        for (int i = 0; i < layers; i++)
        {
            var nextLayer = CreateNextLayer(curLayer, sizedDir); // Создание следующего слоя
            var curMeshElements = CreateLayerTetrahedrons(curLayer, nextLayer); // Создание тетраэдрических 3D элементов текущего слоя
            meshElements.Add(curMeshElements); // Обновление коллекции слоёв мешей
            curLayer = nextLayer; // Обновление текущего слоя
        }

        return meshElements;
    }

    /// <summary>
    /// Метод экструзии смещением с трансфинитной интерполяцией
    /// </summary>
    /// <param name="curLayer">Первый слой</param>
    /// <param name="dir">Вектор направления смещения</param>
    /// <param name="layers">Количество слоёв</param>
    /// <param name="layerSize">Размер выдавливания</param>
    /// <returns>Коллекция слоёв 3Д элементов</returns>
    public List<List<Element3D>> ExtrudeTransfinite(
        IEnumerable<Element2D> curLayer,
        Point3D dir,
        int layers = 1,
        float layerSize = 1.0f)
    {
        // Нормализация вектора направления экструзии
        dir = Vector.GetVectorNorm(dir);
        // The step is the unit direction times layerSize. Example: dir (0, 0, 2) and layerSize 0.5
        // give (0, 0, 0.5).
        var sizedDir = dir.Mult(layerSize);

        List<List<Element3D>> meshElements = []; // Коллекция слоёв мешей
        var firstLayer = SortFirstLayer(curLayer); // Сортировка ячеек первого слоя по их узлам
        curLayer = CreateCopy(firstLayer);

        for (int i = 0; i < layers; i++)
        {
            var nextLayer = CreateNextLayer(curLayer, sizedDir); // Создание следующего слоя
            var curMeshElements = CreateTransfiniteLayer(curLayer, nextLayer); // Создание 3D элементов текущего слоя
            meshElements.Add(curMeshElements); // Обновление коллекции слоёв мешей
            curLayer = nextLayer; // Обновление текущего слоя
        }

        return meshElements;
    }

    /// <summary>
    /// Each node moves once per layer; the map keyed by old node number lets elements sharing a
    /// node also share its copy, so the layer stays connected.
    /// </summary>
    private List<Element2D> CreateNextLayer(IEnumerable<Element2D> curLayer, Point3D layerDir)
    {
        List<Element2D> nextLayer = []; // Следующий набор 2D элементов
        Dictionary<int, Node> built = []; // Сопоставление состаренных узлов

        foreach (var el in curLayer) // Обход 2D элементов текущего слоя
        {
            List<Node> nodesSet = [];
            foreach (var node in el.GetVertexes()) // Обход узлов текущего элемента
            {
                if (!built.ContainsKey(node.Number))
                {
                    var newPoint = node.Position.Sum(layerDir); // Пересчёт координат

                    // The node and its dictionary key take the same tag before it is incremented,
                    // keeping Nodes keyed by node number.
                    Node newNode = new Node(nodeTag, newPoint);
                    Nodes.Add(nodeTag++, newNode); // Добавление новых узлов в коллекцию узлов 

                    nodesSet.Add(newNode);

                    built.Add(node.Number, newNode); // Обновление коллекции отражения старых узлов
                }
                else
                {
                    nodesSet.Add(built[node.Number]); // Узел уже был перестроен
                }
            }

            var newElArray = nodesSet.ToArray();
            // Three nodes give a triangle and any other count a quad; the element keeps its old
            // number.
            Element2D newEl = newElArray.Length != 3 ?
                new Quad(el.Number, newElArray) : new Triangle_c(el.Number, newElArray);

            nextLayer.Add(newEl); // Обновление коллекции состаренных элементов
        }

        return nextLayer;
    }
}
