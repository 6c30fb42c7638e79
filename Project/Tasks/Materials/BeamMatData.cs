using MaterialDB.MaterialData;
using Model.Interfaces;

namespace Project.Tasks.Materials
{
    /// <summary>
    /// Содержит данные о материале балочных (труб, стержней, стоек и так далее) элементов
    /// </summary>
    public class BeamMatData : MatData
    {
        /// <summary>
        /// Задаёт диаметр балки
        /// </summary>
        public double Diameter { get; set; } = 1;

        /// <summary>
        /// Diameter defaults to 1 until it is set.
        /// </summary>
        public BeamMatData(MaterialDBItem material, IGroup group, float start, float stop) : base(material, group, start, stop)
        {
        }

        public override string ToString()
        {
            return base.ToString() + FormattableString.Invariant($" стержни {Diameter}");
        }
    }
}
