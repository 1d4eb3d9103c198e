/*
 * Describes one fog, rain, cloud or snow region. It stores a rectangle, color, scroll direction,
 * speed, offset and type, plus the texture for that type. The owning FogSystem reads these values
 * through the properties to build static vertex batches, and it sorts regions by type so that
 * regions sharing a texture end up next to each other. Save data binds the same fields. The
 * texture is picked again in InitializeForLoad, because it is not saved.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;

namespace Monster.Gameplay.Objects
{
	public class Fog : GameObject, ISaveable
	{
		/// <summary>
		/// A cached delegate for List.Sort, so sorting does not create a new delegate each time.
		/// </summary>
		public static readonly Comparison<Fog> typeComparison = CompareTypes;

		private GameSystem game;
		private Texture2D fog;
		private FogType type;
		public int indexWithinBatch = -1;
		
		private FloatRect rect;
		private Color color;
		private Vector2 offset;
		private Vector2 direction;
		private Point speed, speedDirection;
		
		public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) {
			FogSystem objectSystem = new FogSystem();
			objectSystem.InitializeForLoad(game);
			return objectSystem;
		}
		
		/// <summary>
		/// Orders regions by the FogType enum value, which groups regions that use the same
		/// texture.
		/// </summary>
		private static int CompareTypes(Fog a, Fog b) => a.type.CompareTo(b.type);
		
		public Vector2 Direction {
			get { return direction; }
		}
		public Vector2 Offset {
			get { return offset; }
		}
		public Point Speed {
			get { return speed; }
		}
		public Point SpeedDirection {
			get { return speedDirection; }
		}
		public Color Color {
			get { return color; }
		}
		public FloatRect Rect {
			get { return rect; }
		}
		public FogType Type {
			get { return type; }
		}
		public Texture2D Texture {
			get { return fog; }
		}
		
		public Fog() {
		}
		public Fog Initialize(GameSystem game,
							  FloatRect rect,
							  Vector2 direction,
							  float windFactor,
							  Point speed,
							  Point speedDirection,
							  Vector2 offset,
							  Color color,
							  FogType type) {
			this.rect = rect;
			this.type = type;
			this.direction = direction;
			this.speed = speed;
			this.speedDirection = speedDirection;
			this.offset = offset;
			this.color = color;

			// The shared setup with the load path, so new and loaded regions get their texture the
			// same way.
			InitializeForLoad(game);
			return this;
		}
		public void InitializeForLoad(GameSystem game) {
			this.game = game;
			
			// Each type maps to one content texture. Content.Load is called once per region, and
			// regions of the same type load the same asset path.
			switch (type) {
				case FogType.LAYERS: this.fog = game.Engine.Content.Load<Texture2D>("Textures/Objects/Fog"); break;
				case FogType.RAIN: this.fog = game.Engine.Content.Load<Texture2D>("Textures/Objects/Rain"); break;
				case FogType.UNIFORM: this.fog = game.Engine.Content.Load<Texture2D>("Textures/Objects/UniformFog"); break;
				case FogType.CLOUDS: this.fog = game.Engine.Content.Load<Texture2D>("Textures/Objects/Clouds"); break;
				case FogType.SNOW: this.fog = game.Engine.Content.Load<Texture2D>("Textures/Objects/Snow"); break;
				// An unlisted type leaves the texture null, and the vertex batching in FogSystem
				// then treats it as one more texture group.
				default: break;
			}
		}

		/// <summary>
		/// All fields are bound before initialization, so type is already set when
		/// InitializeForLoad chooses the texture.
		/// </summary>
		public class Data : DataModel<Fog> {
			[BindData(DataBindMode.PRE_INIT)]
			public FloatRect rect;
			[BindData(DataBindMode.PRE_INIT)]
			public Color color;
			[BindData(DataBindMode.PRE_INIT)]
			public Point speed, speedDirection;
			[BindData(DataBindMode.PRE_INIT)]
			public Vector2 direction, offset;
			[BindData(DataBindMode.PRE_INIT)]
			public FogType type;
			
			public override void OnSave(DataInstances instances, Fog fog) {
				SaveData(instances, fog);
			}
			public override void OnLoad(DataInstances instances, GameSystem game, Fog fog) {
				LoadData(instances, game, fog);
			}
		}
	}
}
