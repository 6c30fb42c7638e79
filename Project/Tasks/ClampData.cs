/*
 * Clamp condition on a group over a time span, whose clamp kind is parsed from text and appended
 * to its label.
 */
using Model.Interfaces;
using Project.Interfaces.Tasks;
using System;

namespace Project.Tasks
{
    public class ClampData : CondData
    {
        public ClampData(IGroup group, float start, float stop)
            : base(group, start, stop)
        {
            Kind = DataKind.Закрепление;
        }

        public ClampKind ClampKind { get; private set; }
        public override string ToString()
        {
            return base.ToString() + $" {ClampKind}";
        }

        /// <summary>
        /// On a failed parse, kind receives the enum's default value, so any earlier clamp kind is
        /// overwritten.
        /// </summary>
        public void TrySetKind(string v)
        {
            ClampKind kind;
            Enum.TryParse(v, out kind);
            ClampKind = kind;
        }
    }
}
