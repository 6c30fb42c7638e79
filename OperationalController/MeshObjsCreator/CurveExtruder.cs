/*
 * Sweeps a flat section along a chain of Gmsh curves to build layers of 3D elements. The
 * constructors fix the curve order and the sign of each curve, where a negative tag means the
 * curve is walked against its parametrization. They also set one relative step per curve. Extrude
 * samples frames along each curve and turns them into transforms relative to the curve's first
 * frame. It maps the section into a new layer at each sample and joins each pair of neighbouring
 * layers. At a joint shared with the next curve, the last layer is turned toward the next curve's
 * tangent when the turn is at most maxAngle. Every new node goes into the inherited Nodes map
 * under the increasing nodeTag.
 */
using Model.MeshObjects;
using OperationalController.GmshController;
using System.Numerics;

namespace OperationalController.MeshObjsCreator
{
    public class CurveExtruder : MeshExtruder
    {
        /// <summary>
        /// Gives access to the Gmsh model for boundaries, adjacencies, parameter bounds and point
        /// evaluation.
        /// </summary>
        IGmshController controller;
        /// <summary>
        /// Signed curve tags in chain order. A negative tag makes GetCurveComponents walk that
        /// curve from its upper parameter bound down to its lower one.
        /// </summary>
        int[] curveTags;
        /// <summary>
        /// One fraction of the parameter range per curve, in the same order as curveTags. GenSteps
        /// turns it into sample offsets.
        /// </summary>
        double[] steps;
        /// <summary>
        /// This is the largest joint turn, in radians, that is applied to the last layer of a
        /// curve. The single-curve constructor leaves it at 0, so only a zero turn passes there.
        /// </summary>
        float maxAngle;

        /// <summary>
        /// Wraps one curve and uses its step unchanged as a fraction of the parameter range.
        /// DetectDirection negates the tag when pointTag is not the curve's first adjacent point.
        /// </summary>
        public CurveExtruder(IGmshController controller, int curveTag, double step, int pointTag)
        {
            this.controller = controller;
            curveTags = new int[] { curveTag };
            steps = new double[] { step };
            DetectDirection(pointTag);
        }

        /// <summary>
        /// Steps arrive in the caller's curve order and must match the curves one to one.
        /// </summary>
        public CurveExtruder(IGmshController controller, int[] curveTags, double[] steps, int pointTag, float maxAngle = MathF.PI / 2)
        {
            this.controller = controller;
            this.maxAngle = maxAngle;
            if (steps.Length != curveTags.Length)
                throw new ArgumentException("Число кривых и число заданных шагов должно быть одинаковым");
            // Curves are reordered and signed into a chain starting at pointTag, and each step
            // follows its curve into the chain order.
            this.curveTags = DetectCurveLoop(curveTags, pointTag);
            // Example: curves {5, 7} with a chain of {-7, 5} give steps {steps[1], steps[0]},
            // because the sign is dropped before the lookup.
            this.steps = this.curveTags.Select(c => steps[Array.IndexOf(curveTags, Math.Abs(c))]).ToArray();
        }

        /// <summary>
        /// One absolute step is shared by all curves, and ConvertSteps turns it into a per-curve
        /// fraction of each curve's length.
        /// </summary>
        public CurveExtruder(IGmshController controller, int[] curveTags, double step, int pointTag, float maxAngle = MathF.PI / 2)
        {
            this.controller = controller;
            this.maxAngle = maxAngle;
            this.curveTags = DetectCurveLoop(curveTags, pointTag);
            steps = ConvertSteps(step);
        }

        private CurveExtruder()
        {
        }

        /// <summary>
        /// Returns one list of 3D elements for each pair of neighbouring layers, curve after curve.
        /// A curve with n samples adds n - 1 lists.
        /// </summary>
        public List<List<Element3D>> Extrude(IEnumerable<Element2D> firstLayer)
        {
            List<List<Element3D>> result = new List<List<Element3D>>();

            firstLayer = SortFirstLayer(firstLayer);
            List<Element2D> previousLayer = null;
            // This keeps the last joint correction computed. It is read after the inner loop and
            // can carry over from an earlier curve when the current one has no common point.
            Matrix4x4 correctLocalSystem = Matrix4x4.Identity;
            for (int i = 0; i < curveTags.Length; i++)
            {
                // Sampled frames along curve i. Item 0 lies at the curve start, because GenSteps
                // always begins with a 0 offset.
                var componentsSet = GetCurveComponents(steps[i], i);
                // Each transform maps a point in the first frame's position onto the frame at
                // sample j. All layers of a curve are therefore built from the same start section
                // firstLayer, never from the previous layer.
                var localSystemSet = CreateLocalSystemSet(componentsSet, componentsSet[0]);
                // The first local system maps the section onto the start of the current curve; a
                // later curve starts from the layer already made at its joint.
                previousLayer = i > 0 ? firstLayer.ToList() : CreateNextLayer(firstLayer, localSystemSet[0]);

                // This records whether the joint turn was applied to this curve's last layer.
                bool isRotationCorrectly = false;
                for (int j = 1; j < localSystemSet.Count; j++)
                {
                    Matrix4x4 correctMatrix = Matrix4x4.Identity;
                    // This applies only to the last sample, and only when the curve's end point is
                    // the next curve's start point. For the last curve, the next curve wraps to
                    // index 0.
                    if (j == localSystemSet.Count - 1 && IsExistsCommonPoint(i))
                    {
                        var nextTangent = GetNextTangent(i);
                        var lastData = GetRotationDataBetweenComponents(componentsSet[j].edge, nextTangent);
                        // The rotation turns the last sampled chord onto the next curve's start
                        // chord, about an axis through the last sample point.
                        correctLocalSystem = GetCorrectionMatrix(lastData.axis, lastData.angle, componentsSet[j].origin);
                        // For a turn larger than maxAngle, the last layer is left unrotated, but
                        // the correction stays stored for the step after the loop.
                        if (lastData.angle <= maxAngle)
                        {
                            isRotationCorrectly = true;
                            correctMatrix = correctLocalSystem;
                        }
                    }
                    // The matrices are row-vector transforms, so localSystemSet[j] is applied
                    // first and the joint rotation after it.
                    var curLayer = CreateNextLayer(firstLayer, localSystemSet[j] * correctMatrix);
                    var tetrahedrons = CreateLayerTetrahedrons(previousLayer, curLayer);
                    result.Add(tetrahedrons);

                    previousLayer = curLayer;
                }
                // An applied rotation leaves the last layer already aligned with the next curve,
                // so that layer becomes the next start. Otherwise a separate rotated layer with
                // new nodes is built from the curve's start section, and no elements join it to
                // the last emitted layer.
                if (isRotationCorrectly || i == curveTags.Length - 1) firstLayer = previousLayer;
                else firstLayer = CreateNextLayer(firstLayer, localSystemSet[^1] * correctLocalSystem);
            }
            return result;
        }
        
        /// <summary>
        /// Follows the same walk and joint handling as Extrude. The only difference is that
        /// neighbouring layers are joined by CreateTransfiniteLayer.
        /// </summary>
        public List<List<Element3D>> ExtrudeTransfinite(IEnumerable<Element2D> firstLayer)
        {
            List<List<Element3D>> result = new List<List<Element3D>>();

            firstLayer = SortFirstLayer(firstLayer);
            List<Element2D> previousLayer = null;
            Matrix4x4 correctLocalSystem = Matrix4x4.Identity;
            for (int i = 0; i < curveTags.Length; i++)
            {
                var componentsSet = GetCurveComponents(steps[i], i);
                var localSystemSet = CreateLocalSystemSet(componentsSet, componentsSet[0]);
                previousLayer = i > 0 ? firstLayer.ToList() : CreateNextLayer(firstLayer, localSystemSet[0]);

                bool isRotationCorrectly = false;
                for (int j = 1; j < localSystemSet.Count; j++)
                {
                    Matrix4x4 correctMatrix = Matrix4x4.Identity;
                    if (j == localSystemSet.Count - 1 && IsExistsCommonPoint(i))
                    {
                        var nextTangent = GetNextTangent(i);
                        var lastData = GetRotationDataBetweenComponents(componentsSet[j].edge, nextTangent);
                        correctLocalSystem = GetCorrectionMatrix(lastData.axis, lastData.angle, componentsSet[j].origin);
                        if (lastData.angle <= maxAngle)
                        {
                            isRotationCorrectly = true;
                            correctMatrix = correctLocalSystem;
                        }
                    }
                    var curLayer = CreateNextLayer(firstLayer, localSystemSet[j] * correctMatrix);
                    var tetrahedrons = CreateTransfiniteLayer(previousLayer, curLayer);
                    result.Add(tetrahedrons);

                    previousLayer = curLayer;
                }
                if (isRotationCorrectly || i == curveTags.Length - 1) firstLayer = previousLayer;
                else firstLayer = CreateNextLayer(firstLayer, localSystemSet[^1] * correctLocalSystem);
            }
            return result;
        }

        /// <summary>
        /// Gmsh returns boundaries as flat (dim, tag) pairs, so index 3 is the tag of the curve's
        /// second boundary point and index 1 is the tag of the next curve's first one. The last
        /// curve is compared with curve 0.
        /// </summary>
        private bool IsExistsCommonPoint(int index)
        {
            int next = index == curveTags.Length - 1 ? 0 : index + 1;
            var border = controller.Gmsh.Model.GetBoundary(new int[] { 1, curveTags[index] }, false, true, false);
            var nextBorder = controller.Gmsh.Model.GetBoundary(new int[] { 1, curveTags[next] }, false, true, false);
            return border[3] == nextBorder[1];
        }

        /// <summary>
        /// This approximates the next curve's starting direction with a chord from its start
        /// parameter 0.2 parameter units inward. For a negative tag, the chord starts at the upper
        /// bound and runs downward.
        /// </summary>
        private Vector3 GetNextTangent(int index)
        {
            int next = index == curveTags.Length - 1 ? 0 : index + 1;
            var nextTag = curveTags[next];
            var tag = Math.Abs(nextTag);
            var bounds = controller.Gmsh.Model.GetParametrizationBounds(1, tag);
            var l0 = bounds.Item1[0];
            var l2 = bounds.Item1[0] + 0.2;
            // For a reversed curve, the start is the upper bound, so the bounds are swapped in
            // place and the probe goes backward.
            if (nextTag < 0)
            {
                Swap(ref bounds.Item1[0], ref bounds.Item2[0]);
                l0 = bounds.Item1[0];
                l2 = bounds.Item1[0] - 0.2;
            }
            var componentPoints = controller.Gmsh.Model.GetValue(1, tag, new double[] { l0, l2 });
            var origin = new Vector3((float)componentPoints[0], (float)componentPoints[1], (float)componentPoints[2]);
            var edge = new Vector3((float)componentPoints[3], (float)componentPoints[4], (float)componentPoints[5]);
            return edge - origin;
        }

        /// <summary>
        /// Both tangents are normalized first, so the dot product is the cosine of the turn.
        /// </summary>
        private (Vector3 axis, float angle, float zCoord) GetRotationDataBetweenComponents(Vector3 lastTangent, Vector3 curTangent)
        {
            lastTangent = Vector3.Normalize(lastTangent);
            curTangent = Vector3.Normalize(curTangent);
            // Rounding can push the dot product slightly past ±1, and Acos would then return NaN,
            // so the value is clamped.
            float angle = MathF.Acos(Math.Max(Math.Min(Vector3.Dot(lastTangent, curTangent), 1), -1));
            // For parallel tangents the cross product is zero, and any axis serves the zero turn.
            var cross = Vector3.Cross(lastTangent, curTangent);
            Vector3 axis = cross.Length() > 1e-6f ? Vector3.Normalize(cross) : Vector3.UnitZ;
            var zCoord = Vector3.Dot(axis, Vector3.UnitZ);
            return (axis, angle, zCoord);
        }

        /// <summary>
        /// Gives a rotation by angle about axis through curOrigin.
        /// </summary>
        private Matrix4x4 GetCorrectionMatrix(Vector3 axis, float angle, Vector3 curOrigin)
        {
            var preTrans = Matrix4x4.CreateTranslation(-curOrigin);
            var postTrans = Matrix4x4.CreateTranslation(curOrigin);
            var rotation = Matrix4x4.CreateFromAxisAngle(axis, angle);
            // Row-vector order: first curOrigin is moved to zero, then the rotation is applied,
            // then the point is moved back.
            return preTrans * rotation * postTrans;
        }

        /// <summary>
        /// Walks from pointTag through connected curves, starting at curves[0], and negates a curve
        /// when the walk enters it at its second boundary point. Example: curve 3 has points (10,
        /// 11) and curve 4 has points (12, 11), with a start point of 10. This gives {3, -4}. The
        /// walk goes 10 → 11 on curve 3, then enters curve 4 at 11.
        /// </summary>
        private int[] DetectCurveLoop(int[] curves, int pointTag)
        {
            var currentCurve = curves[0];
            var unvisited = new HashSet<int>(curves);

            var result = new List<int>();
            while (unvisited.Count != 0)
            {
                // The odd indices of the flat (dim, tag) list are the two point tags of the curve,
                // in parametrization order.
                var borders = controller.Gmsh.Model.GetBoundary(new int[] { 1, currentCurve }, false, false, false).Where((v, i) => (i & 1) == 1).ToArray();
                // The current point must be an end of each curve in turn, so a curves[0] that does
                // not touch pointTag fails immediately.
                if (pointTag != borders[0] && pointTag != borders[1])
                    throw new Exception($"Точка {pointTag} не принадлежит кривой {currentCurve}");
                unvisited.Remove(currentCurve);
                var change = 1;
                // Entering at the second point means the curve runs backward, and the walk leaves
                // from its first point.
                if (pointTag == borders[1])
                {
                    currentCurve = -currentCurve;
                    change = 0;
                }
                result.Add(currentCurve);
                pointTag = borders[change];
                // Item1 of the point's adjacencies holds the curves touching it, and only curves
                // not yet walked are kept.
                var adjacency = controller.Gmsh.Model.GetAdjacencies(0, pointTag).Item1.Where(v => unvisited.Contains(v));
                if (adjacency != null)
                {
                    var nextCurves = adjacency.ToList();
                    if (nextCurves.Count > 0)
                    {
                        // More than one unwalked curve at a point means the chain branches.
                        if (nextCurves.Count > 1)
                            throw new Exception($"У точки {pointTag} найдено более 2 общих кривых, контур не валидный");
                        currentCurve = nextCurves[0];
                    }
                    // No unvisited curve at this point ends the walk, and the rest are reported below.
                    else break;
                }
            }
            // A walk that stopped before reaching every curve means the curves do not form one
            // chain.
            if (unvisited.Count > 0) throw new Exception("Найдена обособленная группа кривых, контур не валидный");
            return result.ToArray();
        }

        /// <summary>
        /// Copies a layer through curBasis with new nodes and keeps each element's number. Vertices
        /// that several elements share are transformed once and stay shared.
        /// </summary>
        private List<Element2D> CreateNextLayer(IEnumerable<Element2D> curLayer, Matrix4x4 curBasis)
        {
            List<Element2D> nextLayer = new List<Element2D>();
            // Maps old node numbers to the nodes already created for this layer.
            Dictionary<int, Node> localData = new Dictionary<int, Node>();
            foreach (var element in curLayer)
            {
                List<Node> nextNodes = new List<Node>();
                foreach (var node in element.GetVertexes())
                {
                    if (!localData.ContainsKey(node.Number))
                    {
                        // A w of 1 makes the translation part of curBasis apply.
                        Vector4 transCoords = new Vector4(node._x, node._y, node._z, 1);
                        transCoords = Vector4.Transform(transCoords, curBasis);
                        var nextNode = new Node(nodeTag, new Geometry.Point3D(transCoords.X, transCoords.Y, transCoords.Z));
                        Nodes.Add(nodeTag++, nextNode);
                        nextNodes.Add(nextNode);
                        localData.Add(node.Number, nextNode);
                    }
                    else nextNodes.Add(localData[node.Number]);
                }
                var vertexes = nextNodes.ToArray();
                Element2D newElem;
                // Three vertices give a Triangle_c, and any other count gives a Quad.
                if (vertexes.Length != 3) newElem = new Quad(element.Number, vertexes);
                else newElem = new Triangle_c(element.Number, vertexes);
                nextLayer.Add(newElem);
            }
            return nextLayer;
        }

        /// <summary>
        /// Item2 of the curve's adjacencies lists its boundary points. If pointTag is not the first
        /// one, the single curve is walked backward, so its tag is negated.
        /// </summary>
        private void DetectDirection(int pointTag)
        {
            var adjacency = controller.Gmsh.Model.GetAdjacencies(1, curveTags[0]).Item2.Select((v, i) => new{V = v, I = i}).
                FirstOrDefault(v => v.V == pointTag);
            if (adjacency == null) 
                throw new Exception($"Точка с идентификатором {pointTag} не принадлежит кривой {curveTags[0]}");
            curveTags[0] = adjacency.I != 0 ? -curveTags[0] : curveTags[0];
        }

        /// <summary>
        /// The sign of the tag selects the walking direction along the curve.
        /// </summary>
        private List<(Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge)> 
            GetCurveComponents(double step, int index)
        {
            if (Math.Sign(curveTags[index]) > 0) return ProcessDirectParameterization(step, index);
            else return ProcessInvertParameterization(step, index);
        }

        /// <summary>
        /// Samples frames at cumulative fractions of the parameter range. Example: a step of 0.25
        /// gives offsets {0, .25, .25, .25, .25}, so samples fall at t = 0, .25, .5, .75 and 1,
        /// which is 5 frames.
        /// </summary>
        private List<(Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge)> 
            ProcessDirectParameterization(double step, int index) 
        {
            var tValues = GenSteps(step);
            var paramBounds = controller.Gmsh.Model.GetParametrizationBounds(1, curveTags[index]);
            var diff = paramBounds.Item2[0] - paramBounds.Item1[0];
            double t = 0;
            var result = new List<(Vector3, Vector3, Vector3, Vector3, Vector3)>();
            for (int i = 0; i < tValues.Length; i++)
            {
                t += tValues[i];
                // Each sample is probed 0.2 parameter units forward to estimate the local
                // direction.
                var l0 = paramBounds.Item1[0] + t * diff;
                WriteComponentsInPoint(result, index, l0, l0 + 0.2);
            }
            return result;
        }

        /// <summary>
        /// Mirrors ProcessDirectParameterization for a negated tag. The bounds are swapped so t
        /// runs from the upper bound down, and each probe looks 0.2 units backward.
        /// </summary>
        private List<(Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge)> 
            ProcessInvertParameterization(double step, int index)
        {
            var tValues = GenSteps(step);
            var paramBounds = controller.Gmsh.Model.GetParametrizationBounds(1, Math.Abs(curveTags[index]));
            // After the swap, diff is negative, so growing t moves toward the lower bound.
            Swap(ref paramBounds.Item1[0], ref paramBounds.Item2[0]);
            var diff = paramBounds.Item2[0] - paramBounds.Item1[0];
            double t = 0;
            var result = new List<(Vector3, Vector3, Vector3, Vector3, Vector3)>();
            for (int i = 0; i < tValues.Length; i++)
            {
                t += tValues[i];
                var l0 = paramBounds.Item1[0] + t * diff;
                WriteComponentsInPoint(result, index, l0, l0 - 0.2);
            }
            return result;
        }

        /// <summary>
        /// Divides the shared step by each curve's length. Example: a step of 2 on a curve of
        /// length 10 gives 0.2.
        /// </summary>
        private double[] ConvertSteps(double step)
        {
            var steps = new List<double>();
            foreach (var curve in curveTags)
            {
                var tag = Math.Abs(curve);
                double curveLength;
                // Circle curves are measured by the controller. For other curves, the parameter
                // range is used as the length.
                if (controller.Gmsh.Model.GetType(1, tag).Contains("Circle")) curveLength = controller.CalcCurveLength(tag);
                else
                {
                    var paramBounds = controller.Gmsh.Model.GetParametrizationBounds(1, tag);
                    curveLength = paramBounds.Item2[0] - paramBounds.Item1[0];
                }
                steps.Add(step / curveLength);
            }
            return steps.ToArray();
        }

        /// <summary>
        /// Builds sample offsets that start with 0 and sum to 1, with the step clamped to [1e-8,
        /// 1]. Example: for a step of 0.3, 1/0.3 = 3.33 gives three full steps with a remainder of
        /// 0.1. The result {0, 0.3, 0.3, 0.3} becomes {0, 0.1, 0.3, 0.3, 0.3}.
        /// </summary>
        private double[] GenSteps(double step)
        {
            step = Math.Min(1, step);
            step = Math.Max(0.00000001, step);
            var result = new List<double>() { 0 };
            var stepFactor = 1 / step;
            // The remainder is the part of the whole range that the full steps leave uncovered.
            var remainder = (stepFactor - (int)stepFactor) * step;
            var mainParts = (int)stepFactor;
            for (int i = 0; i < mainParts; i++) result.Add(step);
            // A short first step absorbs the remainder, and a full step is added at the end so the
            // sum stays 1.
            if (remainder > 0.0001)
            {
                result[1] = remainder;
                result.Add(step);
            }
            return result.ToArray();
        }

        /// <summary>
        /// Builds one transform per sample that carries the first frame, at its origin, onto that
        /// sample's frame and origin.
        /// </summary>
        private List<Matrix4x4> CreateLocalSystemSet
            (List<(Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge)> components,
             (Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge) firstComponent)
        {
            var initialLocalMatrix = CreateLocalMatrix(firstComponent.tangent, firstComponent.normal, firstComponent.binormal);
            // The rows are orthonormal, so the transpose is the inverse. It maps the first frame
            // onto the standard axes.
            initialLocalMatrix = Matrix4x4.Transpose(initialLocalMatrix);
            var initialOrigin = firstComponent.origin;
            var result = new List<Matrix4x4>();
            for (int i = 0; i < components.Count; i++)
            {
                var localMatrix = CreateLocalMatrix(components[i].tangent, components[i].normal, components[i].binormal);
                // Example: for the first sample itself, init * local is the identity and the
                // translation is 0.
                var convertMatrix = GetConvertMatrix(localMatrix, components[i].origin, initialLocalMatrix, initialOrigin);
                result.Add(convertMatrix);
            }
            return result;
        }

        /// <summary>
        /// Estimates a frame at parameter l0 from three curve points at l0, the midpoint and l2.
        /// The frame is stored as (normal, binormal, tangent, origin, chord).
        /// </summary>
        private void WriteComponentsInPoint(List<(Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge)> result, int index,  double l0, double l2)
        {
            // The midpoint lets the second difference below approximate curvature.
            var l1 = l0 + 0.5 * (l2 - l0);
            var componentPoints = controller.Gmsh.Model.GetValue(1, Math.Abs(curveTags[index]), new double[] { l0, l1, l2 });
            var p0 = new Vector3((float)componentPoints[0], (float)componentPoints[1], (float)componentPoints[2]);
            var p1 = new Vector3((float)componentPoints[3], (float)componentPoints[4], (float)componentPoints[5]);
            var p2 = new Vector3((float)componentPoints[6], (float)componentPoints[7], (float)componentPoints[8]);
            Vector3 tangent = p2 - p0;
            // Second difference of the three points, (p2 - p1) - (p1 - p0).
            Vector3 second = p2 - p1 - (p1 - p0);
            // Removes the tangent part of the second difference. What remains is perpendicular to
            // the tangent, scaled by |tangent|².
            Vector3 normal = Vector3.Dot(tangent, tangent) * second - Vector3.Dot(tangent, second) * tangent;
            var last = result.Count - 1;
            (Vector3 tangent, Vector3 normal, Vector3 binormal, Vector3 origin, Vector3 edge) addition;
            // A near-zero normal means a locally straight piece. It reuses the previous frame's
            // first three items, or the standard axes for the first sample.
            if (Vector3.Dot(normal, normal) < 0.00000001)
            {
                if (result.Count == 0) addition = (Vector3.UnitX, Vector3.UnitY, Vector3.UnitZ, p0, tangent);
                else addition = (GetComponent(result[last], 1), GetComponent(result[last], 2), GetComponent(result[last], 3), p0, tangent);
            }
            else
            {
                tangent = Vector3.Normalize(tangent);
                normal = Vector3.Normalize(normal);
                var binormal = Vector3.Cross(tangent, normal);
                //Проверка знака радиуса кривизны
                if (result.Count > 0 && Vector3.Dot(binormal, GetComponent(result[last], 2)) < 0.0001)
                {
                    // Flipping the normal whenever the new binormal does not point along the
                    // previous one keeps neighbouring frames from turning over.
                    normal = -normal;
                    binormal = Vector3.Cross(tangent, normal);
                }
                // The stored edge here is the normalized tangent. The straight case above stores
                // the raw chord instead.
                addition = (normal, binormal, tangent, p0, tangent);
            }
            result.Add(addition);
        }

        /// <summary>
        /// Returns a tuple item by its 1-based position. Any value above 4 returns Item5.
        /// </summary>
        private Vector3 GetComponent((Vector3, Vector3, Vector3, Vector3, Vector3) components, int item)
        {
            if (item == 1) return components.Item1;
            else if (item == 2) return components.Item2;
            else if (item == 3) return components.Item3;
            else if (item == 4) return components.Item4;
            else return components.Item5;
        }

        /// <summary>
        /// Combines the inverse first frame with the current frame. It then sets the translation so
        /// that initOrigin lands exactly on localOrigin.
        /// </summary>
        private Matrix4x4 GetConvertMatrix(Matrix4x4 local, Vector3 localOrigin, Matrix4x4 init, Vector3 initOrigin)
        {
            var convertMatrix = init * local;
            // The combined matrix has zero translation here, so this is just the rotated initial
            // origin.
            var localToInitOrigin = Vector3.Transform(initOrigin, convertMatrix);
            var translation = localOrigin - localToInitOrigin;
            convertMatrix.Translation = translation;
            return convertMatrix;
        }

        /// <summary>
        /// Places the three vectors as rows with zero translation, so a row vector times the matrix
        /// maps the standard axes onto them.
        /// </summary>
        private Matrix4x4 CreateLocalMatrix(Vector3 normal, Vector3 binormal, Vector3 tangent)
        {
            var result = Matrix4x4.Identity;
            result.M11 = normal.X;
            result.M12 = normal.Y;
            result.M13 = normal.Z;
            result.M21 = binormal.X;
            result.M22 = binormal.Y;
            result.M23 = binormal.Z;
            result.M31 = tangent.X;
            result.M32 = tangent.Y;
            result.M33 = tangent.Z;
            return result;
        }

        /// <summary>
        /// Used to swap elements of the bound arrays that Gmsh returns, changing those arrays in
        /// place.
        /// </summary>
        private void Swap<T>(ref T a, ref T b)
        {
            var tmp = a;
            a = b;
            b = tmp;
        }
    }
}
