using Geometry;
using MaterialDB.FunctionData;
using MaterialDB.MaterialData;
using OperationalController.GmshController;
using Project.Interfaces.Tasks;
using System.Collections;
using System.Drawing;
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.Interfaces.ObjectsCollections;
using Model.MeshObjects;
using Model.GeometryObjects;

namespace OperationalController;

/// <summary>
/// Интерфейс, предоставляющий методы для работы с файлом проекта и его данными
/// </summary>
public interface IProjectController
{
    /// <summary>
    /// Exposes the Gmsh wrapper directly, for generator calls that this interface does not wrap.
    /// </summary>
    IGmshController GmshController { get; }

    /// <summary>
    /// These databases can also be supplied together through the CreateTask overload that takes
    /// both.
    /// </summary>
    FunctionDBData FunctionsDB { get; set; }
    MaterialDBData MaterialsDB { get;  set; }
    /// <summary>
    /// Kind and type have setters here and also the ChangeTaskKind and ChangeTaskType methods
    /// below.
    /// </summary>
    TaskKind ProjectKind { get; set; }
    TaskType ProjectType { get; set; }
    string Name { get; set; }

    void Save(string path);
    /// <summary>
    /// Открыть проект
    /// </summary>
    /// <param name="path">Путь до файла проекта</param>
    void Load(string path);
    /// <summary>
    /// Returns strings of the type CreateBoundaryEdges accepts, so the two calls can be chained.
    /// </summary>
    List<string> FindBoundaryEdges();
    /// <summary>
    /// Searches only the listed node numbers. elemDim picks the one element dimension compared, as
    /// IInterfacedNodesFinder requires.
    /// </summary>
    Dictionary<int, List<int>> FindInterfacedNodes(List<int> nodes, int elemDim);
    /// <summary>
    /// Same search, but over every node of the elements of dimension elemDim.
    /// </summary>
    Dictionary<int, List<int>> FindInterfacedNodes(int elemDim);

    /// <summary>
    /// найти сетку из 2д в определённой плоскости
    /// </summary>
    /// <param name="angleInGradus"></param>
    /// <param name="numbFirst"></param>
    /// <param name="numbSecond"></param>
    List<int> SelectNodeInDirection(
        float angleInGradus,
        int numbFirst,
        int numbSecond,
        Color color);
    /// <summary>
    /// найти сетку из 2д в плоскости
    /// </summary>
    List<int> SelectNodeInPlane(Plane plane,Color color);
    /// <summary>
    /// The angle is in degrees, as in SelectNodeInDirection, and the result is a list of numbers.
    /// </summary>
    List<int> SelectE2DInPlane(
        float angleInGradus,
        int startNumber,
        Color color);

    /// <summary>
    /// Найти свободные (несвязанные) узлы
    /// </summary>
    IEnumerable<int> FindFreeNodes();

    /// <summary>
    /// The section by the plane comes back as a single SurfaceFigure.
    /// </summary>
    SurfaceFigure GetSectionSurfaces(Plane plane);
    
    /// <summary>
    /// Найти совпадающие объекты в заданной коллекции на заданном расстоянии
    /// </summary>
    /// <param name="objType">Тип перебираемых объектов</param>
    /// <param name="distance">Расстояние, на котором проверяется совпадение</param>
    /// <returns>Список объектов, совпадающих с каждым объектом из заданной коллекции</returns>
    List<List<int>> FindCoincidentObjects(ObjType objType, float distance);
    
    /// <summary>
    /// Объединить узлы, номера которых передаются в аргументы
    /// </summary>
    void MergeNodes(List<List<int>> numbers);

    /// <summary>
    /// The result maps an int key for each node to its normal vector.
    /// </summary>
    Dictionary<int, Point3D> CalcNodeNormals();
    /// <summary>
    /// Normals for elements of dimension elemDim come back as curves rather than vectors.
    /// </summary>
    IEnumerable<Curve> CalcElemsNormals(int elemDim);
    /// <summary>
    /// Удаление геометрических объектов из проекта
    /// </summary>
    /// <param name="objType">Тип удаляемых объектов</param>
    /// <param name="objNumbs">Набор узлов удаляемых объектов</param>
    void DeleteModelObjects(ObjType objType, IEnumerable<int> objNumbs);
    /// <summary>
    /// This index overload returns a bool outcome, while the IGroup overload below returns nothing.
    /// </summary>
    bool DeleteCond(int index);
    /// <summary>
    /// Удаление геометрической группы из проеки
    /// </summary>
    /// <param name="grName"></param>
    void DeleteModelGroup(string grName);
    /// <summary>
    /// Deletes one named set within the given object type.
    /// </summary>
    void DeleteModelSet(ObjType objType, string name);
    /// <summary>
    /// Удаление всех объектов, относящихся к заданному типу
    /// </summary>
    /// <param name="objType">Тип объектов</param>
    void ClearModelCollection(ObjType objType);
    /// <summary>
    /// Создать представление для объекта заданного типа с заданными аттрибутами
    /// </summary>
    /// <param name="objType">Тип объекта</param>
    /// <returns>Представление объектов (точка, линия или поверхность) в значениях параметров
    /// </returns>
    [Obsolete("По возможности не использовать. Предпочтительнее использовать с атрибутом ISetInfo")]
    IObjsPresenter CreateModelObjectsPresentor(ObjType objType);
    /// <summary>
    /// Preferred over the obsolete ObjType overload above.
    /// </summary>
    IObjsPresenter CreateModelObjectsPresentor(ISetInfo setInfo);
    IEnumerable<ISetInfo> GetModelSetsInfo(ObjType objType);
    IEnumerable<ISetInfo> GetAllModelSetsInfo();
    /// <summary>
    /// Получение атрибутов объектов выбранной геометрической модели
    /// </summary>
    ISetInfo GetModelSetInfo(ObjType objType, string setName);
    /// <summary>
    /// Finds the set by an object number instead of by set name.
    /// </summary>
    ISetInfo GetModelSetInfo(ObjType objType, int objNumber);
    /// <summary>
    /// elemDim selects which mesh sets the old name is looked up in.
    /// </summary>
    void ChangeMeshSetName(int elemDim, string oldName, string newName);
    /// <summary>
    /// Установка стандартного цвета для объектов заданного типа
    /// </summary>
    /// <param name="objType">Тип объетов, для которых устанавливается цвет</param>
    void SetModelObjectsBackColor(ObjType objType);
    void ChangeInsideSurfacesState(bool state);
    void ChangeTaskType(TaskType taskType);
    void ChangeTaskKind(TaskKind taskKind);
    void ChangeMeshSetOrder(int elemDim, string name, int order);
    void GenerateMesh(int elemDim);
    /// <summary>
    /// Accepts the ICondData produced by Create(DataKind, string).
    /// </summary>
    void AddTaskData(ICondData cond);
    void Append(string path);
    void ConnectByBeams(string masterGroup, string slaveGroup, double radius, int maxBeams);
    /// <summary>
    /// Очистка данных о группах
    /// </summary>
    void ClearGroupData();
    /// <summary>
    /// Очистка данных, относящихся к расчётной информации
    /// </summary>
    void ClearTaskData();
    /// <summary>
    /// Очистка всех данных в проекте
    /// </summary>
    void ClearAllData();
    /// <summary>
    /// Удаление данных о граничных условиях
    /// </summary>
    void DeleteCond(IGroup group);
    /// <summary>
    /// Удалить все данные о граничных условиях, связанные
    /// с геометрическими моделями, которые есть в проекте
    /// </summary>
    void ClearNotExistedCondData();
    /// <summary>
    /// Удалить все данные, которые связаны с отстутствующими в проекте геометрическими моделями
    /// </summary>
    void ClearNotExistedModelData();
    /// <summary>
    /// Удалить все данные о граничных условиях, связанные с отсутствующими группами
    /// </summary>
    void ClearNotExistedGroupData();
    void ClearEmptySet();
    /// <summary>
    /// Checks for an object by number within one object type only.
    /// </summary>
    bool ContainsModelObject(ObjType objType, int objNumb);
    /// <summary>
    /// Проверяет есть ли граничные условия для выбранной группы
    /// </summary>
    bool ContainsConditions(string grName);
    /// <summary>
    /// Выдает 3д-форму выдавливанием из 2д-формы
    /// </summary>
    /// <param name="vector">Вектор направления выдавливания</param>
    /// <param name="layers">Разделение оболочки при выдавливании</param>
    void Extrude3DForm2D(Point3D vector, int layers, IEnumerable<IElement2D> elements);
    /// <summary>
    /// CreateElement addresses its set by the same setName and dim pair.
    /// </summary>
    void CreateElementsSet(string setName, int dim);
    /// <summary>
    /// nodeNumbers refer to nodes by the numbers given to CreateNode.
    /// </summary>
    void CreateElement(string setName, int dim, int[] nodeNumbers);
    /// <summary>
    /// The node number is set by the caller, not assigned by the controller.
    /// </summary>
    void CreateNode(int number, float x, float y, float z);
    void CreateGroup(string grName, IEnumerable<IModelObject> objs);
    void CreateGroup(IEnumerable<IModelObject> objs);
    /// <summary>
    /// The returned condition object is not stored yet; AddTaskData accepts it.
    /// </summary>
    ICondData Create(DataKind kind, string info);
    /// <summary>
    /// Создаёт новый проект с заданным именем
    /// </summary>
    /// <param name="projectFile">Имя проекта, включая путь к нему</param>
    void CreateProject(string projectFile);
    /// <summary>
    /// Создать проект для решения гидродинамической или термодинамической задач
    /// </summary>
    void CreateTask();
    /// <summary>
    /// Takes the same database types as the FunctionsDB and MaterialsDB properties.
    /// </summary>
    void CreateTask(MaterialDBData materials, FunctionDBData functions);
    /// <summary>
    /// Создание наборов узлов и сегментов, соответствующих 1d-сетке на контуре границы 2d-обасти
    /// </summary>
    bool Create1DFrom2D();
    /// <summary>
    /// Создание наборов треугольников и четырёхугольников на поверхности граничных элементов 3d-сетки
    /// </summary>
    bool Create2DForm3D();
    /// <summary>
    /// Создаёт ребра, принадлежащие только одному элементу
    /// </summary>
    /// <param name="linesNodes"></param>
    IEnumerable<ILineObject<Node>> CreateBoundaryEdges(List<string> linesNodes);
    void CreateQuadMeshOnPoligon(List<Point2D> points, int numberOfElem);
    void ExportMesh(string path);
    IEnumerable<IModelObject> GetAdjacentGeometryObjects(IModelObject obj, int direction);
    /// <summary>
    /// Получение объекта геометрической модели
    /// </summary>
    IModelObject GetModelObject(ObjType objType, int setNumber);
    /// <summary>
    /// Получить все объекты геометрической модели данного типа
    /// </summary>
    IEnumerable<IModelObject> GetModelObjects(ObjType objType);
    /// <summary>
    /// Получить все объекты геометрической модели, содержащиеся в проекте
    /// </summary>
    IEnumerable<IModelObject> GetAllModelObjects();
    /// <summary>
    /// Извлечение всех групп.
    /// </summary>
    /// <returns>Все объекты из коллекции групп</returns>
    IEnumerable<IGroup> GetAllModelGroups();
    /// <summary>
    /// Получить все данные о граничных условиях
    /// </summary>
    IEnumerable<ICondData> GetAllCondData();
    /// <summary>
    /// Извлечение всех узлов конечно-элементной сетки.
    /// </summary>
    /// <returns>Все узлы конечно-элементной сетки</returns>
    IEnumerable<Node> GetAllModelNodes();
    /// <summary>
    /// Извлечение всех конечных элементов
    /// </summary>
    /// <returns>Все конечные элементы текущего объекта задачи</returns>
    IEnumerable<IElement> GetAllModelElements();
    /// <summary>
    /// Извлекает группу по ее индексу
    /// </summary>
    /// <param name="grIndex"></param>
    IGroup GetModelGroup(int grIndex);
    /// <summary>
    /// Извлекает группу по ее имени
    /// </summary>
    /// <param name="grName"></param>
    IGroup GetModelGroup(string grName);
    ICondData GetCondData(int condIndex);
    /// <summary>
    /// Извлечение конечных элементов заданной размерности.
    /// </summary>
    /// <param name="dim">Размерность элементов</param>
    IEnumerable<IElement> GetModelElements(int dim, string setName);
    /// <summary>
    /// Получение поверхностных конечных элементов запрошенной размерности
    /// </summary>
    /// <param name="dim"></param>
    IEnumerable<ISurfaceElement> GetModelSurfaceElements(int dim);
    SurfaceFigure GetModelSurface(int objNumb);
    IEnumerable<VolumeFigure> GetModelVolumes();
    Curve GetModelCurve(int objNumb);
    GeometryPoint GetModelPoint(int objNumb);
    /// <summary>
    /// Прячет сетку
    /// </summary>
    void HideMesh(int elemDim);
    void ImportCAD(string projectFile);
    void LoadSMF(string path);
    void MergeElements(ObjType objType, string setMaster, string setSlave);
    /// <summary>
    /// Перенумерация конечных элементов в проекте
    /// </summary>
    void RenumberElements();

    /// <summary>
    /// Сохранение сетки в формате .smf
    /// </summary>
    /// <param name="path">Путь к сохраняемому файлу</param>
    void SaveSMF(string path);
    void MoveMesh(ObjType objType, Point3D vector);
    void RotateMesh(ObjType objType, Point3D axis, float angle);
}
