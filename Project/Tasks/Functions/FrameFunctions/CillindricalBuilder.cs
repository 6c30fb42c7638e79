/*
 * Fluent builder that parses string dimensions into a new CIL and hands it out through an implicit
 * conversion; each setter returns the builder for chaining.
 */
using System;

namespace Project.Tasks.Functions.FrameFunctions
{
    public class CillindricalBuilder
    {
        CIL cil;
        public CillindricalBuilder()
        {
            cil = new CIL();
        }

        public CillindricalBuilder SetBottomDiam(string diam)
        {
            // With invariant culture and Float style, "1.5" parses on any system, while "1,5"
            // throws FormatException.
            cil.BottomDiam = Single.Parse(diam, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            return this;
        }

        public CillindricalBuilder SetUpperDiam(string diam)
        {
            cil.UpperDiam = Single.Parse(diam, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            return this;
        }

        public CillindricalBuilder SetLength(string length)
        {
            cil.Length = Single.Parse(length, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            return this;
        }

        public static implicit operator CIL(CillindricalBuilder builder)
        {
            // Returns the builder's own instance, so later setter calls still change a CIL that
            // was already handed out.
            return builder.cil;
        }
    }
}
