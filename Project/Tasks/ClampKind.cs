/*
 * Lists the clamp kinds: rigid, elastic, symmetry and contact.
 */
namespace Project.Tasks
{
    public enum ClampKind
    {
        Жесткое,
        Упругое,
        Симметрия,
        Контакт
    }
}
