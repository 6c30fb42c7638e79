/*
 * Describes objects that compute a volume value as a double.
 */
namespace Model.Interfaces;

public interface IVolume
{
    double CalcVolume();
}
