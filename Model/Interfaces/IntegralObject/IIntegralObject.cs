/*
 * Describes objects that expose a sequence of integration points.
 */
using System.Collections.Generic;
namespace Model.Interfaces.IntegralObject;

public interface IIntegralObject
{
    IEnumerable<IIntegralPoint> GetIntegralPoints();
}
