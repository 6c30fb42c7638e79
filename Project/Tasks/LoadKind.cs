/*
 * The load kinds a condition can use: force or pressure.
 */
namespace Project.Tasks
{
    public enum LoadKind
    {
        Сила,
        Давление
    }
}
