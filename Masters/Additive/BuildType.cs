/*
 * Defines three named build choices: from plate, imported supports and generated supports.
 */
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Windows.Forms;
using Masters.Additive.Args;
using MasterInterface.Interfaces;

namespace Masters.Additive;

public enum BuildType
{
    FromPlate,
    ImportedSupports,
    GeneratedSupports
}
