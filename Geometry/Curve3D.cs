/*
 * Wraps a List<Point3D> as an IList so a 3D curve can be indexed, edited and enumerated like a
 * list, with every member forwarding to the wrapped list. The list passed to the constructor is
 * stored as is, so the caller and the curve see each other's edits.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Geometry
{
    public class Curve3D :IList<Point3D>
    {

        /// <summary>
        /// This initial empty list is replaced by whichever constructor runs.
        /// </summary>
        List<Point3D> points = new List<Point3D>();

        /// <summary>
        /// Keeps the reference, not a copy; a null argument is stored and later calls fail on it.
        /// </summary>
        public Curve3D(List<Point3D> points)
        {
            this.points = points;
        }

        public Curve3D()
        {
            this.points = new List<Point3D>();
        }

        public Point3D this[int index]
        {
            get { return this.points[index]; }
            set { this.points[index] = value; }
        }
       

        public int Count => this.points.Count;

        public bool IsReadOnly => false;

        public void Add(Point3D point)
        {
            this.points.Add(point);
        }

        public void AddRange(IEnumerable<Point3D> points)
        {
            this.points.AddRange(points);
        }

        public void Clear()
        {
            this.points.Clear();
        }

        /// <summary>
        /// Contains, IndexOf and Remove compare through the list's default equality for Point3D,
        /// not through Point3DEqualityComparer.
        /// </summary>
        public bool Contains(Point3D item)
        {
            return points.Contains(item);
        }

        public void CopyTo(Point3D[] array, int arrayIndex)
        {
            this.points.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// Iterates the wrapped list lazily; adding or removing points during enumeration makes the
        /// list's enumerator throw.
        /// </summary>
        public IEnumerator<Point3D> GetEnumerator()
        {
            foreach (var item in points)
            {
                yield return item;
            }
        }

        public int IndexOf(Point3D point)
        {
            return points.IndexOf(point);
        }

        public void Insert(int index, Point3D item)
        {
            this.points.Insert(index, item);
        }

        public bool Remove(Point3D point)
        {
            return this.points.Remove(point);
        }

        public void RemoveAt(int index)
        {
            this.points.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
