/*
 * Toggles an armor state on the monster while the button is held. A fresh press with charge
 * available sets parent.isArmored and starts the skill. Update turns the armor off again, with
 * rubble bursting from every node, when charge runs out, when the button is released after the 0.5
 * turn-on window, or when isArmored is no longer set. Draw overlays an armor sprite on each node,
 * and the sprite stage grows with charge. Save and Load carry only the active flag.
 */
using Microsoft.Xna.Framework;
using Monster.Graphics;
using Monster.SaveState;
using System;
using Monster.Engine;
using Monster.Common;
using Monster.Engine.Input;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
	public partial class Monster
	{
		public class KeratosisSkill : MonsterSkill
		{
			public KeratosisSkill(GameSystem game, Monster parent) : base(game, parent, SkillUpgradeType.EXTERMINATOR_DEFENSIVE, true)
			{
				turnOnProcess = new TimeTracker(game.Engine, 0.5f);
				skillOnSound = game.SoundSystem.FindSoundDescription("sounds/skills/keratosis_on");
				skillOffSound = game.SoundSystem.FindSoundDescription("sounds/skills/keratosis_off");
				unlockedSprite = game.Engine.Sprites["Menu/skill_keratosis"];
				keratosisArmor = game.Engine.Sprites["Monsters/keratosis_armor"];
			}

			public override void Update(Engine.Controller controller, bool trigger, bool auxTrigger)
			{
				// Losing the upgrade while active turns the skill off and clears isArmored.
				if (parent.SkillLevels.GetSkillLevel(SkillUpgradeType.EXTERMINATOR_DEFENSIVE) == 0)
				{
					if (isBeingUsed)
					{
						parent.isArmored = false;
						StopUsing();
					}
					return;
				}

				// During a camera sweep the input is frozen at last frame's value, so no press or
				// release edge is seen.
				if (IsCameraSweep())
					trigger = oldTrigger;

				if (trigger && !oldTrigger && !isBeingUsed)
				{
					if (IsAnyChargeLeft)
					{
						parent.isArmored = true;

						// vibration
						game.Engine.Input.PlayVibration(VibrationCurves.keratosis, 0, 0, 1.0f);

						turnOnProcess.Set();
						UseSuccessfully();
					}
					else { UseUnsuccessfullyNoAmmo(); }
				}

				if (isBeingUsed)
				{
					// turnOnProcess keeps the armor on for at least 0.5, even after a quick tap.
					if (!IsAnyChargeLeft || (!trigger && turnOnProcess.IsFinished) || !parent.isArmored)
					{
						parent.isArmored = false;

						game.Engine.Input.PlayVibration(VibrationCurves.keratosisOff, 0, 0, 1.0f);

						for (int i = 0, c = parent.allNodes.Count; i < c; i++)
						{
							Vector2 pos = parent.allNodes[i].SinglePointBody.center.Position;
							game.AllParticles.Rubble.Explode(pos, 6, 5, Vector2.Zero, new Microsoft.Xna.Framework.Color(1.0f, 0.8f, 0.8f), 1.0f, 1.0f);
						}

						StopUsing();
					}
				}

				oldTrigger = trigger;
			}

			public override void Draw(Engine.Controller controller, Graphics.BatchManager batches)
			{
				if (isBeingUsed)
				{
					batches.layers.BeginLayer(BatchLayer.MIDGROUND_0);

					int charge = parent.SkillLevels.charge;
					// The stage is 3·(charge − 1)/240, scaled by the time since lastUsed capped at
					// 1, then clamped to the sprite count. For example, charge 161 a second after
					// use gives stage 2.
					int state = EngineMath.Clamp((int)(3 * (charge - 1) * (1.0f / 240) * Math.Min(1.0, batches.time - lastUsed)), 0, keratosisArmor.Count - 1);

					for (int i = 0, c = parent.allNodes.Count; i < c; i++)
					{
						MonsterNode node = parent.allNodes[i];
						Vector2 normal = node.ConnectionNormal;
						Vector2 pos = node.SinglePointBody.center.Interpolate(batches.lerp);

						keratosisArmor[state].DrawRotated(pos, normal, Color.White);
					}

					batches.layers.EndLayer();
				}
			}

			public override void Reset()
			{
				if (isBeingUsed)
				{
					parent.isArmored = false;
					StopUsing();
				}
			}

			private readonly SpriteCollection keratosisArmor;
			private readonly TimeTracker turnOnProcess;
			/// <summary>
			/// Holds last frame's trigger for press-edge detection.
			/// </summary>
			private bool oldTrigger;

			public KeratosisSkillData Save(DataInstances instances)
			{
				return new KeratosisSkillData()
				{
					isBeingUsed = this.isBeingUsed,
				};
			}

			public void Load(DataInstances instances, ref KeratosisSkillData data)
			{
				this.isBeingUsed = data.isBeingUsed;
			}

			public struct KeratosisSkillData
			{
				public bool isBeingUsed;
			}
		}
	}
}
