/*
 * Describes surface elements that compute a volume and create integration points from a weight and
 * three local coordinates.
 */
using Model.Interfaces.IntegralObject;
using Model.MeshObjects;
namespace Model.Interfaces.MeshObjects;

public interface IElement3D : ISurfaceElement, IVolume
{
    IntegralPoint CreateIntegrationPoint(double w, double ksi, double eta, double dze);
}
