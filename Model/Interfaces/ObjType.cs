/*
 * Tags the kinds of model objects. Model classes report their kind through the ObjType property.
 */
namespace Model.Interfaces;

public enum ObjType
{
    Точка,
    Кривая,
    Поверхность,
    Узел,
    Элемент1D,
    Элемент2D,
    Элемент3D,
    Температура
}
