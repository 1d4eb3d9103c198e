/*
 * Draws the monster HUD's health bar cells, the four corner skill icons with key hints and an
 * energy bar, the interact prompt and tooltips, and plays a one-time death sound. DrawSkill reads
 * the blinking value that ProgressBlinking writes. DisplayTooltip starts tooltipTimeout, and while
 * it runs DrawInteract returns early, so the interact prompt and a tooltip never show together.
 * DrawInteract caches its translated prompt and rebuilds it only when the token, control variant,
 * input type or interactor changes.
 */
using System;
using System.Linq;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using ControlsLayouts = Monster.Engine.Input.ControlsLayouts;
using Monster.Engine.UI;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
    public partial class Monster
	{
		public partial class HUD
        {
            /// <summary>
            /// Highlight colors that DrawSkill blends into a skill's frame and background: a yellow
            /// pulse while in use, and a white or red flash after a successful or failed use.
            /// </summary>
            private static Color lockedFrameColor = new Color(74, 66, 54);
			private static Color lockedBackgroundColor = new Color(255, 255, 255);
			private static Color skillBeingUsedColor = new Color(255, 207, 12);
			private static Color skillTriggeredColor = new Color(255, 255, 255);
			private static Color skillFailureColor = new Color(255, 7, 15);
			private static Color frameColor = new Color(255, 255, 255);

            /// <summary>
            /// Draws max+1 cells, advancing position by ref so the caller continues after the bar.
            /// Cell i shows background sprite [1], then fill [0] scaled by clamp(current - i + 1).
            /// For current 2.5, cells 0 to 2 are full, cell 3 is half, and later cells are empty.
            /// </summary>
            private void DrawHealthBarCore(SpriteCollection defaultNode, SpriteCollection node, ref Vector2 position, float current, float burning, bool isBeingDamaged, Color color, int mid, int max, FastSpriteBatch batch)
			{
				if (isBeingDamaged || burning > 0f)
				{
					// The subtracted amount swings between 0 and 0.5 four times per unit of engine
					// time, so the last partly filled cell flickers while damaged or burning.
					current -= (float)EngineMath.QuickSin(game.Engine.time * MathHelper.TwoPi * 4d) * 0.25f + 0.25f;
				}
				for (int i = 0; i < mid; ++i)
				{
					node[1].Draw(position, color);
					node[0].Draw(position, Color.Multiply(color, EngineMath.Clamp(current - i + 1f, 0f, 1f)));
					position.X += node[0].Width;
				}
				// Cell mid uses defaultNode sprites instead of node, and the second loop resumes
				// at mid+1.
				defaultNode[1].Draw(position, color);
				defaultNode[0].Draw(position, Color.Multiply(color, EngineMath.Clamp(current - mid + 1f, 0f, 1f)));
				position.X += defaultNode[0].Width;
				for (int i = mid+1; i <= max; ++i)
				{
					node[1].Draw(position, color);
					node[0].Draw(position, Color.Multiply(color, EngineMath.Clamp(current - i + 1f, 0f, 1f)));
					position.X += node[0].Width;
				}
			}

            private void DrawSkills(BatchManager batches, Monster monster, int width, int height)
			{
				// Offensive and defensive use the current class color, while the two classless
				// skills use fixed colors. Only defensive passes usesEnergy. Each flip vector
				// picks a screen corner for its icon.
				var monsterColor = MonsterClassSkills.GetMonsterClassColor(monster.ClassSkills.CurrentClass);
				var backgroundHighlightColor = monsterColor * 0.5f;
				var frameHighlightColor = monsterColor;
				// Multiplying a Color by 0.5 also halves alpha, so alpha is restored to opaque.
				backgroundHighlightColor.A = 255;
				var controls = game.Engine.PlayerControls.monster;
				DrawSkill(batches, monster, backgroundHighlightColor, frameHighlightColor, skillOffensive, width, height, new Vector2(-1, 1), controls.offensive, offensiveSkillUpgradeAnimation.current, false);
				DrawSkill(batches, monster, backgroundHighlightColor, frameHighlightColor, skillDefensive, width, height, new Vector2(+1, 1), controls.defensive, defensiveSkillUpgradeAnimation.current, true);
				DrawSkill(batches, monster, backgroundClasslessColor, classlessColor, skillImpersonation, width, height, new Vector2(-1, -1), controls.impersonation, 0f, false);
				DrawSkill(batches, monster, backgroundClasslessColor, classlessColor, skillEcholocation, width, height, new Vector2(+1, -1), controls.roar, 0f, false);
			}

			private void DrawSkill(BatchManager batches, Monster monster, Color backgroundColor, Color frameColor, MonsterSkill skill, int width, int height, Vector2 flip, KeyCombinationEntryVariants skillKeys, float animation, bool usesEnergy)
			{
				if (skill == null)
					return;

				const float skillRetargetingFlashPeriod = 0.25f;
				const float skillRetargetingShakePower = 4f;
				// Fades from 1 to 0 over 0.25 seconds after use. At 0.1 seconds, 1 - 0.1/0.25 =
				// 0.6, giving a shake of 2.4 if the use failed.
				float cooldown = (float)Math.Max(0.0, 1.0 - skill.SecondsSinceLastUse / skillRetargetingFlashPeriod);
				float shake = cooldown > 0f && !skill.WasSuccessfullyUsed ? skillRetargetingShakePower * cooldown : 0f;

				// Squaring twice gives sin^4, which lies in 0 to 1, so an idle upgraded icon bobs
				// by up to 4 pixels. The upgrade animation must be at 0 for this to apply.
				if (skill.IsUpgraded && animation == 0f)
				{
					float upgradedHighlight = (float)EngineMath.QuickSin(batches.time * 10d);
					upgradedHighlight *= upgradedHighlight;
					shake -= Math.Max(animation, Math.Abs(upgradedHighlight * upgradedHighlight) * 4f);
				}

				const int bounce = 6;
				if (usesEnergy && chargeNotificationAnimation.current > 0f)
					shake -= bounce * chargeNotificationAnimation.current;

				const int shiftOnClassSwap = 4;
				if (classChangeAnimation.current > 0f)
					shake -= shiftOnClassSwap * EngineMath.PingPong01(animation, 0f, 6f);

				// The pivot sits at the flipped corner's edge. A negative shake times flip.Y moves
				// bottom icons up and top icons down.
				var pivot = new Vector2(width * (0.5f - 0.5f * flip.X), height * (0.5f + 0.5f * flip.Y) + shake * flip.Y ).ReturnRound();
				// Skill levels start at 1. Level 0 becomes -1, which selects the locked sprite at
				// index 0 and sets showTextButton, and that flag skips the key hint below.
				int skillLevel = monster.SkillLevels.GetSkillLevel(skill.upgradeType) - 1;
				SpriteCollection skillSet;
				bool showTextButton = false;
				if (skillLevel < 0)
				{
					skillSet = skill.LockedSprite;
					skillLevel = 0;
					showTextButton = true;
				}
				else
				{
					skillSet = skill.UnlockedSprite;
				}

				// The yellow pulse follows blinking, with the background at half strength.
				if (skill.IsBeingUsed)
				{
					frameColor = Color.Lerp(frameColor, skillBeingUsedColor, blinking);
					backgroundColor = Color.Lerp(backgroundColor, skillBeingUsedColor, blinking * 0.5f);
				}

				if (cooldown > 0f)
				{
					var highlight = skill.WasSuccessfullyUsed ? skillTriggeredColor : skillFailureColor;
					frameColor = Color.Lerp(frameColor, highlight, cooldown);
					backgroundColor = Color.Lerp(backgroundColor, highlight, cooldown);
				}

				const float upgradeHighlightDuration = 0.75f;
				// Once the upgrade animation passes 0.75, the frame turns toward white and the
				// background flickers.
				if (animation > upgradeHighlightDuration)
				{
					frameColor = Color.Lerp(frameColor, Color.White, animation);
					backgroundColor = Color.Lerp(backgroundColor, Color.White, (float)EngineMath.QuickSin(game.Engine.time * 4d * 10d) * 0.25f + 0.25f);
				}

				// skillLevel indexes the frame, background and icon collections, so each needs an
				// entry per level.
				var iconFrame = monsterSkillFrame[skillLevel];
				// Distance from the pivot to the frame's outer X edge, used to place the key hint
				// and energy bar beside the icon.
				var fixedButtonPosition = iconFrame.Width * (1f - iconFrame.FractionPivot.X);
				var batcher = game.Engine.Batches;
				if (!showTextButton)
				{
					skillButton.Begin(hintFont);
					skillKeys.GetCodeToGlyphedString(skillButton, game.Engine.Input.IsInputType(InputType.GAMEPAD));
					if (skill.isHeld)
						skillButton.Append(" ").Append(game.Engine.Localization.Translate(UILocalization.HUD_BUTTON_HOLD));

					// With flip.X = -1 the full text width is subtracted, so the hint ends left of
					// the icon. With +1 it starts to the right. Vertically it sits 17 pixels above
					// the pivot for bottom icons and 7 below for top ones.
					var keyPosition = pivot + new Vector2((flip.X - 1f) * skillButton.Measurement.X * 0.5f + flip.X * (fixedButtonPosition - 5f) * 1f, -flip.Y * 12f - 5f);
					if (usesEnergy)
						keyPosition.Y -= flip.Y * (float)Math.Floor(energyCellChargedMid.Height * 0.5);

					if (skill.IsUpgraded)
						skillButton.Draw(batches, keyPosition, Color.White);
					else
						skillButton.DrawFrame(batches, keyPosition, Color.White, cooldown > 0f || skill.IsBeingUsed ? 1ul : 0ul);
				}

				if (usesEnergy && monster.SkillLevels.IsAnyEnergyUsingSkillUnlocked())
				{
					var energyPosition = pivot;
					energyPosition.X += flip.X * (fixedButtonPosition - 8f);
					DrawEnergyBar(batches, monster, energyPosition, width, height, 1f);
				}

				flip *= 1f;
				// Background, frame, then icon, each mirrored by flip so every corner's art faces
				// inward.
				monsterSkillBackground[skillLevel].Draw(pivot, backgroundColor, flip.X, flip.Y);
				iconFrame.Draw(pivot, frameColor, flip.X, flip.Y);
				skillSet[skillLevel].Draw(pivot, frameColor, flip.X, flip.Y);
			}

            /// <summary>
            /// Starts the timeout during which DrawInteract shows nothing.
            /// </summary>
            public void DisplayTooltip(GlyphedString tooltip, float timeout = 0.1f)
			{
				this.tooltip = tooltip;
				tooltipTimeout.Set(timeout);
			}

            /// <summary>
            /// Holds cursor sprite state. Reset restores the first grab cursor, sprite index -1, no
            /// custom position and an angle of (1,0).
            /// </summary>
            private class CursorFeedback
			{
				private readonly HUD parent;

				public SpriteCollection spriteCollection;
				public int spriteIndex;
				public bool isCustomMousePosition;
				public Vector2 feedbackPosition;
				public Vector2 angle;

				public CursorFeedback(HUD parent)
				{
					this.parent = parent;
				}

				public void Reset()
				{
					spriteCollection = parent.grabCursor1;
					spriteIndex = -1;
					isCustomMousePosition = false;
					feedbackPosition.X = feedbackPosition.Y = 0f;
					angle.X = 1f;
					angle.Y = 0f;
				}
			}

			private void PlaySoundIfGameOver(bool isPlayerDead)
			{
				// wasDeadSoundPlayed latches after the first dead frame, so the sound plays once.
				if (isPlayerDead && !wasDeadSoundPlayed)
				{
					game.SoundSystem.PlayOneShot(Vector2.Zero, 1f, youAreKilled);
					wasDeadSoundPlayed = true;
				}
			}

            private void DrawInteract(BatchManager batches, int width, int height)
			{
				if (!tooltipTimeout.IsFinished)
					return; // "press [interact]..." should be suppressed if any other tooltip is displayed

				var controls = game.Engine.PlayerControls;
				bool isInteractionForGamepad = game.Engine.Input.IsInputType(InputType.GAMEPAD);
				// Update interaction UI string and keybind only on change
				if (!interactionToken.Equals(generatedInteractionToken)
					|| controls.CurrentVariant != generatedInteractionVariant
					|| isInteractionForGamepad != this.isInteractionForGamepad
					|| generatedInteractor.Value != interactor.Value
					|| (!interactor.IsValid && containsCustomTooltip))
				{
					// These stored values are what the next frame compares against.
					generatedInteractor = interactor;
					generatedInteractionToken = interactionToken;
					generatedInteractionVariant = controls.CurrentVariant;
					this.isInteractionForGamepad = isInteractionForGamepad;

					interactionTranslationContext.isGamepad = isInteractionForGamepad;
					interactionTranslationContext.Clear();

					// The prompt's parameter is the interact binding of whichever control variant
					// is active.
					if (generatedInteractionVariant == ControlsVariant.MONSTER)
						interactionTranslationContext.AddParameter(controls.monster.interact);
					else
						interactionTranslationContext.AddParameter(controls.human.interact);

					game.Engine.Localization.FeedTranslationToContext(interactionToken, interactionTranslationContext);

					// A valid interactor writes its own text into interactionString. The
					// containsCustomTooltip condition above forces one rebuild after it becomes
					// invalid.
					if (generatedInteractor.IsValid)
					{
						generatedInteractor.Value?._CustomInteractionUI_String(interactionString);
						containsCustomTooltip = true;
					}
					else
						containsCustomTooltip = false;
				}

				var font = game.Engine.Localization.DefaultFont;
				var size = interactionString.Measurement;

				// The prompt is centered horizontally, 48 pixels above the bottom edge.
				interactionString.Draw(batches, new Vector2(width * 0.5f - size.X * 0.5f, height - 48), Color.White);
			}

			private void DrawTooltip(BatchManager batches, int width, int height)
			{
				var font = game.Engine.Localization.DefaultFont;
				var size = tooltip.Measurement;

				tooltip.Draw(batches, new Vector2(width * 0.5f - MathF.Round(size.X * 0.5f), height - 48), Color.White);
			}

			private void ProgressAnimation()
			{
				// The shift halves the frame count, so the value advances every second physics
				// frame. For example, frame 7 gives 3.
				this.animation = game.Engine.CurrentPhysicsFrame >> 1;
			}

			private void ProgressBlinking(BatchManager batches)
			{
				// time modulo 8/60 stays below about 0.133, where sin is about 0.133, and 0.133
				// times 7.5 is about 1. So blinking ramps from 1 down to nearly 0 in a sawtooth
				// that repeats every 8/60 units of time.
				blinking = 1f - (float)Math.Sin(batches.time % (8.0 / 60.0)) * 7.5f;
			}
        }
    }
}
