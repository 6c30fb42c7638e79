/*
 * Writes one normalized RGBA quadruple per point of a line object, with every point sharing the
 * object's color.
 */
using Model.Interfaces;
using OperationalController.ModelScenePresentator.Interfaces;
using System;
using System.Drawing;

namespace OperationalController.ModelScenePresentator.GlObjsVertexCreators
{
    public class ColorLineObjsCreator<T> : ILineObjsVertexCreator<T>
        where T:IPoint
    {
        /// <summary>
        /// Does not test ViewState; the line presenter filters hidden objects before calling. Each
        /// channel is divided by 255, so 255 becomes 1.0 and 128 about 0.502, and stride advances
        /// by four floats per point.
        /// </summary>
        public void Create(ref int stride, float[] vertexAtributes, IVertexObject<T> nodeObject)
        {
            var color = System.Drawing.Color.FromArgb(Convert.ToInt32(nodeObject.Color.A),
            Convert.ToInt32(nodeObject.Color.R),
            Convert.ToInt32(nodeObject.Color.G),
            Convert.ToInt32(nodeObject.Color.B));

            for (int i = 0; i < nodeObject.NumberOfPoints; i++)
            {
                vertexAtributes[stride + 4*i] = color.R / 255f;
                vertexAtributes[stride + 4 * i+1] = color.G / 255f;
                vertexAtributes[stride + 4 * i+2] = color.B / 255f;
                vertexAtributes[stride + 4 * i+3] = color.A / 255f;
            }

            stride += nodeObject.NumberOfPoints * 4;
        }
    }
}
