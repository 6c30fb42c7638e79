/*
 * Fluent builder that sets DEL dimensions directly from floats and hands the instance out through
 * an implicit conversion.
 */
namespace Project.Tasks.Functions.FrameFunctions
{
    public class EllipsBuilder
    {
        private DEL elp;

        public EllipsBuilder()
        {
            elp = new DEL();            
        }

        public EllipsBuilder SetWidth(float width)
        {
            elp.Width = width;
            return this;
        }

        public EllipsBuilder SetDepth(float depth)
        {
            elp.Depth = depth;
            return this;
        }
        public EllipsBuilder SetFrontPart(float frontPart)
        {
            elp.FrontPart = frontPart;
            return this;
        }
        public EllipsBuilder SetBackPart(float backPart)
        {
            elp.BackPart = backPart;
            return this;
        }

        public static implicit operator DEL(EllipsBuilder builder)
        {
            // Returns the builder's own instance, so later setter calls still change a DEL that
            // was already handed out.
            return builder.elp;
        }
    }
}
