/*
 * Generic arithmetic contract: add or subtract another value, or scale by a float.
 */
namespace Geometry.Interfaces
{
    public interface IPositionFunctions<T>
    {
        T Sum(T AddedValue);
        T Sub(T SubstractValue);

        T Div(float divide);
        T Mult(float multiplier);
    }
}
