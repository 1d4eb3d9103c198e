/*
 * Describes one shutter layout of a goal: per-shutter offsets for the closed, open and damaged
 * states, the sprite names for the shutter wings, and a biomass multiplier. Instances come only
 * from the static factories, since the constructor is private. Each factory fills the fields with
 * fixed numbers for one layout. CombineShutterSprites turns the names into a single sprite
 * collection.
 */
using Microsoft.Xna.Framework;
using Monster.Graphics;

namespace Monster.Gameplay.Objects
{
    public class GoalVariant
    {
        #region Properties

        /// <summary>
        /// The three offset arrays are parallel: entry i in each belongs to the same shutter, and
        /// their length is the shutter count (1, 2, 3, 4 or 6 in the factories).
        /// </summary>
        public Vector2[]    shutterOffsetsClosed;
        public Vector2[]    shutterOffsetsOpen;
        public Vector2[]    shutterOffsetsDamaged;
        /// <summary>
        /// There is not one name per shutter in general: Create3 lists three names, while the other
        /// factories give a single name.
        /// </summary>
        public string[]     wingSprites;
        public float        biomassMultiplier;

        #endregion

        #region Methods

        /// <summary>
        /// Appends the collection for each name in array order, so frames from the first name come
        /// first in the result.
        /// </summary>
        public SpriteCollection CombineShutterSprites(SpritesheetContainer sprites)
        {
            var result = new SpriteCollection();

            for (int i = 0; i < this.wingSprites.Length; i++)
                result.AddSpriteCollection(sprites[this.wingSprites[i]]);

            return result;
        }

        #endregion

        #region Constructors

        private GoalVariant()
        {
        }

        #endregion
        #region Constructors

        public static GoalVariant Create1()
        {
            var a = new GoalVariant();
            a.shutterOffsetsClosed      = new Vector2[] { new Vector2(  0,   0 ) };
            // The single shutter moves 55 units down along y when open.
            a.shutterOffsetsOpen        = new Vector2[] { new Vector2(  0,  55 ) };
            a.shutterOffsetsDamaged     = new Vector2[] { new Vector2(  0,   1 ) };
            a.wingSprites               = new string[] { "Objects/goal_shutter_1" };
            a.biomassMultiplier         = 0.7f;
            return a;
        }

        public static GoalVariant Create2()
        {
            var a = new GoalVariant();
            a.shutterOffsetsClosed      = new Vector2[] { new Vector2( -16,   0 ), new Vector2(  14,   0 ) };
            // The two shutters slide apart horizontally, e.g. the left one from -16 to -41.
            a.shutterOffsetsOpen        = new Vector2[] { new Vector2( -41,   0 ), new Vector2(  39,   0 ) };
            a.shutterOffsetsDamaged     = new Vector2[] { new Vector2(  -1,   0 ), new Vector2(   1,   0 ) };
            a.wingSprites               = new string[] { "Objects/goal_shutter_2" };
            a.biomassMultiplier         = 0.7f;
            return a;
        }

        public static GoalVariant Create3()
        {
            var a = new GoalVariant();
            // Three shutters sit upper-left, right and lower-left of the centre; opening moves
            // each about 2.5 times further out in the same direction, e.g. (17,0) to (42,0).
            a.shutterOffsetsClosed      = new Vector2[] { new Vector2(  -8, -15 ), new Vector2(  17 , 0 ), new Vector2(  -8 ,  15 ) };
            a.shutterOffsetsOpen        = new Vector2[] { new Vector2( -20, -37 ), new Vector2(  42 , 0 ), new Vector2( -20 ,  37 ) };
            a.shutterOffsetsDamaged     = new Vector2[] { new Vector2(  -1,  -2 ), new Vector2(   3 , 0 ), new Vector2(  -1 ,   2 ) };
            a.wingSprites               = new string[] { "Objects/goal_shutter_3_lt", "Objects/goal_shutter_3_r", "Objects/goal_shutter_3_lb" };
            a.biomassMultiplier         = 0.25f;
            return a;
        }

        public static GoalVariant Create4()
        {
            var a = new GoalVariant();
            a.shutterOffsetsClosed      = new Vector2[] { new Vector2( -24, -24 ), new Vector2(  24, -24 ), new Vector2(  24 ,  24 ), new Vector2( -23 ,  23 ) };
            // Closed shutters sit on the diagonals and open ones on the axes, e.g. the first moves
            // from (-24,-24) to (-48,0).
            a.shutterOffsetsOpen        = new Vector2[] { new Vector2( -48,   0 ), new Vector2(   0, -48 ), new Vector2(  48 ,   0 ), new Vector2(   1 ,  47 ) };
            // Damaged offsets are one-unit nudges toward each closed shutter's corner.
            a.shutterOffsetsDamaged     = new Vector2[] { new Vector2(  -1,  -1 ), new Vector2(   1,  -1 ), new Vector2(   1 ,   1 ), new Vector2(  -1 ,   1 ) };
            a.wingSprites               = new string[] { "Objects/goal_shutter_4" };
            a.biomassMultiplier         = 0.4f;
            return a;
        }

        public static GoalVariant Create6()
        {
            var a = new GoalVariant();
            a.shutterOffsetsClosed      = new Vector2[] { new Vector2( -21, -22 ), new Vector2(   1, -23 ), new Vector2(  23 , -22 ), new Vector2(  21,  21 ), new Vector2(  -1 ,  22 ), new Vector2( -23 , 21 ) };
            // Each open offset is written as its closed offset plus a displacement, e.g. (-21,-22)
            // + (-19,27) = (-40,5).
            a.shutterOffsetsOpen        = new Vector2[] { new Vector2( -21, -22 ) + new Vector2( -19,  27 ), new Vector2(   1, -23 ) + new Vector2( -31,   0 ), new Vector2(  23 , -22 ) + new Vector2( -17, -26 ), new Vector2( 21,  21 ) + new Vector2(  16, -26 ), new Vector2(  -1 ,  22 ) + new Vector2(  30,   1 ), new Vector2( -23 , 21 ) + new Vector2( 17,  27 ) };
            // Damaged offsets are small outward nudges of up to 3 units, in the same order as the
            // closed offsets.
            a.shutterOffsetsDamaged     = new Vector2[] { new Vector2(  -3,  -2 ), new Vector2(   0,  -3 ), new Vector2(   3 ,  -2 ), new Vector2(   3,   2 ), new Vector2(   0 ,   3 ), new Vector2(  -3 ,  2 ) };
            a.wingSprites               = new string[] { "Objects/goal_shutter_6" };
            a.biomassMultiplier         = 1f;
            return a;
        }

        #endregion
    }
}
