/*
 * Public-field record of one element type's name, dimension, order, node counts and coordinates.
 */
namespace GmshApi
{
    public class ElementProperties
    {
        public string elementName;
        public int dim;
        public int order;
        public int numNodes;
        public double[] coords;
        public int coords_n;
        public int numPrimaryNodes;
    }
}
