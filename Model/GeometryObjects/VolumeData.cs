/*
 * Keeps a list of VolumeFigure objects and fulfils the IList contract by passing every call to an
 * inner List. It adds one bulk step that makes each figure put its own stored colour back on its
 * surfaces.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace Model.GeometryObjects;

public class VolumeData : IList<VolumeFigure>
{
    /// <summary>
    /// Created empty in the constructor and only assigned there, so it is not null after
    /// construction.
    /// </summary>
    private List<VolumeFigure> volumeFigures;
    /// <summary>
    /// Passes through to the list, so an index outside 0 to Count-1 throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public VolumeFigure this[int index] { get => volumeFigures[index]; set => volumeFigures[index] = value; }
    public VolumeData()
    {
        volumeFigures = [];
    }

    public int Count => volumeFigures.Count;

    public bool IsReadOnly => false;

    public void Add(VolumeFigure item)
    {
        volumeFigures.Add(item);
    }

    public void Clear()
    {
        volumeFigures.Clear();
    }

    public bool Contains(VolumeFigure item)
    {
        return volumeFigures.Contains(item);
    }

    public void CopyTo(VolumeFigure[] array, int arrayIndex)
    {
        volumeFigures.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Iterates the inner List, so adding or removing items during a foreach makes the enumeration
    /// throw.
    /// </summary>
    public IEnumerator<VolumeFigure> GetEnumerator()
    {
        foreach (var item in volumeFigures)
        {
            yield return item;
        }
    }

    public int IndexOf(VolumeFigure item)
    {
        return volumeFigures.IndexOf(item);
    }

    public void Insert(int index, VolumeFigure item)
    {
        volumeFigures.Insert(index, item);
    }

    public bool Remove(VolumeFigure item)
    {
        return volumeFigures.Remove(item);
    }

    public void RemoveAt(int index)
    {
        volumeFigures.RemoveAt(index);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    internal void ClearNotExisted()
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Lets each figure paint its surfaces with its stored Color again. This undoes per-surface
    /// colours set through SetColor(color, number).
    /// </summary>
    internal void SetBackColor()
    {
        foreach (var item in volumeFigures)
        {
            item.SetBackColor();
        }
    }
}
