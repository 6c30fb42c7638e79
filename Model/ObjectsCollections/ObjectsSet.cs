/*
 * Stores model objects keyed by number and applies display settings (color, view mode, visibility)
 * to all members or to one member by number. The set's ObjType is fixed at construction from T.
 * The number-keyed dictionary is the single store behind every lookup, append and renumbering.
 * SurfacesSet changes only how a surface's color is restored, preferring the color of its volume.
 */
using Geometry;
using Model.Interfaces;
using Model.Interfaces.ObjectsCollections;
using System.Collections;
using System.Drawing;

namespace Model.ObjectsCollections {
    public class ObjectsSet<T> : IObjectsSet<T> where T : IModelObject {
        /// <summary>
        /// Append and Renumber insert each member under the number they have just given it through
        /// SetNumber, so key and Number match on those paths.
        /// </summary>
        internal Dictionary<int, T> objectsSet = new();
        public Color Color { get; private set; } = Color.DarkGray;
        public string Name { get; internal set; }

        /// <summary>
        /// Maps T to its object type by exact type match. Any T not listed, including subclasses of
        /// the listed types, falls through to ObjType.Поверхность.
        /// </summary>
        public ObjectsSet(string name) {
            Name = name;
            if (typeof(T) == typeof(MeshObjects.Node)) {
                ObjType = ObjType.Узел;
                return;
            }
            if (typeof(T) == typeof(MeshObjects.Beam)) {
                ObjType = ObjType.Элемент1D;
                return;
            }
            if (typeof(T) == typeof(MeshObjects.Element2D)) {
                ObjType = ObjType.Элемент2D;
                return;
            }
            if (typeof(T) == typeof(MeshObjects.Element3D)) {
                ObjType = ObjType.Элемент3D;
                return;
            }
            if (typeof(T) == typeof(GeometryObjects.GeometryPoint)) {
                ObjType = ObjType.Точка;
                return;
            }
            if (typeof(T) == typeof(GeometryObjects.Curve)) {
                ObjType = ObjType.Кривая;
                return;
            }
            ObjType = ObjType.Поверхность;
        }

        public T this[int key] { get { return objectsSet[key]; } set { objectsSet[key] = value; } }

        public ICollection<int> Keys => objectsSet.Keys;

        public ICollection<T> Values => objectsSet.Values;

        public int Count { get { return objectsSet.Count; } }

        public bool IsReadOnly => false;

        public ObjType ObjType { get; }
        public ViewMode ViewMode { get; private set; }

        public int NumberOfObjects => objectsSet.Count;

        /// <summary>
        /// True when at least one member is visible; false for an empty set.
        /// </summary>
        public bool ViewState {
            get { return objectsSet.Values.Any(x => x.ViewState); }
        }

        public int Number { get; set; }

        public override string ToString() {
            return $"{Name} {Color} {ViewMode} {objectsSet.Count}";
        }

        /// <summary>
        /// Offsets incoming numbers only when the ranges overlap. With keys up to 7 and an incoming
        /// minimum of 3, the offset is 8, so 3 becomes 11. An empty current set keeps the incoming
        /// numbers. Incoming objects are renumbered in place, and a repeated key throws from
        /// Dictionary.Add.
        /// </summary>
        public void Append(IObjectsSet<T> appSet) {
            int difNumber = 0;
            if (objectsSet.Count != 0) {
                int max = objectsSet.Max(x => x.Key);
                int min = appSet.DefaultIfEmpty().Min(x => x.Key);
                if (min <= max) {
                    difNumber = max + 1;
                }
            }

            foreach (var obj in appSet) {
                int k = obj.Value.Number + difNumber;
                obj.Value.SetNumber(k);
                objectsSet.Add(k, obj.Value);
            }
        }

        public void Add(int key, T value) {
            objectsSet.Add(key, value);
        }

        public void Add(KeyValuePair<int, T> item) {
            objectsSet.Add(item.Key, item.Value);
        }

        public void Clear() {
            objectsSet.Clear();
        }
        /// <summary>
        /// Unlike Clear, this marks each member with ExistState false before emptying the set.
        /// </summary>
        public void ClearWithExistState() {
            foreach (var obj in objectsSet) {
                var o = obj.Value;
                o.ExistState = false;
            }
            objectsSet.Clear();
        }

        public bool Contains(KeyValuePair<int, T> item) {
            return objectsSet.Contains(item);
        }

        public bool ContainsKey(int key) {
            return objectsSet.ContainsKey(key);
        }

        public void CopyTo(KeyValuePair<int, T>[] array, int arrayIndex) {
            ((ICollection<KeyValuePair<int, T>>)objectsSet).CopyTo(array, arrayIndex);
        }

        public IEnumerator<KeyValuePair<int, T>> GetEnumerator() {
            foreach (var item in objectsSet) {
                yield return item;
            }
        }

        public bool Remove(int key) {
            return objectsSet.Remove(key);
        }

        /// <summary>
        /// Removes by key alone; the value in the pair is not compared.
        /// </summary>
        public bool Remove(KeyValuePair<int, T> item) {
            return objectsSet.Remove(item.Key);
        }

        public bool TryGetValue(int key, out T value) {
            return objectsSet.TryGetValue(key, out value);
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// Ignored for node and point sets, whose view mode stays at its default.
        /// </summary>
        public void SetViewMode(ViewMode viewMode) {
            if (ObjType != ObjType.Узел && ObjType != ObjType.Точка) {
                ViewMode = viewMode;
            }
        }

        /// <summary>
        /// Replaces the dictionary with a new one that holds only members whose ExistState is true.
        /// </summary>
        public void ClearNotExisted() {
            var bufDictionary = new Dictionary<int, T>();
            foreach (var obj in objectsSet.Where(x => x.Value.ExistState)) {
                bufDictionary.Add(obj.Key, obj.Value);
            }
            objectsSet = bufDictionary;
        }

        public IEnumerable<string> GetObjectsInfo() {
            foreach (var item in objectsSet) {
                yield return item.Value.ToString();
            }
        }

        /// <summary>
        /// Changes the set color as well as every member's color, so later SetBackColor calls
        /// restore this color.
        /// </summary>
        public void SetColor(Color color) {
            this.Color = color;
            foreach (var obj in objectsSet) {
                var o = obj.Value;
                o.Color = color;
            }
        }

        /// <summary>
        /// Recolors one member without changing the set color. An unknown number throws.
        /// </summary>
        public void SetColor(Color color, int number) {
            var obj = objectsSet[number];
            obj.Color = color;
        }

        public IEnumerable<Point3D> GetCoords(int number) {
            return objectsSet[number].GetCoordinates();
        }

        /// <summary>
        /// Returns the dictionary's live key collection, not a copy.
        /// </summary>
        public IEnumerable<int> GetNumbers() {
            return objectsSet.Keys;
        }

        public void SetViewState(int number, bool viewState) {
            var obj = objectsSet[number];
            obj.ViewState = viewState;
        }

        public void SetViewState(bool viewState) {
            foreach (var obj in objectsSet) {
                var o = obj.Value;
                o.ViewState = viewState;
            }
        }

        public bool GetViewState(int number) {
            return objectsSet[number].ViewState;
        }

        /// <summary>
        /// Restores the member's color to the set color, undoing a SetColor by number.
        /// </summary>
        public virtual void SetBackColor(int number) {
            var obj = objectsSet[number];
            obj.Color = this.Color;
        }

        public virtual void SetBackColor() {
            foreach (var obj in objectsSet) {
                var o = obj.Value;
                o.Color = Color;
            }
        }
        public Point3D GetCentr(int number) {
            return objectsSet[number].CalcCentr();
        }

        public string GetObjectInfo(int number) {
            return objectsSet[number].ToString();
        }

        /// <summary>
        /// Renumbers members consecutively from v and leaves v one past the last used number;
        /// iterates a snapshot and empties the dictionary first, so a new number never meets a
        /// member's old one.
        /// </summary>
        public void Renumber(ref int v) {
            var snapshot = objectsSet.ToArray();
            objectsSet.Clear();
            foreach (var obj in snapshot) {
                var o = obj.Value;
                // With v = 5 and three members, they become 5, 6 and 7 in snapshot order, and v
                // ends at 8.
                o.SetNumber(v++);
                this.objectsSet.Add(o.Number, o);
            }
        }
    }

    /// <summary>
    /// Set of surface figures whose restored color follows the surface's volume when it has one.
    /// </summary>
    public class SurfacesSet : ObjectsSet<GeometryObjects.SurfaceFigure> {
        public SurfacesSet(string name) : base(name) {

        }
        public override void SetBackColor(int number) {
            var obj = objectsSet[number];
            if (obj.Volume != null) {
                obj.Color = obj.Volume.Color;
            }
            else {
                obj.Color = Color;
            }
        }

        /// <summary>
        /// Sends each member through the per-number override so the volume rule applies to all of
        /// them.
        /// </summary>
        public override void SetBackColor() {
            foreach (var obj in objectsSet) {
                SetBackColor(obj.Key);
            }
        }
    }
}
