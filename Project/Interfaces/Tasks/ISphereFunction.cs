/*
 * Exposes the width of a spherical frame function.
 */
namespace Project.Interfaces.Tasks
{
    public interface ISphereFunction : IFrameFunction
    {
        float Width { get; }
    }
}
