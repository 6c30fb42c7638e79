using GmshApi;
using Model.GeometryObjects;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;
using Model.ObjectsCollections;

namespace OperationalController.GmshController;

/// <summary>
/// Wraps a Gmsh session. In GetNodes the dim and tag defaults of -1 select all entities, following
/// the Gmsh API convention.
/// </summary>
public interface IGmshController
{
    /// <summary>
    /// Gmsh API для дальнейшей работы
    /// </summary>
    Gmsh Gmsh { get; }

    void Load(string dllToLoad);
    
    void Unload();
    
    /// <summary>
    /// Выдавливание узлов в сторону одной точки
    /// </summary>
    /// <param name="tag">Тэг объёма</param>
    /// <param name="power">Параметр искривления направления выдавливания</param>
    /// <param name="distMax">Максимальное расстояние выдавливания</param>
    /// <param name="surfSize">Размер шага поверхности</param>
    /// <param name="coreSize">Размер шага во внутреннем объёме</param>
    void SetGradientVolume(int tag, double power, double distMax, double surfSize, double coreSize);

    void SetTransfiniteVolume(int tag, int[] cornerTags = null);
    /// <summary>
    /// Возвращает информацию об объёме, на котором ранее был задан трансфинитный алгоритм
    /// </summary>
    /// <param name="tag">Тэг объёма</param>
    string[] GetTransfiniteVolume(int tag);

    int[] GetSurfaceNodes(int tag);

    /// <summary>
    /// Устанавливает алгоритм рекомбинации поверхности
    /// </summary>
    /// <param name="tag"></param>
    void SetRecombineSurface(int tag);
    /// <summary>
    /// Получает информацию о рекомбинированной поверхности
    /// </summary>
    /// <param name="tag">Тэг поверхности</param>
    bool GetRecombineSurface(int tag);

    /// <summary>
    /// Устанавливает трансфинитный алгоритм на выбранную поверхность
    /// </summary>
    /// <param name="tag">Тэг поверхности</param>
    void SetTransfiniteSurface(int tag, Arrangement arrangement = Arrangement.Left, int[] cornerTags = null);
    /// <summary>
    /// Устанавливает трансфинитный алгоритм на выбранную кривую
    /// </summary>
    /// <param name="tag">Тэг кривой</param>
    /// <param name="numNodes">Количество порождаемых узлов</param>
    /// <param name="meshType">Алгоритм сетки</param>
    /// <param name="coef">Коэффициент, задающий неравномерность трансфинитного сгущения
    /// 1 - равномерное; больше единицы - объёмы будут сгущаться к концам кривой; 
    /// меньше единицы - объёмы будут сгущаться к центру кривой; обратное значение (1/c) - 
    /// меняет сгущение на обратное</param>
    void SetTransfiniteCurve(int tag, int numNodes, MeshType meshType = MeshType.Progression, double coef = 1.0);
    /// <summary>
    /// Возвращает информацию о кривой, на которой ранее был задан трансфинитный алгоритм
    /// </summary>
    /// <param name="tag">Тэг кривой</param>
    string[] GetTransfiniteCurve(int tag);
    /// <summary>
    /// Возвращает информацию о поверхности, на которой ранее был задан трансфинитный алгоритм
    /// </summary>
    /// <param name="tag">Тэг поверхности</param>
    string[] GetTransfiniteSurface(int tag);
    /// <summary>
    /// Получить параметр размера для геометрического объекта
    /// </summary>
    /// <param name="tag">Тэг объекта</param>
    double GetSize(int tag);
    /// <summary>
    /// Установить размер сетки на геометрическом объекте
    /// </summary>
    /// <param name="tag">Тэг объекта</param>
    /// <param name="meshSize">Значение размера</param>
    void SetSize(int tag, double meshSize);
    /// <summary>
    /// Получить все узлы конечно-элементной сетки
    /// </summary>
    /// <param name="dim">Размерность объектов, принадлежащих искомым узлам</param>
    /// <param name="tag">Тэг объекта, которому принадлежат найденные узлы</param>
    /// <param name="includeBoundary">Включая ли граничные узлы</param>
    List<Node> GetNodes(int dim = -1, int tag = -1, bool includeBoundary = true);
    /// <summary>
    /// Создание копий гмшных точек в виде геометрических объектов
    /// </summary>
    List<GeometryPoint> CreateControlPoints();
    /// <summary>
    /// Создание копий гмшных линий в виде геометрических объетков
    /// </summary>
    List<Curve> CreateLines();
    /// <summary>
    /// Takes the node list the elements are built on, as GetMeshEntities also does.
    /// </summary>
    IEnumerable<ObjectsSet<T>> GetMeshSets<T>(List<Node> nodes) where T: class, IElement;
    /// <summary>
    /// Получить элементы, принадлежащие геометрическому объекту с заданным тэгом
    /// </summary>
    /// <param name="dim">Размерность объекта</param>
    /// <param name="tag">Тэг геометрического объекта</param>
    /// <returns>Список созданных конечных элементов</returns>
    List<IElement> GetMeshEntities(int dim, int tag, List<Node> nodes);
    /// <summary>
    /// Получить конечные элементы сетки
    /// </summary>
    (List<Node>, List<ILineObject<Node>>, List<Element2D>, List<Element3D>) GetMeshObjects();
    double CalcCurveLength(int curveTag);
    /// <summary>
    /// Вычисление объёма
    /// </summary>
    /// <param name="volTag">Передавать положительное значение, если необходимо посчитать объёма внутри геометрии, или отрицательное - если снаружи</param>
    double CalcVolume(int volTag);
    /// <summary>
    /// Element tags are native-sized integers, unlike the int tags used for geometry entities in
    /// this interface.
    /// </summary>
    void DeleteMeshElements(nint[] elementTags);
    /// <summary>
    /// Склеивает поверхности в тех местах, где геометрии по разрознь соприкасаются
    /// </summary>
    void CreateGeometry(double surfAngle = double.Pi / 2.0, double curveAngle = double.Pi);
    List<VolumeFigure> CreateVolumeFigures();
    List<SurfaceFigure> CreateSurfaceFigures();
    /// <summary>
    /// Returns the surface set together with the volume data in one call.
    /// </summary>
    Tuple<IObjectsSet<SurfaceFigure>, VolumeData> CreateSurfaceData();
    /// <summary>
    /// Склейка точек и кривых с одинаковыми тегами
    /// </summary>
    void MergeGeometry();
}
