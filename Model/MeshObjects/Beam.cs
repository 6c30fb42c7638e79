/*
 * Models a two-node line element integrated over a local coordinate ksi on [-1, 1]. The
 * constructor checks the node count and assigns Level, and the Level setter rebuilds the
 * integration points. Each point stores its weight and a Jacobian from CalcJacobi, which
 * multiplies the constant shape-function derivatives by the node x coordinates.
 */
using Geometry;
using MathNet.Numerics.LinearAlgebra;
using Model.Interfaces;
using Model.Interfaces.IntegralObject;
using Model.Interfaces.MeshObjects;
using System.Drawing;

namespace Model.MeshObjects {

    public class Beam:Element, ILineObject<Node> {


        /// <summary>
        /// Exactly two nodes are accepted: one or three nodes throw. Level is assigned last because
        /// creating integration points calls CalcJacobi, which reads the nodes.
        /// </summary>
        public Beam(int number, params Node[] nodes):base(number, nodes) {
            Dim = 1;
            if (nodes.Length < 2) {
                throw new Exception($"Коллличество узлов в элементе {number} должно быть не меньше 2");
            }
            if (nodes.Length > 2) {
                throw new Exception($"Коллличество узлов в элементе {number} должно быть не больше 2");
            }
            this.Color = Color.FromArgb(255, 192, 203);
            Level = 1;

            IncidentMatrix = new int[2][];
            IncidentMatrix[0] = new int[] { 1};
            IncidentMatrix[1] = new int[1];
        }
        /// <summary>
        /// Reassigning Level here rebuilds the points that the chained constructor made for level
        /// 1.
        /// </summary>
        public Beam(int number, Node[] nodes, int level) : this(number, nodes) {
            Level = level;
        }
        public override ObjType ObjType { get; } = ObjType.Элемент1D;

        public override ElementKind ElementKind { get; }

        public override int Level {
            get { return intPoints.Count; }
            // Setting 1 gives one point at ksi 0 with weight 2. Any other value gives the
            // two-point Gauss rule at ±√3/3 with weight 1, so the getter returns 1 or 2, not the
            // value that was set.
            set {
                this.intPoints.Clear();
                if (value == 1) {
                    CreateIntegrationPoint(2, 0);
                    return;
                }
                CreateIntegrationPoint(1, -Math.Sqrt(3) / 3);
                CreateIntegrationPoint(1, Math.Sqrt(3) / 3);

            }
        }

        public void CreateIntegrationPoint(double w, double ksi) {
            IntegralPoint p = new IntegralPoint();
            p.AddCoordinate("ksi", ksi);
            p.Weigt = w;
            p.Jacobi = CalcJacobi(p);
            intPoints.Add(p);
        }   

        

        public override Point3D CalcCentr() {
            Point3D point = new Point3D();
            foreach (Node node in nodes) {
                point = point.Sum(node.Position) ;
            }
            return point.Div(NumberOfPoints);
        }

        public float CalcLength() {
            return nodes[1].Position.Sub(nodes[0].Position).GetVectorLength();
        }

        /// <summary>
        /// Multiplies the 1×2 derivative row by the x coordinates only, giving (x1 - x0) / 2 as a
        /// 1×1 matrix. For example, nodes at x = 0 and x = 4 give 2, and the result is the same at
        /// every ksi.
        /// </summary>
        public override Matrix<double> CalcJacobi(IIntegralPoint intPoint) {
            var dots = this.GetDerivativesFormFunctions(intPoint);
            var matrix = Matrix<double>.Build.DenseOfArray(dots);
            var matr = Matrix<double>.Build.Dense(2, 1);
            for (int i = 0; i < nodes.Count; i++) {
                matr[i,0] = nodes[i].Position._x;
            }
            return matrix.Multiply(matr);
        }

        public override double[,] GetDerivativesFormFunctions(IIntegralPoint intPoint) {
            return new double[,] { { -0.5, 0.5 } };
        }

        /// <summary>
        /// At ksi = -1 this is (1, 0) and at ksi = 1 it is (0, 1), so each function is 1 at its own
        /// node and 0 at the other.
        /// </summary>
        public override double[] GetFormFunctions(IIntegralPoint intPoint) {
            return new double[] { (1 - intPoint["ksi"]) / 2, (1 + intPoint["ksi"]) / 2 };
        }

        public override IEnumerable<IntegralPoint> CreateIntegrationPoints(int level) {
            Level = level;
            return intPoints.OfType<IntegralPoint>();
        }
    }
}
