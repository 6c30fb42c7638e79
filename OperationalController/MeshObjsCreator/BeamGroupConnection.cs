/*
 * Checks two node collections and a positive search radius, stores the radius and a per-node beam
 * limit in protected fields, then calls the subclass's Connect with the smaller collection first.
 * With no beam count given, the limit is the larger-to-smaller count ratio rounded up. For
 * example, 3 master and 10 slave nodes give a factor of 0.3, a limit of ceil(3.33) = 4, and
 * Connect(master, slave).
 */
using Model.MeshObjects;

namespace OperationalController.MeshObjsCreator
{
    public abstract class BeamGroupConnection
    {
        protected double searchRadius;
        protected int maxIncidentBeams;

        protected abstract IEnumerable<Beam> Connect(IEnumerable<Node> smaller, IEnumerable<Node> larger);

        public IEnumerable<Beam> Create(IEnumerable<Node> master, IEnumerable<Node> slave, double radius, int beamsCount = 0)
        {
            if (master.Count() == 0 || slave.Count() == 0)
                throw new CollectionEmptyArgumentException("Одна из коллекций пустая");
            if (radius <= 0)
                throw new NegativeRadiusArgumentException("Радиус поиска должен быть больше нуля");
            searchRadius = radius;

            // The 1.0 forces floating division, so 3 / 10 gives 0.3 instead of 0. Equal counts
            // give 1, which keeps master first.
            double beamsFactor = 1.0 * master.Count() / slave.Count();
            if (beamsCount == 0)
            {
                if (beamsFactor <= 1)
                {
                    maxIncidentBeams = (int)Math.Ceiling(1 / beamsFactor);
                    return Connect(master, slave);
                }
                else
                {
                    maxIncidentBeams = (int)Math.Ceiling(beamsFactor);
                    return Connect(slave, master);
                }
            }
            else
            {
                // An explicit count replaces the ratio, but the order of the two collections is
                // still chosen by their sizes.
                maxIncidentBeams = beamsCount;
                if (beamsFactor <= 1) return Connect(master, slave);
                else return Connect(slave, master);
            }
        }

        protected double GetSquaredDistance(Node one, Node two)
        {
            return (two.Position.Sub(one.Position).GetSquareSumCoords());
        }
    }
}
