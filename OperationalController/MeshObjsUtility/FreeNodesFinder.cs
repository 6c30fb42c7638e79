/*
 * Returns the numbers of nodes that no visible element uses. It takes every node number in the set
 * and removes those keyed in InterfacedNodesFinder's node-to-element map. An empty node set
 * throws, and the result is deferred, so it is evaluated against the data at enumeration time.
 */
using Model.Interfaces;
using Model.Interfaces.MeshObjects;
using Model.MeshObjects;

namespace OperationalController.MeshObjsUtility
{
    public class FreeNodesFinder : IFreeNodesFinder
    {
        public IEnumerable<int> Find(IObjectsData objsData)
        {
            if (objsData.NodesSet.Count ==0)
            {
                throw new Exception("Модель не содержит узлов!");
            }
            IEnumerable<IElement> elems = objsData.GetAllElements();
            IInterfacedNodesFinder nodesFinder = new InterfacedNodesFinder();
            var nodeElements = nodesFinder.Find(elems);
            IEnumerable<int> objsNode =  objsData.NodesSet.Values.Select(x => x.Number);
            IEnumerable<int> elemNode = nodeElements.Keys.Distinct();
            return objsNode.Except(elemNode);
        }
    }
}
