/*
 * Environment condition whose media type is not stored but derived from its group on every read.
 */
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions.FrameFunctions;

namespace Project.Tasks
{
    public class MediaData : CondData
    {

        public MediaData(IGroup group, float start, float stop) : base(group, start, stop)
        {
            Kind = DataKind.Среда;
        }

        public MediaType MediaType
        {
            get
            {
                // Температура groups give ConstantTemp and any other object type gives HeatFlux,
                // so changing the group's type changes this condition's label.
                if (Group.ObjType == ObjType.Температура)
                    return Tasks.MediaType.ConstantTemp;
                return Tasks.MediaType.HeatFlux;
            }
        }
        public override string ToString()
        {
            return base.ToString() + $" {MediaType}";
        }
    }
}
