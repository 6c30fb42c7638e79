/*
 * Load condition on a group over a time span, whose label ends with its LoadKind.
 */
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions;
using System;

namespace Project.Tasks
{
    public class LoadData : CondData
    {
        public LoadData(IGroup group, float start, float stop)
            : base(group, start, stop)
        {
            Kind = DataKind.Нагрузка;
        }

        public LoadKind LoadKind { get; set; }

        public override string ToString()
        {
            return base.ToString() + $" {LoadKind}";
        }

        /// <summary>
        /// A token that does not parse leaves LoadKind unchanged, so the previous or default kind
        /// is kept.
        /// </summary>
        public void TrySetKind(string v)
        {
            LoadKind kind;
            if (Enum.TryParse(v, out kind))
                LoadKind = kind;
        }
    }
}
