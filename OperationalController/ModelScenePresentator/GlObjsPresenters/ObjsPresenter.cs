/*
 * Abstract contract for a collection of model objects: callers can enumerate them, with or without
 * a colour argument, index, count and look them up, and request index, pointer, vertex and
 * edge-flag arrays.
 */
using Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OperationalController.ModelScenePresentator.GlObjsPresenters
{
	public abstract class ObjsPresenter
	{
		public abstract IEnumerable<IModelObject> GetObjs();
		public abstract IEnumerable<IModelObject> GetObjs(Color color);
		public abstract IModelObject this[int ind] { get; }

		public abstract Tuple<int, int, int, int> CreateIndexes();
		public abstract int[] CreatePointers(int indexLength);
		public abstract float[] CreateVertexes(int vertexLength, string vertexType);
		public abstract bool[] CreateEdgeFlags(int edgesLength);

		public abstract int Count();
		public abstract IModelObject FindObj(int objNumbr);
	}
}
