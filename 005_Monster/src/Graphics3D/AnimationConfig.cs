namespace Monster.Graphics3D;

//
// Configuration parameters to make an animation. Currently only used for sprites.
//
public class AnimationConfig
{
    public string name;
    public string assetA;
    /// <summary>
    /// Setting assetB makes this config a transition (see IsTransition).
    /// </summary>
    public string assetB;
    public string fadeAsset;
    public float fadeBlendTime;
    public string copyFrom;
    public bool reversed;

    public int framerate = 60;
    /// <summary>
    /// Degrees, in the convention of the FACE_* constants. Both default to FACE_RIGHT.
    /// </summary>
    public float angleA = FACE_RIGHT;
    public float angleB = FACE_RIGHT;
    public float duration = 1.0f;

    public readonly string meshPart = "";

    //
    // Creates a "fake" animation, where static frames are being tweened to depending on
    // how close or far the directtion is from the object.
    //
    public bool IsTransition => assetB != null;

    //
    // Use this angle for facing the sprite straight ahead toward the camera.
    //
    public const float FACE_FRONT = 0.0f;

    //
    // Use this angle for facing the sprite away from the camera.
    //
    public const float FACE_BACK = 180.0f;

    //
    // Use this angle for facing the sprite to the right.
    //
    public const float FACE_RIGHT = 90.0f;

    //
    // Use this angle for facing the sprite to the left.
    //
    public const float FACE_LEFT = -90.0f;
}
