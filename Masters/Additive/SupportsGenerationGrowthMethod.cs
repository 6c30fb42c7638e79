/*
 * Takes the generated-supports angle from the config and builds a space-separated argument string
 * from the attribute-marked public properties.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using Masters.Additive.Args;
using MasterInterface.Interfaces;

namespace Masters.Additive;

public class SupportsGenerationGrowthMethod : AdditiveGrowthMethod
{
    /// <summary>
    /// Angle carries no ArgumentRepresentationAttribute, so BuildArguments leaves it out.
    /// </summary>
    public double Angle { get; set; }
    protected override void Setup(AdditiveMasterConfig config)
    {
        Angle = config.GeneratedSupportsAngle;
    }

    protected override string BuildArguments()
    {
        // Reflects over this declared type, not the runtime type, so a subclass's own properties
        // are not included.
        var args = typeof(SupportsGenerationGrowthMethod).GetProperties()
            .Where(p => p.GetCustomAttribute<ArgumentRepresentationAttribute>() != null)
            .Where(p => p.GetValue(this) != null);
        return string.Join(" ", args.Select(p => p.GetCustomAttribute<ArgumentRepresentationAttribute>()?.AttributeLabel + p.GetValue(this)));
    }
}
