/*
 * Exposes the bottom and upper diameters and the length of a cylindrical frame function.
 */
namespace Project.Interfaces.Tasks
{
    public interface ICillindricalFunction : IFrameFunction
    {
        float BottomDiam { get; }
        float UpperDiam { get; }
        float Length { get; }
    }
}
