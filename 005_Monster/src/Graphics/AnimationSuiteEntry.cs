/*
 * Metadata for one animation in a suite: its name, framerate and whether it is a transition.
 * AnimationSuiteContentReader fills the framerate from a single byte, so it ranges from 0 to 255.
 */
namespace Monster.Graphics;

public struct AnimationSuiteEntry
{
    public string name;
    public int framerate;
    public bool isTransition;
}
