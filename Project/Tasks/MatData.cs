/*
 * Material condition pairing a material database item with a group and time span. Its label ends
 * with the material's name.
 */
using MaterialDB.MaterialData;
using Model.Interfaces;
using Project.Interfaces.Tasks;
using Project.Tasks.Functions.FrameFunctions;

namespace Project.Tasks;

public class MatData : CondData
{
    public MatData(MaterialDBItem material, IGroup group, float start, float stop)
        : base(group, start, stop)
    {
        Kind = DataKind.Материал;
        this.Material = material;
    }

    public MaterialDBItem Material { get; set; }

    public override string ToString()
    {
        return base.ToString() + " " + Material.Name;
    }
}
