using Geometry;
using Geometry.Interfaces;
using Model.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Model
{
    /***
    ModelObject - класс, описывающий объект модели
    ***/
    public abstract class ModelObject : IModelObject, IComparable<IModelObject>, IEqualityComparer<IModelObject>, IEquatable<IModelObject>, IPosition3D
    {
        /// <summary>
        /// количество точек объекта
        /// </summary>
        public abstract int NumberOfPoints { get;  }

        public abstract ObjType ObjType { get; }

        /// <summary>
        /// Цвет объекта
        /// </summary>
        public Color Color { get; set; } = Color.FromArgb(255, 0, 0, 0);

        private bool viewState = true;

        private bool existState = true;

        /// <summary>
        /// метод ModelObject - задает номер объекта
        /// </summary>
        /// <param name="number"> - номер объекта</param>
        public ModelObject(int number)
        {
            // Zero is allowed; only negative numbers are rejected. SetNumber does not repeat this
            // check.
            if (number < 0)
            {
                throw new System.Exception("Номер не может быть меньше нуля");

            }
            this.Number = number;
        }

        /// <summary>
        /// метод CompareTo - реализация интерфейса IComparable для сравнения типа ModelObject
        /// </summary>
        /// <param name="other"> - объект с которым осуществляется сравнение</param>
        /// <returns> -1 если меньше, 0 если равно, 1 если больше</returns>
        public int CompareTo(IModelObject other)
        {
            // Ordering uses only Number, so objects of different ObjType with the same number
            // compare as equal.
            if (this.Number > other.Number)
            {
                return 1;
            }
            if (this.Number < other.Number)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// метод SetNumber - задает номер объекта
        /// </summary>
        /// <param name="number"> - номер объекта</param>
        public void SetNumber(int number)
        {
            this.Number = number;
        }

        #region  Properties and fields

        /// <summary>
        /// Состояние видимости объекта
        /// Если объект не существует, его видимость изменить нельзя
        /// </summary>
        public virtual bool ViewState
        {
            get
            {
                return this.viewState;
            }
            set
            {
                // While the object does not exist, writes to ViewState are silently ignored and it
                // stays false.
                if (this.existState)
                {
                    this.viewState = value;
                }
            }
        }

        /// <summary>
        /// Состояние существования (видимости) объекта
        /// Этот параметр используется в качестве Маски, которая используется всюду где используется модель объекта
        /// Если объект не существует, он отображаться не будет для внешних пользователей
        /// </summary>
        public virtual bool ExistState
        {
            get
            {
                return this.existState;
            }
            set
            {
                // Setting existence also resets visibility to the same value, so re-enabling an
                // object always makes it visible again, whatever ViewState was before it was
                // disabled.
                if (!value)
                {
                    this.viewState = false;
                }
                else
                {
                    this.viewState = true;
                }

                this.existState = value;
            }
        }



        /// <summary>
        /// свойство возвращает координату x центра объекта
        /// </summary>
        public float _x
        {
            get
            {
                float x = 0;

                // Each of _x, _y and _z enumerates GetCoordinates separately; reading all three
                // walks the points three times.
                foreach (Point3D point in this.GetCoordinates())
                {
                    x += point._x;
                }

                // Centre coordinate is the arithmetic mean of the point coordinates, e.g. x values
                // 1, 2 and 6 give 9 / 3 = 3. With NumberOfPoints equal to zero the float division
                // gives NaN rather than throwing.
                return x / NumberOfPoints;
            }
        }

        /// <summary>
        /// свойство возвращает координату y центра объекта
        /// </summary>
        public float _y
        {
            get
            {
                float y = 0;

                foreach (Point3D point in this.GetCoordinates())
                {
                    y += point._y;
                }

                return y / NumberOfPoints;
            }
        }

        /// <summary>
        /// свойство возвращает координату z центра объекта
        /// </summary>
        public float _z
        {
            get
            {
                float z = 0;

                foreach (Point3D point in this.GetCoordinates())
                {
                    z += point._z;
                }

                return z / NumberOfPoints;
            }
        }

        public int Number { get; private set; }

        /// <summary>
        /// Размерность объекта
        /// </summary>
        public int Dim { get; internal set; }

        public abstract IEnumerable<Point3D> GetCoordinates();

        #endregion

        #region  Methods

        /// <summary>
        /// calcCentr - вычисляет центр объекта
        /// </summary>
        /// <returns> - возвращает вектор геометрического центра объекта</returns>
        public virtual Point3D CalcCentr()
        {
            Point3D centr = new Point3D();

            // Sums all points and divides by NumberOfPoints, so the result matches (_x, _y, _z)
            // only when GetCoordinates yields exactly NumberOfPoints points.
            foreach (Point3D point in this.GetCoordinates())
            {
                centr = centr.Sum(point);
            }

            return centr.Div(this.NumberOfPoints);
        }

        /// <summary>
        /// Equality and hashing depend only on Number, so two objects with equal numbers collide in
        /// sets and dictionaries even if their type, colour or coordinates differ.
        /// </summary>
        public bool Equals(IModelObject x, IModelObject y)
        {
            if (x.Number == y.Number) return true;
            else
                return false;
        }

        public int GetHashCode(IModelObject obj)
        {
            return obj.Number;
        }

        /// <summary>
        /// Like the comparer above, this ignores ObjType and state; other must not be null, since
        /// its Number is read directly.
        /// </summary>
        public bool Equals(IModelObject other)
        {
            if (this.Number == other.Number) return true;
            else
                return false;
        }

        public override string ToString()
        {
            // Output has the form "12 " followed by the ObjType name, for example a number then
            // its type.
            return $"{this.Number} {this.ObjType}";
        }

        #endregion
    }
}
