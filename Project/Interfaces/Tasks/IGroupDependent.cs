/*
 * Ties a record to the model group it applies to.
 */
using Model.Interfaces;

namespace Project.Interfaces.Tasks
{
    public interface IGroupDependent
    {
        IGroup Group { get; set; }
    }
}
