/*
 * Spreads a monster's taunt through pipe tiles in the level and shows it as moving markers and
 * pulsing sound sources. Originate seeds one-tile-per-step cells in the pipe tiles around every
 * second monster node, while OriginateNoSpread only places a source at the monster. Update must
 * run once per physics frame: it advances the cells, turns each finished cell into a source with a
 * sound, and ages the sources. Draw reads the same two lists, so it shows whatever state the last
 * Update left.
 */
using System;
using System.Collections.Generic;
using Monster.Engine;
using Monster.Graphics;
using Monster.Sounds;
using Monster.Scene;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
	public class MonsterTauntSystem
	{
		private readonly Sprite visualSprite;
		private readonly Sprite traversingSprite;
		private readonly SoundDescription[] soundDescriptions;
		private readonly SoundDescription[] pipeSoundDescriptions;
		private readonly GameSystem game;
		private readonly PlayerManager manager;

		/// <summary>
		/// Tile centres already seeded during the current Originate call, shared by all nodes so
		/// overlapping neighbourhoods seed each tile once; cleared at the start of each call.
		/// </summary>
		private readonly HashSet<Vector2> occupiedPositions = new HashSet<Vector2>();
		/// <summary>
		/// Tiles that hold a source made from a finished cell, so each tile gets one source and one
		/// pipe sound until that source expires.
		/// </summary>
		private readonly HashSet<Vector2> occupiedTauntSources = new HashSet<Vector2>();
		private readonly List<TauntCell> tauntCells = new List<TauntCell>(128);
		private readonly List<TauntSource> tauntSources = new List<TauntSource>(64);

		public MonsterTauntSystem(GameSystem game, PlayerManager manager)
		{
			this.game = game;
			this.manager = manager;
			this.soundDescriptions = new SoundDescription[]{
				game.SoundSystem.FindSoundDescription("sounds/monster/taunt"),
				game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_roar"),
			};

			this.pipeSoundDescriptions = new SoundDescription[]{
				game.SoundSystem.FindSoundDescription("sounds/monster/taunt_pipes"),
				game.SoundSystem.FindSoundDescription("sounds/dark_biomass/db_roar"),
			};

			visualSprite = game.Engine.Sprites["Objects/sound_visual"].Sprite;
			traversingSprite = game.Engine.Sprites["Objects/sound_traversing"].Sprite;
		}

		public void OriginateNoSpread(Monster monster, TauntType roar)
		{
			// The array is indexed by the numeric roar value, and it has two entries, so only 0
			// and 1 are valid.
			game.AISoundSystem.PlayOneShot(monster.CurrentPosition,
										   aiAttenuation: 1f,
										   volume: 1f,
										   soundDescription: soundDescriptions[(byte)roar],
										   soundType: AISoundType.SCARING_TAUNT);
			tauntSources.Add(new TauntSource
			{
				position = monster.CurrentPosition,
				roar = roar,
				life = 100,
			});
		}

		public void Originate(Monster monster, TauntType roar)
		{
			occupiedPositions.Clear();
			List<MonsterNode> chain = monster.allNodes;

			// Steps by two, so only every second node seeds cells.
			for (int i = 0, max = chain.Count; i < max; i += 2)
			{
				Vector2 pos = chain[i].Position;
				// Snaps the node to the centre of its 16-unit tile; with invTileSize at 1/16, x =
				// 37 floors to 2 and becomes (2 + 0.5) * 16 = 40.
				pos = new Vector2((MathF.Floor(pos.X * Level.invTileSize) + 0.5f) * 16, (MathF.Floor(pos.Y * Level.invTileSize) + 0.5f) * 16);
				SeedCells(pos, roar);
			}
		}

		private void SeedCells(Vector2 position, TauntType roar)
		{
			var backLayer = game.Level.BackgroundLayer;
			var foreLayer = game.Level.ForegroundLayer;

			// Covers the 7x7 block of tiles around the node, skipping the centre, so up to 48
			// tiles are tried.
			for (int yi = -3; yi <= 3; yi++)
			{
				for (int xi = -3; xi <= 3; xi++)
				{
					if (xi == 0 && yi == 0)
						continue;

					Vector2 npos = position + new Vector2(xi, yi) * 16;
					if (occupiedPositions.Contains(npos))
						continue;

					occupiedPositions.Add(npos);

					// The sign gives the outward direction from the node; in the centre row or
					// column one component is 0.
					int x = Math.Sign(xi);
					int y = Math.Sign(yi);

					Vector3 pipeDir = Vector3.Zero;

					bool success = GetFittingDirectionPipe(npos, foreLayer, x, y, ref pipeDir);
					if (!success)
						success = GetFittingDirectionPipe(npos, backLayer, x, y, ref pipeDir);

					if (!success)
						continue;

					// A life of 48 allows at most 48 steps. An offset taken from the current frame
					// makes the first step come 3 frames later and then every 4 frames.
					SpawnCell(npos, new Vector2(pipeDir.X, pipeDir.Y), roar, game.Engine.CurrentPhysicsFrame, 48);

					// A Z of 1 marks a pipe that continues both ways, so a second cell walks in
					// the opposite direction.
					if (pipeDir.Z == 1)
						SpawnCell(npos, new Vector2(-pipeDir.X, -pipeDir.Y), roar, game.Engine.CurrentPhysicsFrame, 48);
				}
			}
		}

		public void Update()
		{
			ulong frame = game.Engine.CurrentPhysicsFrame;
			Layer backLayer = game.Level.BackgroundLayer;
			Layer foreLayer = game.Level.ForegroundLayer;

			// The count is taken once, so cells added by branching are first stepped on the next
			// frame. Each removal lowers max and leaves i unchanged, so the shifted next cell is
			// still visited.
			for (int i = 0, max = tauntCells.Count; i < max;)
			{
				var cell = tauntCells[i];
				bool shouldRemove = true;

				if (cell.life > 0)
				{
					// Each cell moves one tile per 4 frames, in its own phase set by frameOffset.
					if ((frame - cell.frameOffset) % 4 == 3)
					{
						Vector2 npos = cell.position + cell.propagationDirection * 16;

						cell.life--;
						Vector3 pipeDir = Vector3.Zero;

						bool success = GetPipe(npos, cell.propagationDirection, foreLayer, ref pipeDir);
						if (!success)
							success = GetPipe(npos, cell.propagationDirection, backLayer, ref pipeDir);

						if (success)
						{
							cell.position = npos;
							cell.propagationDirection = new Vector2(pipeDir.X, pipeDir.Y);
							if (pipeDir.Z == 1)
								SpawnCell(cell.position, -cell.propagationDirection, cell.roar, cell.frameOffset, cell.life);
							shouldRemove = false;
						}

						// TauntCell is a struct, so the changed copy has to be written back into
						// the list.
						tauntCells[i] = cell;
					}
					else
					{
						shouldRemove = false;
					}
				}

				if (!shouldRemove)
				{
					i++;
					continue;
				}

				// A cell that runs out of life or off the pipe becomes a source at its last tile.
				// This happens only inside the camera's chamber bounds and where no source exists
				// yet.
				if (game.Camera.ChamberBounds.Contains(cell.position) && !occupiedTauntSources.Contains(cell.position))
				{
					tauntSources.Add(new TauntSource
					{
						position = cell.position,
						roar = cell.roar,
						life = 100,
					});

					game.SoundSystem.PlayOneShot(cell.position, 1, pipeSoundDescriptions[(byte)cell.roar]);
					occupiedTauntSources.Add(cell.position);
				}

				tauntCells.RemoveAt(i);
				max--;
			}

			// A source starting at life 100 counts down over 100 updates and is removed on the
			// next one.
			for (int i = 0, max = tauntSources.Count; i < max;)
			{
				var src = tauntSources[i];

				if (src.life > 0)
				{
					src.life--;
					tauntSources[i] = src;
					i++;
					continue;
				}

				// Sources from OriginateNoSpread are never registered, so the check skips them.
				if (occupiedTauntSources.Contains(src.position))
					occupiedTauntSources.Remove(src.position);

				tauntSources.RemoveAt(i);
				max--;
			}
		}

		private void SpawnCell(Vector2 position, Vector2 propagationDirection, TauntType roar, ulong offset, byte life)
		{
			var cell = new TauntCell
			{
				life = life,
				roar = roar,
				frameOffset = (byte)(offset % 4),
				position = position,
				propagationDirection = propagationDirection
			};
			tauntCells.Add(cell);

		}

		/// <summary>
		/// Succeeds only when the tile is a pipe and the pipe accepts the incoming direction;
		/// pipeDir then holds the outgoing direction.
		/// </summary>
		private bool GetPipe(Vector2 position, Vector2 direction, Layer layer, ref Vector3 pipeDir)
		{
			if (layer.GetTileFromPosition(position, out LayerTileData data, out _, out _))
			{
				if (!TileData.IsPipe(data.typeInt))
					return false;

				if (TileData.GetPipeDirection((int)direction.X, (int)direction.Y, data.typeInt, out Vector3 recievedDir))
				{
					pipeDir = recievedDir;
					return true;
				}

				return false;
			}
			return false;
		}
		/// <summary>
		/// Tries the horizontal component first and falls back to the vertical one, so a diagonal
		/// neighbour enters the pipe sideways when it can.
		/// </summary>
		private bool GetFittingDirectionPipe(Vector2 position, Layer layer, int x, int y, ref Vector3 pipeDir)
		{
			if (layer.GetTileFromPosition(position, out LayerTileData data, out _, out _))
			{
				if (!TileData.IsPipe(data.typeInt))
					return false;

				if (TileData.GetPipeDirection(x, 0, data.typeInt, out Vector3 recievedDir))
				{
					pipeDir = recievedDir;
					return true;
				}
				if (TileData.GetPipeDirection(0, y, data.typeInt, out recievedDir))
				{
					pipeDir = recievedDir;
					return true;
				}

				return false;
			}
			return false;
		}

		public void Draw(BatchManager batches)
		{
			// Maps the sine into 0..1, so every source pulses together.
			float osc = ((float)EngineMath.QuickSin(batches.time * 113) * 0.5f + 0.5f);

			for (int i = 0, max = tauntCells.Count; i < max; i++)
			{
				var cell = tauntCells[i];

				// The phase 0..3 places the marker 0, 4, 8 or 12 units toward the next tile, so
				// motion looks smooth between steps.
				ulong iter = (game.Engine.CurrentPhysicsFrame - cell.frameOffset) % 4;

				traversingSprite.DrawRotated(cell.position + cell.propagationDirection * 16 * iter * 0.25f, cell.propagationDirection, Color.White);
			}

			// One random angle per frame is shared by all sources.
			float ang = game.Random.NextFloatRange(0, MathHelper.TwoPi);
			Vector2 dir = new Vector2((float)EngineMath.QuickCos(ang), (float)EngineMath.QuickSin(ang));

			for (int i = 0, max = tauntSources.Count; i < max; i++)
			{
				var src = tauntSources[i];

				// Size shrinks with remaining life; life 50 at the peak of osc gives a scale of
				// 0.5.
				float scale = (src.life * 0.01f) * osc;

				visualSprite.DrawRotated(src.position, dir, Color.White, scale);
			}
		}

		private struct TauntCell
		{
			public TauntType roar;
			public Vector2 position;
			public Vector2 propagationDirection;
			public byte frameOffset, life;
		}

		private struct TauntSource
		{
			public TauntType roar;
			public Vector2 position;
			public byte life;
		}
	}
}
