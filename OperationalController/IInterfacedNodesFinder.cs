using Model.Interfaces.MeshObjects;

namespace OperationalController;

/// <summary>
/// Интерфейс для поиска узлов конечных элементов, принадлежащих нескольким конечным элементам 
/// одной размерности
/// </summary>
public interface IInterfacedNodesFinder
{
    /// <summary>
    /// Ищет узлы, принадлежащие нескольким элементам из заранее определённого набора узлов
    /// </summary>
    /// <param name="elements">Коллекция конечных элементов</param>
    /// <returns>Коллекция, в которой ключ - номер найденного узла, 
    /// значение - норы элементов, которым принадлежит данный узел</returns>
    Dictionary<int, List<int>> Find(List<int> nodes, IEnumerable<IElement> elements);
    
    /// <summary>
    /// Ищет все узлы, принадлежащие нескольким элементам
    /// </summary>
    /// <param name="elements">Коллекция конечных элементов</param>
    /// <returns>Коллекция, в которой ключ - номер найденного узла, 
    /// значение - норы элементов, которым принадлежит данный узел</returns>
    Dictionary<int, List<int>> Find(IEnumerable<IElement> elements);
}
