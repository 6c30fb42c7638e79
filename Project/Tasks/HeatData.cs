/*
 * Heat condition on a group between a start and stop time. It adds only the Нагрев kind to
 * CondData.
 */
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions.FrameFunctions;

namespace Project.Tasks
{
    public class HeatData : CondData
    {
        public HeatData(IGroup group, float start, float stop)
            : base(group, start, stop)
        {
            Kind = DataKind.Нагрев;
        }
    }



}
