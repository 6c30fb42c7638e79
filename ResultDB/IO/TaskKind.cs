/*
 * Two result database kinds, matched against file name prefixes.
 */
namespace ResultDB.IO
{
    internal enum TaskKind
    {
        термическая = 0,
        механическая = 1
    }
}
