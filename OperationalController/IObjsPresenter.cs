using Model.Interfaces;
using Model.Interfaces.ObjectsCollections;

namespace OperationalController;

/// <summary>
/// Enumerates model objects and builds the index, pointer, vertex and edge-flag arrays used for
/// display.
/// </summary>
public interface IObjsPresenter : IEnumerable<IModelObject>
{
    string Name { get; set; }
    ViewMode ViewMode { get; set; }
    PresenterType PresenterType { get; }

    /// <summary>
    /// Создание необходимых индексов
    /// </summary>
    /// <returns>index0, index1</returns>
    Tuple<int, int, int, int> CreateIndexes();

    /// <summary>
    /// Создание массива указателей
    /// </summary>
    /// <param name="indexLength">Длина массива индексов</param>
    int[] CreatePointers(int indexLength);

    /// <summary>
    /// Создание массива вершин буфера
    /// </summary>
    /// <param name="vertexLength">Длина массива вершин</param>
    /// <param name="vertexType">Тип вершин</param>
    float[] CreateVertexes(int vertexLength, string vertexType);

    bool[] CreateEdgeFlags(int edgesLength);

    /// <summary>
    /// This instance Count() hides LINQ's Enumerable.Count on this type, so each implementation
    /// decides what is counted.
    /// </summary>
    int Count();
}
