/*
 * Abstract base for items a Monster can swallow. Subclasses supply the behaviour for being eaten,
 * for updating and drawing while inside the Monster, and for being thrown up at a position and in
 * a direction; IsDevourable defaults to true.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;

namespace Monster.Gameplay.Objects.BaseObjects
{
    public abstract class PuzzleItem : GameObject
    {
        protected PuzzleItem(uint interfaces = 0) : base(interfaces)
        {
        }

        public virtual bool IsDevourable => true;

        public abstract void BeEaten(Monster monster);
        public abstract void BeThrownUp(Monster monster, Vector2 position, Vector2 throwUpDirection);
        public abstract void UpdateInMonster(Monster monster);
        public abstract void DrawInMonster(BatchManager batches, Monster monster);
    }
}
