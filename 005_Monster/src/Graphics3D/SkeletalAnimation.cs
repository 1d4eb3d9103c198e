namespace Monster.Graphics3D;

//
// The clips read from one animation asset. Users play the first clip.
//
public class SkeletalAnimation
{
    public AnimationClipData[] clips;
}
