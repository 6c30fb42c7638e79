/*
 * Offers three selections over given objects data, each taking a color and returning integer
 * numbers: by angle and start number, by plane, or by angle and two numbers.
 */
using Geometry;
using Model.Interfaces;
using Model.MeshObjects;
using System.Collections.Generic;
using System.Drawing;

namespace OperationalController
{
   public interface ISelectionHelper
    {
        public List<int> SelectE2DInPlane(IObjectsData objectsData, float angleInGradus, int startNumber, Color color);
        public List<int> SelectNodeInPlane(IObjectsData objectsData, Plane plane, Color color);
        public List<int> SelectNodeInDirection(IObjectsData objectsData, float angleInGradus, int numbFirst, int numbSecond, Color color);
    }
}
