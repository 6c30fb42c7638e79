namespace OperationalController.MeshObjsUtility;

using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

/// <summary>
/// Класс-обработчик внутренних поверхностей
/// </summary>
public class ChangeInsideSurface
{
    /// <summary>
    /// Скрывает внутренние поверхности, присланных объектов
    /// </summary>
    /// <typeparam name="T">Тип поверхности</typeparam>
    /// <typeparam name="U">Тип точки поверхности</typeparam>
    /// <param name="surfaceObjects">Список объектов, обладающих поверхностями</param>
    public void HideInsideSurfaces<T, U>(IEnumerable<ISurfaceObject<T, U>> surfaceObjects)
           where T : ISurface<U>
           where U : IPoint
    {
        // The key is the face's node numbers sorted and joined by spaces, so the same face listed
        // in any node order gives one key.
        Dictionary<string, List<ISurface<U>>> surfacesByNodes = [];
        foreach (var item in surfaceObjects)
        {
            // Hidden objects and objects with at most one side are neither checked nor changed.
            if (!item.ViewState || item.NumberOfSides <= 1)
            {
                continue;
            }

            foreach (var surf in item.GetSurfaces())
            {
                var numbers = surf.GetVertexes().Select(node => node.Number).ToArray();
                Array.Sort(numbers);

                string key = string.Join(" ", numbers);

                // The first face with a key is shown; any later face with that key is shared by
                // touching elements, so both it and the first are hidden.
                if (!surfacesByNodes.ContainsKey(key))
                {
                    // на этом построении не найдено дубликата с участием этого узла
                    surf.ViewState = true;
                    surfacesByNodes.Add(key, [surf]);
                }
                else
                {
                    // дубликат найден
                    surf.ViewState = false;
                    surfacesByNodes[key][0].ViewState = false;
                    surfacesByNodes[key].Add(surf);
                }
            }
        }
    }

    /// <summary>
    /// Делает видимыми все поверхности объектов
    /// </summary>
    /// <typeparam name="T">Тип поверхности</typeparam>
    /// <typeparam name="U">Тип точки поверхности</typeparam>
    /// <param name="surfaceObjects">Список объектов, обладающих поверхностями</param>
    public void ShowInsideSurfaces<T, U>(IEnumerable<ISurfaceObject<T, U>> surfaceObjects)
           where T : ISurface<U>
           where U : IPoint
    {
        foreach (var item in surfaceObjects)
        {
            // Hidden objects keep their face states unchanged.
            if (!item.ViewState) continue;

            foreach (var surf in item.GetSurfaces())
            {
                surf.ViewState = true;
            }
        }
    }
}
