using MaterialDB.MaterialData;
using Model.Interfaces;

namespace Project.Tasks.Materials
{
    /// <summary>
    /// Содержит данные о материале пластинчатых (плит, пластин и так далее) элементов
    /// </summary>
    public class PlateMatData : MatData
    {
        /// <summary>
        /// Задаёт толщину плит
        /// </summary>
        public double Thickness { get; set; } = 1;

        /// <summary>
        /// Thickness defaults to 1 until it is set.
        /// </summary>
        public PlateMatData(MaterialDBItem material, IGroup group, float start, float stop) : base(material, group, start, stop)
        {
        }

        public override string ToString()
        {
            return base.ToString() + FormattableString.Invariant($" пластины {Thickness}");
        }
    }
}
