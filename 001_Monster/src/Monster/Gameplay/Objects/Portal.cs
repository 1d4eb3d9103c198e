/*
 * Portals that carry the monster to a linked portal. A static physics point near the door reacts
 * to the monster's body nodes. A qualifying touch squeezes the monster into this portal's center
 * and releases it at the target's center. Manual portals fire only on the portal interaction
 * request, while automatic ones fire when the monster pushes against their direction from the
 * correct side. InitializeForLoad rebuilds the sprites, center and body from the saved position,
 * direction, flag and color.
 */
using Microsoft.Xna.Framework;

using Monster.Common;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Engine;
using Monster.Sounds;
using Monster.Graphics;
using Monster.Gameplay.Logic.Nodes;

namespace Monster.Gameplay.Objects
{
    public class Portal : GameObject, ISaveable
    {
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) {
            var system = new PortalSystem();
            system.InitializeForLoad(game);
            return system;
        }

        private Portal target;
        private Vector2 position;
        private Vector2 centerPosition;
        private Vector2 automaticDirection;
        private Sprite portalDoor;
        private Sprite portalClosed;
        private Sprite portalDoorForeground;
        private Sprite portalDoorIllumination;
        private Color lightColor;
        private GameSystem game;
        private SinglePointBody body;
        private bool isAutomatic;

        public Vector2 PortalDirection => -automaticDirection;
        public bool DisplayHint => isAutomatic;

        public Portal() { }

        public Portal Initialize(GameSystem game, Vector2 position, Vector2 automaticDirection, bool isAutomatic, Color lightColor) {
            this.position = position;
            this.isAutomatic = isAutomatic;
            // Limited with Clamp(1) before storage; the center shift, the side test and the
            // drawing all use this stored vector.
            this.automaticDirection = automaticDirection.Clamp(1);
            this.lightColor = lightColor;
            InitializeForLoad(game);
            return this;
        }

        /// <summary>
        /// Shared by new and restored portals: centerPosition and body are not saved fields, so
        /// both are rebuilt here from position.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            portalDoor = isAutomatic ? game.Engine.Sprites["Objects/portal_side_bg"].Sprite : game.Engine.Sprites["Objects/portal"].Sprite;
            portalClosed = game.Engine.Sprites["Objects/portal_closed"].Sprite;
            portalDoorForeground = game.Engine.Sprites["Objects/portal_side"].Sprite;
            portalDoorIllumination = game.Engine.Sprites["Objects/portal_side_illumination"].Sprite;

            // The center sits 40% of the door sprite's height above position; a 50-pixel-tall
            // sprite puts it 20 units higher.
            centerPosition = position - new Vector2(0, portalDoor.Height * 0.4f);

            body = new SinglePointBody(game.Physics, new PhysicalPoint(centerPosition), 16f, 1f) {
                collisionFlags = CollisionMask.INTERACTIVE,
                collideWith = CollisionMask.BIOMASS,
                sponge = 0, repel = 0,
                restitution = 0,
                IsDynamic = false,
                userData = this,
            };
            body.Activate();
            // The body was placed before this shift, so the trigger stays at the door while the
            // squeeze and exit point moves 32 units along automaticDirection.
            if (isAutomatic) centerPosition += automaticDirection * 32;

            if (isAutomatic) body.OnCollision += Body_OnCollisionAutomatic;
            else body.OnCollision += Body_OnCollision;
        }


        /// <summary>
        /// An empty or null name leaves target unchanged. A name that finds nothing or a non-portal
        /// sets target to null and logs an error, and traversal then never runs.
        /// </summary>
        public void ConnectTo(string portalName) {
            if(portalName == null || portalName.Length == 0) return;
            target = this.game.Level.FindObject(portalName) as Portal;
            if (target == null) {
                Out.Error($"The target {portalName} is null or not a portal.");
            }
        }

        public void Update()
        {

        }

        public void Draw(BatchManager batches)
        {
            portalDoor.Draw(position, isAutomatic? lightColor: Color.White, isAutomatic ? automaticDirection.X : 1, 1);
            if (target == null && !isAutomatic) {
                portalClosed.Draw(position);
            }
        }

        public void DrawForeground(BatchManager batches) {
            if(isAutomatic) portalDoorForeground.Draw(position, Color.White, automaticDirection.X, 1);
        }

        public void DrawAdditive(BatchManager batches) {
            if (isAutomatic) portalDoorIllumination.Draw(position, lightColor, automaticDirection.X, 1);
        }


        private void Body_OnCollisionAutomatic(BodyCollision collision) {
            if (!(collision.b.userData is MonsterNode monsterNode)) return;
            var monster = monsterNode.parent;
            if (monster == null) {
                return;
            }
            
            // Needs a target, a propel direction opposing automaticDirection (dot below -0.5), the
            // monster on the far side of the center, and no squeeze already in progress. With
            // direction X 1 and center X 100, a monster at X 90 gives (90-100)*1 = -10 and passes.
            if (target != null && monster != null && Vector2.Dot(monster.GetPropelDirection(), automaticDirection) < -0.5f && (monster.CurrentPosition.X - centerPosition.X) * automaticDirection.X < 0 && !monster.IsSqueezing) {
                TraverseMonster(monster);
            }
        }

        private void Body_OnCollision(BodyCollision collision) {
            if (!(collision.b.userData is MonsterNode monsterNode)) return;
            
            // Manual portals wait until the touching monster requests the portal interaction.
            if (target != null && monsterNode != null && monsterNode.parent.WantsToPerformExternalInteraction(PlayerLocalization.INTERACTION_PORTAL)) {
                TraverseMonster(monsterNode.parent);
            }
        }

        /// <summary>
        /// SqueezeTo runs first to pull the monster into this portal's center; AutoUnsqueeze then
        /// releases it at the target's center. Automatic portals pass 0.5 and 10, manual ones -1
        /// and 30.
        /// </summary>
        private void TraverseMonster(Monster monster) {
            monster.SqueezeTo(centerPosition, isAutomatic ? 0.5f : -1, 1.4f, false);
            monster.AutoUnsqueeze(target.centerPosition, isAutomatic ? 10 : 30);
        }

#region Save
        public class Data : DataModel<Portal>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 22)] public Vector2 position;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)] public Ref target;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)] public bool isAutomatic;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)] public Vector2 automaticDirection;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)] public Color lightColor;

            public override void OnSave(DataInstances instances, Portal entity) {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, Portal entity) {
                LoadData(instances, game, entity);
            }
        }
#endregion
    }
}
