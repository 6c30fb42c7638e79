/*
 * Fluent builder that parses the width into a new SPH using invariant culture, stores the float as
 * a double, and hands the SPH out through an implicit conversion.
 */
using System;

namespace Project.Tasks.Functions.FrameFunctions
{
    public class SphereBuilder
    {
        SPH sph;

        public SphereBuilder()
        {
            sph = new SPH();
        }

        public SphereBuilder SetWidth(string width)
        {
            sph.Width = Single.Parse(width, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            return this;
        }

        public static implicit operator SPH(SphereBuilder builder)
        {
            return builder.sph;
        }
    }
}
