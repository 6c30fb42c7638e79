/*
 * Copies two support file paths from the config, then turns the attribute-marked properties into a
 * space-separated command-line argument string.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using System.Numerics;
using System.Reflection;
using System.Windows.Forms;
using Masters.Additive.Args;
using MasterInterface.Interfaces;

namespace Masters.Additive;

public class ImportedSupportsGrowthMethod : AdditiveGrowthMethod
{
    [ArgumentRepresentation("--Input:SupportFile=")]
    public string SupportsFilePath { get; set; }
    [ArgumentRepresentation("--Input:Support2DFile=")]
    public string Supports2dFilePath { get; set; }
    /// <summary>
    /// A double is never null, so this argument is always emitted, as "=0" if nothing has set it.
    /// </summary>
    [ArgumentRepresentation("--Support2D:YoungModulus=")]
    public double YoungModulus { get; set; }
    public double PoissonsRatio { get; set; }

    protected override void Setup(AdditiveMasterConfig config)
    {
        SupportsFilePath = config.SupportsFilePath;
        Supports2dFilePath = config.Supports2dFilePath;
    }

    protected override string BuildArguments()
    {
        var args = typeof(ImportedSupportsGrowthMethod).GetProperties()
            .Where(p => p.GetCustomAttribute<ArgumentRepresentationAttribute>() != null)
            .Where(p => p.GetValue(this) != null);
        // Null paths are dropped: with only SupportsFilePath "a" set, the result holds
        // "--Input:SupportFile=a" and "--Support2D:YoungModulus=0", in the order reflection
        // returns the properties.
        return string.Join(" ", args.Select(p => p.GetCustomAttribute<ArgumentRepresentationAttribute>()?.AttributeLabel + p.GetValue(this)));
    }
}
