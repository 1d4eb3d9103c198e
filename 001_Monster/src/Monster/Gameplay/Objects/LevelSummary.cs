/*
 * Draws an in-world panel that summarises one level's progress: the area name, rows for gates,
 * jars and optional items, an overall progress line, and three lights tinted to match. Initialize
 * stores the position, the area-name token and the level name, then calls InitializeForLoad, which
 * loads the sprites, places the lights and builds the visibility box from that position.
 * PostLevelLoad must run before Update, because Update depends on the isCurrentLevel flag it sets.
 * Update fetches the level info once, and for the level being played it replaces that info with
 * live data every frame. Draw, DrawOverlay and DrawText each return early when the box is off
 * camera; DrawText lays rows out top to bottom with one running offset.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Gameplay.Overworld;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using System;

namespace Monster.Gameplay.Objects
{
    public class LevelSummary : GameObject, ISaveable
    {
        /// <summary>
        /// Vertical step between text rows; every drawn row moves the running offset down by this
        /// amount.
        /// </summary>
        private const float lineHeight = 12;
        private const float columnWidth = 188;
        /// <summary>
        /// Panel width: the middle sprite is stretched to this width and the right sprite is placed
        /// at this x.
        /// </summary>
        private const float totalWidth = 228;
        /// <summary>
        /// Red marks a fully solved count, orange a partly solved one, and green the centered
        /// layout or an untouched optional item.
        /// </summary>
        private static Color red = new Color(220, 64, 64);
        private static Color green = new Color(120, 220, 120);
        private static Color orange = new Color(220, 160, 64);
        /// <summary>
        /// Middle of the first text row relative to position, (114, 6), used as the anchor for
        /// DrawCentered.
        /// </summary>
        private static Vector2 center = new Vector2(totalWidth, lineHeight) * 0.5f;
        private OverworldLevelInfo info;
        private bool isCurrentLevel;
        private bool isOverworld;
        private Localization loc;
        private AABB totalAABB;
        private SpriteCollection lockSprite;
        private Sprite glitch;
        private Sprite facilityLogo;
        private Sprite bgSpriteL, bgSpriteC, bgSpriteR;
        private Sprite spriteL, spriteC, spriteR;
        private Sprite spriteU, spriteD;
        private Light light1, light2, light3;
        /// <summary>
        /// Set by InitializeForLoad and cleared by Update once info has been fetched.
        /// </summary>
        private bool scheduledInfoUpdate;
        
        private Vector2 position;
        private LocToken areaName;
        private string name;
        private GameSystem game;

        /// <summary>
        /// Save model: info, position and name are bound before init, in orders 22 to 24, while
        /// areaName is converted by hand.
        /// </summary>
        public class Data : DataModel<LevelSummary>
        {
            [BindData(DataBindMode.PRE_INIT, order: 22)]
            public OverworldLevelInfo info;
            [BindData(DataBindMode.PRE_INIT, order: 23)]
            public Vector2 position;
            [BindData(DataBindMode.PRE_INIT, order: 24)]
            public string name;
            public string areaName;

            public override void OnSave(DataInstances instances, LevelSummary entity)
            {
                // The LocToken is saved as its token string and rebuilt in OnLoad with
                // LocToken.Create.
                areaName = entity.areaName.token;
                SaveData(instances, entity);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, LevelSummary entity)
            {
                entity.areaName = LocToken.Create(areaName);
                LoadData(instances, game, entity);
            }
        }

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new LevelSummarySystem();
            system.InitializeForLoad(game);
            return system;
        }

        /// <summary>
        /// position must already be set, because the three lights and totalAABB are computed from
        /// it.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            glitch = game.Engine.Sprites["Objects/level_summary_glitch"].Sprite;
            lockSprite = game.Engine.Sprites["Objects/level_summary_lock"];
            facilityLogo = game.Engine.Sprites["Objects/facility_logo"].Sprite;
            spriteU = game.Engine.Sprites["Objects/level_summary_u"].Sprite;
            spriteD = game.Engine.Sprites["Objects/level_summary_d"].Sprite;
            spriteL = game.Engine.Sprites["Objects/level_summary_l"].Sprite;
            spriteC = game.Engine.Sprites["Objects/level_summary_c"].Sprite;
            spriteR = game.Engine.Sprites["Objects/level_summary_r"].Sprite;
            bgSpriteL = game.Engine.Sprites["Objects/level_summary_bg_l"].Sprite;
            bgSpriteC = game.Engine.Sprites["Objects/level_summary_bg_c"].Sprite;
            bgSpriteR = game.Engine.Sprites["Objects/level_summary_bg_r"].Sprite;
            loc = game.Engine.Localization;
            // The lights sit at x 20, 114 and 208 along the panel, with 114 at the middle of the
            // 228-wide panel.
            light1 = game.Lighting.CreateLight(position + new Vector2(20, 32), 120, 32, Color.White);
            light2 = game.Lighting.CreateLight(position + new Vector2(114, 32), 120, 32, Color.White);
            light3 = game.Lighting.CreateLight(position + new Vector2(208, 32), 120, 32, Color.White);
            totalAABB = new AABB();
            // The box covers the panel's width and the left background's height, grows by 24, then
            // takes in each light's box, so culling keeps the panel drawn while its glow can still
            // reach the screen.
            totalAABB.Update(new FloatRect(position, new Vector2(totalWidth, bgSpriteL.Height)));
            totalAABB.Extend(24);
            totalAABB.UpdateAdd(light1.aabb);
            totalAABB.UpdateAdd(light2.aabb);
            totalAABB.UpdateAdd(light3.aabb);
            // Defers reading the level info to Update, which waits for a suitable frame.
            scheduledInfoUpdate = true;
        }

        public LevelSummary Initialize(GameSystem game, Vector2 position, string areaName, string name)
        {
            this.position = position;
            this.areaName = LocToken.Create(areaName);
            this.name = name;
            InitializeForLoad(game);

            return this;
        }

        /// <summary>
        /// Call this after the level has loaded; Update and DrawText read both flags.
        /// </summary>
        public void PostLevelLoad()
        {
            isCurrentLevel = name.Equals(game.Level.Name);
            isOverworld = OverworldState.IsLevelOverworld(name);
        }
        public void Update()
        {
            // While the player is completely squeezed, the fetch is retried each frame until it
            // can run.
            if (scheduledInfoUpdate && !game.Level.Players.Player.IsCompletelySqueezed)
            {
                info = game.Overworld.GetLevelInfo(name);
                scheduledInfoUpdate = false;
            }

            // The level being played shows live progress from game.Level rather than the stored
            // snapshot, so this assignment repeats every update.
            if (isCurrentLevel)
                info = game.Level.OverworldInfo;
        }
        public void Draw(BatchManager batches)
        {
            if (!game.Camera.IsVisible(totalAABB))
                return;

            DrawSprite(batches, bgSpriteL, bgSpriteC, bgSpriteR);
        }

        public void DrawOverlay(BatchManager batches)
        {
            if (!game.Camera.IsVisible(totalAABB))
                return;

            // Cycles from 0 to 1 every 4 time units; time 6.0 gives (6 % 4) * 0.25 = 0.5, which
            // puts the glitch band 34 units down.
            var progress = (float)((batches.time%4)*0.25);

            glitch.Draw(position + new Vector2(0, 68 * progress), new Color(1, 1, 1, 1), new Vector2(totalWidth, glitch.Height));
            DrawSprite(batches, spriteL, spriteC, spriteR);

            spriteU.DrawRotated(position + new Vector2(totalWidth * 0.5f, 0), new Vector2(0, -1), Color.White, extrudeDirection: -1);
            spriteD.DrawRotated(position + new Vector2(totalWidth * 0.5f, 0), new Vector2(0, -1), Color.White, extrudeDirection: -1);
        }

        /// <summary>
        /// Three-part strip: left at position, centre stretched across totalWidth, right at x 228.
        /// </summary>
        private void DrawSprite(BatchManager batches, Sprite left, Sprite center, Sprite right)
        {
            left.Draw(position, Color.White);
            center.Draw(position, Color.White, new Vector2(totalWidth, center.Height));
            right.Draw(position + new Vector2(totalWidth, 0), Color.White);
        }

        public void DrawText(BatchManager batches)
        {
            if (!game.Camera.IsVisible(totalAABB))
                return;

            var offset = position;
            var builder = game.Engine.tmpString.Clear();
            var totalSolved = info.TotalSolved;
            var totalCount = info.TotalCount;
            // isCentered picks the compact layout, which shows only the area name, the progress
            // token and two logos.
            var progressToggle = info.GetProgressToken(isOverworld, out var isCentered);
            var font = loc.DefaultFont;

            // In the compact layout the area name moves down one row.
            if (isCentered) offset.Y += lineHeight;
            DrawCentered(batches, loc.Translate(areaName), offset + center, isCentered ? green : totalSolved == totalCount ? red : orange);
            offset.Y += lineHeight;

            var physicsLerp = game.Engine.CurrentPhysicsFrame;

            if (isCentered)
            {
                light1.color = green;
                light2.color = green;
                light3.color = green;
                offset.Y += lineHeight;
                DrawCentered(batches, loc.Translate(progressToggle), offset + center, green);

                // Logo x is half the logo width plus 3, floored, and the right logo mirrors it
                // from the far edge; for a logo 20 wide that gives x 13 and x 215.
                var leftLogoCenter = new Vector2(facilityLogo.Width * 0.5f + 3, 32).ReturnFloor();
                var rightLogoCenter = new Vector2(totalWidth - leftLogoCenter.X, leftLogoCenter.Y);
                facilityLogo.Draw(position + leftLogoCenter, green);
                facilityLogo.Draw(position + rightLogoCenter, green);
            }
            else
            {
                // Each category with zero items drops a row, and the block shifts down half a row
                // per missing row before and after, which keeps the remaining rows centred; with
                // no jars and no optionals that is 12 above and 12 below.
                int vanishingItems = 0;
                int vanishingItemsOffset = 0;
                if (info.optionalsCount == 0) vanishingItems++;
                if (info.goalsCount == 0) vanishingItems++;
                if (info.jarsCount == 0) vanishingItems++;
                if (vanishingItems > 0)
                {
                    vanishingItemsOffset = (int)(lineHeight * vanishingItems * 0.5f);
                    offset.Y += vanishingItemsOffset;
                }
                if (info.goalsCount > 0)
                    DrawPercents(ref offset, batches, PlayerLocalization.LEVEL_GATES, builder, info.goalsOpened, info.goalsCount);
                if (info.jarsCount > 0)
                    DrawPercents(ref offset, batches, PlayerLocalization.LEVEL_JARS, builder, info.jarsSolved, info.jarsCount);

                if (info.optionalsCount > 0)
                {
                    // Any solved optional turns the row red, and lockSprite uses frame 0 while
                    // none are solved and frame 1 otherwise.
                    var optionalColor = info.optionalsSolved > 0 ? red : green;
                    batches.DrawText(font, loc.Translate(PlayerLocalization.LEVEL_OPTIONAL), offset + new Vector2(4, 0), optionalColor);
                    lockSprite[Math.Min(1, info.optionalsSolved)].Draw(offset + new Vector2(192, 0), optionalColor);
                    offset.Y += lineHeight;
                }
                if (vanishingItems > 0) offset.Y += vanishingItemsOffset;

                var color = totalSolved == totalCount ? red : orange;
                var translation = loc.Translate(progressToggle);
                builder.Clear();
                builder.Append(translation);
                // Overworld entries show only the translated token, while other levels append the
                // total percentage, as in "label (75%)".
                if (!isOverworld)
                    builder.Append(" (").Append(info.TotalProgress).Append("%)");

                DrawCentered(batches, builder, offset + center, color);
                light1.color = color;
                light2.color = color;
                light3.color = color;
            }

            // Each frame the lights are drawn with the colour chosen above.
            game.Lighting.DrawLight(light1);
            game.Lighting.DrawLight(light2);
            game.Lighting.DrawLight(light3);
        }

        /// <summary>
        /// Draws the label at x 4 and a whole-number percentage at x 192, then moves pos down one
        /// row. Integer division rounds down, so 2 of 3 gives 66%. A zero count shows "???%". The
        /// colour is red only when everything is solved.
        /// </summary>
        private void DrawPercents(ref Vector2 pos, BatchManager batches, LocToken name, GarbageFreeString str, int totalSolved, int totalCount)
        {
            str.Clear().Append(loc.Translate(name));
            var color = totalCount == totalSolved ? red : orange;
            var font = loc.DefaultFont;

            batches.DrawText(font, str, pos + new Vector2(4, 0), color);
            if (totalCount > 0)
            {
                var totalPercentage = (totalSolved * 100) / totalCount;
                str.Clear().Append(totalPercentage).Append("%");
            }
            else
            {
                str.Clear().Append("???%");
            }

            batches.DrawText(font, str, pos + new Vector2(192, 0), color);
            pos.Y += lineHeight;
        }

        /// <summary>
        /// The anchor and the half text size are floored separately, so the text lands on whole
        /// pixels.
        /// </summary>
        private void DrawCentered(BatchManager batches, string text, Vector2 position, Color color)
        {
            var font = loc.DefaultFont;
            var size = font.MeasureString(text);

            position = position.ReturnFloor();
            position -= (size*0.5f).ReturnFloor();

            batches.DrawText(font, text, position, color);
        }

        /// <summary>
        /// Same centring for a GarbageFreeString, so the progress line built in DrawText needs no
        /// new string.
        /// </summary>
        private void DrawCentered(BatchManager batches, GarbageFreeString text, Vector2 position, Color color)
        {
            var font = loc.DefaultFont;
            var size = font.MeasureString(text);

            position = position.ReturnFloor();
            position -= (size*0.5f).ReturnFloor();

            batches.DrawText(font, text, position, color);
        }
    }
}
