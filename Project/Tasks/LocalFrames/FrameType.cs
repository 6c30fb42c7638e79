/*
 * Tells a moving local frame from a static one.
 */
namespace Project.Tasks.LocalFrames
{
    public enum FrameType
    {
        MovedFrame,
        StaticFrame,
    }
}
