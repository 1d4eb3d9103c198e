using Microsoft.Xna.Framework;

namespace Monster.Graphics
{
    /// <summary>
    /// The title shown at a level's title marker, drawn inside an open sprite batch with the blend
    /// state the caller set.
    /// </summary>
    public class GameLogo
    {
        private readonly Sprite logo;
        private readonly Sprite glow;

        public GameLogo(EngineSystem engine)
        {
            logo = engine.Sprites["Menu/game_logo"].Sprite;
            glow = engine.Sprites["Menu/game_logo_glow"].Sprite;
        }

        /// <summary>
        /// fade scales the whole logo; a positive glint adds the glow on top at that strength.
        /// </summary>
        public void Draw(BatchManager batches, Vector2 position, float glint, float fade)
        {
            logo.Draw(position, Color.Multiply(Color.White, fade));
            if (glint > 0)
                glow.Draw(position, Color.Multiply(Color.White, glint * fade));
        }
    }
}
