/*
 * Settings for one additive build, fixed once created because every property is init-only. The
 * compiler demands each required member at creation, while the rest may stay at their defaults.
 * AdditiveGrowthMethod reads BodyFilePath, LayerThickness and Accuracy from it.
 */
namespace Masters.Additive;

public class AdditiveMasterConfig
{
	public required double LayerThickness { get; init; }

	public required double Accuracy { get; init; }

	public required bool IsCentralized { get; init; }

	public required double ModelAltitude { get; init; }

	public required double PlateThickness { get; init; }

	public required double PlateLength { get; init; }

	public required double PlateWidth { get; init; }

	public required BuildType BuildType { get; init; }

	public double GeneratedSupportsAngle { get; init; }

	public required string Material { get; init; }

	public float[] YoungModulus { get; init; }

	public double PoissonsRatio { get; init; }

	public string SupportsFilePath { get; init; }

	public string Supports2dFilePath { get; init; }
	
	public string BodyFilePath { get; init; }
}
