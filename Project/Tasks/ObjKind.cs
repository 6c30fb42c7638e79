/*
 * Object kinds: rods, plates or volumes.
 */
namespace Project.Tasks
{
    public enum ObjKind
    {
        Стержни,
        Пластины,
        Объемы
    }
}
