/*
 * Game object whose only added state is a public AABB field, boundingBox.
 */
using Monster.Engine;

namespace Monster.Gameplay.Objects
{
    public class TilemapMorphMask : GameObject
    {
        public AABB boundingBox;

        public TilemapMorphMask() : base(0)
        {
        }
    }
}
