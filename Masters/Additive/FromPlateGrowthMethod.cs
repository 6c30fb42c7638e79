/*
 * Builds a space-separated argument string from public properties that carry
 * ArgumentRepresentationAttribute, and Setup leaves the config unused.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using Masters.Additive.Args;
using MasterInterface.Interfaces;

namespace Masters.Additive;

public class FromPlateGrowthMethod : AdditiveGrowthMethod
{
    protected override void Setup(AdditiveMasterConfig config)
    {
    }

    protected override string BuildArguments()
    {
        // Each kept property becomes its label followed by its value; this class declares no
        // properties itself, so any entries come from inherited ones.
        var args = typeof(FromPlateGrowthMethod).GetProperties()
            .Where(p => p.GetCustomAttribute<ArgumentRepresentationAttribute>() != null)
            .Where(p => p.GetValue(this) != null);
        return string.Join(" ", args.Select(p => p.GetCustomAttribute<ArgumentRepresentationAttribute>()?.AttributeLabel + p.GetValue(this)));
    }
}
