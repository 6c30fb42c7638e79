/*
 * Represents a polygon of at least three GeometryPoint vertices and derives geometry from their
 * stored order. The constructor orders the vertex array through PointsSorter.RoundSort and keeps
 * that same array, so the indexer, GetVertexIndex, the edge list and every calculation share that
 * order. Normal, area, signed distance and centre are computed from vertex positions, with vertex
 * 0 as the common origin. Reversing the vertexes flips the normal and with it the sign of
 * GetDistance.
 */
using Geometry;
using Model.Interfaces;
using Model.MeshObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Model.GeometryObjects
{
  public class GeometrySurface : ISurface<GeometryPoint>, INormal, ISquare
  {
    GeometryPoint[] points;
    public bool ViewState { get; set; } = true;

    public GeometrySurface(int number, GeometryPoint[] points)
    {
      // Fewer than three vertices cannot define a plane, so construction fails with a plain
      // Exception.
      if (points.Length<3) 
        throw new Exception("Для создания поверхности требуется не меньше 3-х узлов!");
      PointsSorter.RoundSort(points);
      this.points = points;
      Number = number;
    }

    public int GetVertexIndex(GeometryPoint vertex)
    {
      // Returns -1 when the vertex is not in the array.
      return Array.IndexOf(points, vertex);
    }

    public GeometryPoint this[int ind]
    {
      get { return points[ind]; }
      set { points[ind] = value; }
    }

    public override string ToString()
    {
      var nums = points.Select(x => x.Number.ToString()).ToArray();
      var numstr = string.Join(" ", nums);
      return base.ToString() + " : " + numstr;
    }

    public int NumberOfPoints => points.Length;
    public int Number { get; }

    public Point3D CalcNormal()
    {
      // Unnormalised cross product of edges 0→1 and 0→2; its direction follows the vertex winding
      // and its length is twice that triangle's area.
      var vector1 = points[1].Position.Sub(points[0].Position);
      var vector2 = points[2].Position.Sub(points[0].Position);
      var result = Vector.CrossProd(vector1, vector2);
      return result;
    }

    public double CalcSquare()
    {
      float square = 0;

      // Fans the polygon into triangles (0, i+1, i+2) and sums half of each cross-product length,
      // e.g. unit square (0,0,0),(1,0,0),(1,1,0),(0,1,0) gives 0.5 + 0.5 = 1.
      for (int i = 0; i < NumberOfPoints - 2; i++)
      {
        var subvec1 = this[i+1].Position.Sub(this[0].Position);
        var subvec2 = this[i + 2].Position.Sub(this[0].Position);
        var vectorSquare = Vector.CrossProd(subvec1, subvec2);
        square += Math.Abs(Vector.GetVectorLength(vectorSquare) / 2);
      }
      return square;
    }

    public IEnumerable<Point3D> GetCoordinates()
    {
      foreach (var item in points)
      {
        yield return item.Position;
      }
    }

    public bool Equals(Node other)
    {
      var thispoints = other.GetCoordinates().ToArray();

      // Only the first three vertex positions are checked against the node's coordinates.
      if (thispoints.Contains(points[0].Position, new Point3DEqualityComparer()) &&
        thispoints.Contains(points[1].Position, new Point3DEqualityComparer()) &&
        thispoints.Contains(points[2].Position, new Point3DEqualityComparer()))
      {
        return true;       
      }
      return false;

    }

    public float GetDistance(Point3D point)
    {
      var unitNormal = Vector.GetVectorNorm(CalcNormal());
      var vecBetween = point.Sub(points[0].Position);
      // Dot product with the unit normal gives a signed distance, positive on the side the normal
      // points to.
      var dist = unitNormal._x * vecBetween._x + unitNormal._y * vecBetween._y + unitNormal._z * vecBetween._z;
      return dist;   
    }

    

    public Point3D CalcCentr()
    {
      var sum = new Point3D();
      foreach (var point in GetCoordinates())
      {
        sum = sum.Sum(point);
      }

      // Plain average of the vertex positions.
      return sum.Div(points.Length);     
    }

    public Segment3D[] GetLinesFromSurface()
    {
      var result = new Segment3D[points.Length];
      for (int i = 0; i < points.Length - 1; i++)
      {
        result[i] = new Segment3D(points[i].Position, points[i + 1].Position);
      }
      // Closing edge from the last vertex back to the first, so n vertices give n segments.
      result[points.Length- 1] = new Segment3D(points[points.Length - 1].Position, points[0].Position);
      return result;
    }

    public IEnumerable<GeometryPoint> GetVertexes()
    {
      foreach (var item in points)
      {
        yield return item;
      }
    }

    public void ReverseVertexes()
    {
      // Replaces the array with a reversed copy, so indexes returned earlier by GetVertexIndex no
      // longer match.
      points = points.Reverse().ToArray();
    }
  }
}
