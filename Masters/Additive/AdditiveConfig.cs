/*
 * Holds the settings for one build: model path, support options and angle, layer thickness, build
 * accuracy, plate size, material and sintering temperature, each with a default used until set.
 */
namespace Masters.Additive
{
    public class AdditiveConfig
    {
        public string ModelPath { get; set; } = string.Empty;

        public bool ShouldBuild1DSupports { get; set; } = false;

        public float Support1DAngle { get; set; } = 0;

        public float LayerThickness { get; set; } = 1;

        public float EPS { get; set; } = 0.0001f;

        public float PlateLength { get; set; } = 0;
        public float PlateWidth { get; set; } = 0;
        public float PlateThickness { get; set; } = 0;
        public string Material { get; set; } = string.Empty;
        public float SinteringTemperature { get; set; } = 20;
    }
}
