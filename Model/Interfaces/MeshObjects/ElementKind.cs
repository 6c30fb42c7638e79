/*
 * Lists the shape kinds that a mesh element reports through IElement.ElementKind.
 */
namespace Model.Interfaces.MeshObjects;

public enum ElementKind
{
    Стержень,
    Треугольник,
    Квадрат,
    Тетра,
    Гекса,
    Пента
}
