/*
 * Draws the monster's on-screen HUD: the class and health bar with fire-resistance nodes, the
 * energy bar, aim and grab cursors, interaction hints, tooltips and a full-screen class-change
 * flash. Update compares the monster's charge, class and last failed-skill time with cached copies
 * and sets SweepFloat animations to 1 when they change. Draw then advances those animations,
 * leaves early when the monster is dead, the level is completed or there is no controller, and
 * fills a shared CursorFeedback that DrawAim reads. ControllerAim keeps current and previous aim
 * positions so drawing can interpolate between them. The file also holds Monster's bomb-target
 * overrides, its equality method and a saveable damager object that takes its affiliation from a
 * parent monster.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using System;

namespace Monster.Gameplay.Objects
{
	public partial class Monster : GameObject, SaveState.ISaveable, IEquatable<Monster>
	{
		public partial class HUD
		{
			private const float unsuccessfulSkillFadeDuration = 1f;

			private readonly GameSystem game;

			private readonly PlayerManager manager;

			private SpriteFont messageFont;
			private SpriteFont hintFont;

			/// <summary>
			/// Bit 1 of this counter picks one of the two chamber-cursor frames, so the frame
			/// changes every two steps of the counter.
			/// </summary>
			private ulong animation;
			private float blinking;
			/// <summary>
			/// Engine time saved when the max charge changes, a skill use fails or the skill set
			/// changes.
			/// </summary>
			private double blinkingOffset;
			/// <summary>
			/// Written from outside and by DrawImpersonation before DrawInteract runs.
			/// </summary>
			public LocToken interactionToken;
			public Handle interactor;
			public bool containsCustomTooltip;
			private bool wasDeadSoundPlayed;

			private readonly GlyphedString skillButton;

			private readonly GlyphedString interactionString;
			private readonly GlyphedStringTranslationContext interactionTranslationContext;
			private bool isInteractionForGamepad;

			private GlyphedString tooltip;
			/// <summary>
			/// Draw shows the tooltip until this timer finishes, then sets tooltip to null.
			/// </summary>
			private readonly TimeTracker tooltipTimeout;

			private readonly SoundDescription youAreKilled;

			private readonly Sprite aimCursor;
			private readonly SpriteCollection grabCursor1, grabCursor2, grabCursor3;
			private readonly SpriteCollection chamberCursor;

			/// <summary>
			/// Reset at each Draw, filled with grab or portal cursor data, then read by DrawAim.
			/// </summary>
			private readonly CursorFeedback feedback;

			private readonly Sprite energyCellLevelSeparator;
			private readonly Sprite energyCellChargedMid,
				energyCellChargedRight,
				energyCellDischargedMid,
				energyCellDischargedRight,
				energyCellAnimationMid,
				energyCellAnimationRight;

			private readonly Sprite killNotificationSprite;
			private readonly SweepFloat chargeNotificationAnimation;
			private readonly SweepFloat skillUsedUnsuccessfullyAnimation;

			private Vector2 energyCellSize;

			private readonly Sprite classFlash;
			private readonly Sprite monsterClassBarSeparator;
			private readonly SpriteCollection fireResistanceNode;

			private readonly SpriteCollection monsterClassBarHealthNode;
			private readonly SpriteCollection monsterClassBarHealthNodeDefault;

			private readonly SweepFloat classChangeAnimation;
			private readonly SweepFloat offensiveSkillUpgradeAnimation;
			private readonly SweepFloat defensiveSkillUpgradeAnimation;
			private readonly SweepFloat impersonationUpgradeAnimation;
			private readonly SweepFloat echolocationUpgradeAnimation;

			private readonly SweepFloat healthAnimation;

			/// <summary>
			/// Current class with flavor bits removed by NO_FLAVOR; a change in it calls
			/// NotifyClassChange.
			/// </summary>
			private MonsterClass rawMonsterClass;

			private readonly SpriteCollection monsterSkillBackground;
			private readonly SpriteCollection monsterSkillFrame;

			/// <summary>
			/// Class whose skill profile is held in the four skill fields below. It is not updated
			/// to DEAD, so the last living class's skills stay cached.
			/// </summary>
			private MonsterClass monsterClassForSkills;
			private MonsterSkill skillOffensive;
			private MonsterSkill skillDefensive;
			private MonsterSkill skillEcholocation;
			private MonsterSkill skillImpersonation;
			private readonly SweepFloat skillChangeAnimation;

			private readonly Color classlessColor = new Color(185, 52, 101);
			private readonly Color backgroundClasslessColor = new Color(73, 24, 42);

			/// <summary>
			/// ReloadLocale and ReloadControls set the token back to EMPTY. Draw and
			/// DrawImpersonation set the interactor to NULL on frames with no hint.
			/// </summary>
			private ControlsVariant generatedInteractionVariant = ControlsVariant.NONE;
			private LocToken generatedInteractionToken = LocToken.EMPTY;
			private Handle generatedInteractor = Handle.NULL;

			/// <summary>
			/// The -1 starting values make the first Update count any other value as a change. For
			/// example, a MaxCharge of 60 sets maxCharge to 60 and starts the charge notification.
			/// </summary>
			private int maxCharge = -1;
			private int charge = -1;
			/// <summary>
			/// The first Update takes the monster's value and starts the failure animation only if
			/// that value is larger than this one.
			/// </summary>
			private double lastSkillUsedUnsuccessfully = -9.223372036854775e+11;

			public HUD(GameSystem game, PlayerManager manager)
			{
				this.game = game;
				this.manager = manager;

				feedback = new CursorFeedback(this);
				skillButton = new GlyphedString(game.Engine, 4);
				interactionString = new GlyphedString(game.Engine, maxCocoonCounter);
				interactionTranslationContext = new GlyphedStringTranslationContext(interactionString);

				// Must run after interactionTranslationContext is created, because ReloadLocale
				// sets its font.
				ReloadLocale();

				aimCursor = game.Engine.Sprites["Menu/aim_cursor"].Sprite;
				grabCursor1 = game.Engine.Sprites["Menu/grab_cursor1"];
				grabCursor2 = game.Engine.Sprites["Menu/grab_cursor2"];
				grabCursor3 = game.Engine.Sprites["Menu/grab_cursor3"];
				chamberCursor = game.Engine.Sprites["Menu/chamber_cursor"];

				youAreKilled = game.SoundSystem.FindSoundDescription("interface_sounds/you_are_killed");

				energyCellLevelSeparator = game.Engine.Sprites["Menu/energy_cell_level_separator"].Sprite;
				energyCellChargedMid = game.Engine.Sprites["Menu/energy_cell_charged_mid"].Sprite;
				energyCellChargedRight = game.Engine.Sprites["Menu/energy_cell_charged_right"].Sprite;
				energyCellDischargedMid = game.Engine.Sprites["Menu/energy_cell_discharged_mid"].Sprite;
				energyCellDischargedRight = game.Engine.Sprites["Menu/energy_cell_discharged_right"].Sprite;
				energyCellAnimationMid = game.Engine.Sprites["Menu/energy_cell_animation_mid"].Sprite;
				energyCellAnimationRight = game.Engine.Sprites["Menu/energy_cell_animation_right"].Sprite;
				// The size of one cell is taken from the discharged mid sprite.
				energyCellSize = energyCellDischargedMid.Rect.size;

				killNotificationSprite = game.Engine.Sprites["Menu/kill_notification"].Sprite;
				chargeNotificationAnimation = new SweepFloat(game.Engine, 0, partialInvisibilityLevel);
				skillUsedUnsuccessfullyAnimation = new SweepFloat(game.Engine, 0, 2);

				healthAnimation = new SweepFloat(game.Engine, 0, 15);

				fireResistanceNode = game.Engine.Sprites["Menu/monster_fire_resistance"];
				monsterClassBarHealthNode = game.Engine.Sprites["Menu/monster_health_node"];
				monsterClassBarHealthNodeDefault = game.Engine.Sprites["Menu/monster_health_node_default"];
				monsterClassBarSeparator = game.Engine.Sprites["Menu/monster_class_separator"].Sprite;

				classFlash = game.Engine.Sprites["Menu/menu_background"].Sprite;

				classChangeAnimation = new SweepFloat(game.Engine, 0, partialInvisibilityLevel);

				offensiveSkillUpgradeAnimation = new SweepFloat(game.Engine, 0, partialInvisibilityLevel);
				defensiveSkillUpgradeAnimation = new SweepFloat(game.Engine, 0, partialInvisibilityLevel);
				impersonationUpgradeAnimation = new SweepFloat(game.Engine, 0, partialInvisibilityLevel);
				echolocationUpgradeAnimation = new SweepFloat(game.Engine, 0, partialInvisibilityLevel);


				// Both skill background sets are merged into one collection, in this order.
				monsterSkillBackground = new SpriteCollection()
					.AddSpriteCollection(game.Engine.Sprites["Menu/skill_background_0"])
					.AddSpriteCollection(game.Engine.Sprites["Menu/skill_background_1"]);

				monsterSkillFrame = new SpriteCollection()
					.AddSpriteCollection(game.Engine.Sprites["Menu/skill_frame_0"])
					.AddSpriteCollection(game.Engine.Sprites["Menu/skill_frame_1"]);

				skillChangeAnimation = new SweepFloat(game.Engine, 0, 1);

				tooltipTimeout = new TimeTracker(game.Engine, invMaxJarLevels);
			}

			/// <summary>
			/// Both fonts are set to FONT_DEFAULT. The hint font also goes into the interaction
			/// translation context, and the cached interaction token is cleared.
			/// </summary>
			public void ReloadLocale()
			{
				messageFont = game.Engine.Localization.GetFont(FontLocalization.FONT_DEFAULT);
				hintFont = game.Engine.Localization.GetFont(FontLocalization.FONT_DEFAULT);

				interactionTranslationContext.font = hintFont;

				generatedInteractionToken = LocToken.EMPTY;
			}

			public void ReloadControls()
			{
				generatedInteractionToken = LocToken.EMPTY;
			}

			/// <summary>
			/// Restarts the class flash and both offensive and defensive upgrade animations.
			/// Impersonation and echolocation are left alone.
			/// </summary>
			public void NotifyClassChange()
			{
				classChangeAnimation.current = 1f;
				offensiveSkillUpgradeAnimation.current = 1f;
				defensiveSkillUpgradeAnimation.current = 1f;
			}

			/// <summary>
			/// Each upgrade notifier below restarts the class flash together with its own upgrade
			/// animation.
			/// </summary>
			public void NotifyOffensiveSkillUpgrade()
			{
				classChangeAnimation.current = 1f;
				offensiveSkillUpgradeAnimation.current = 1f;
			}

			public void NotifyDefensiveSkillUpgrade()
			{
				classChangeAnimation.current = 1f;
				defensiveSkillUpgradeAnimation.current = 1f;
			}

			public void NotifyImpersonationUpgrade()
			{
				classChangeAnimation.current = 1f;
				impersonationUpgradeAnimation.current = 1f;
			}

			public void NotifyEcholocationUpgrade()
			{
				classChangeAnimation.current = 1f;
				echolocationUpgradeAnimation.current = 1f;
			}

			/// <summary>
			/// Restarts only the class flash.
			/// </summary>
			public void NotifyOptionalUpgrade()
			{
				classChangeAnimation.current = 1f;
			}

			public void NotifyKill(Vector2 position)
			{
			}

			/// <summary>
			/// Runs once per tick. It compares monster state with the cached copies and sets
			/// animations back to 1 on changes; Draw then plays them.
			/// </summary>
			public void Update(Monster monster)
			{
				PlaySoundIfGameOver(monster.isDead);

				ProgressAnimation();

				int rawMaxCharge = monster.SkillLevels.MaxCharge;
				int rawCharge = monster.SkillLevels.charge;
				// A change in either direction restarts the notification and the blinking
				// reference time.
				if (rawMaxCharge != maxCharge)
				{
					maxCharge = rawMaxCharge;
					chargeNotificationAnimation.current = 1f;
					blinkingOffset = game.Engine.time;
				}
				// Only a rise in charge restarts the notification. For example, 40 to 44 starts
				// it, while 44 to 40 only stores the new value.
				if (rawCharge != charge)
				{
					if (rawCharge > charge)
					{
						chargeNotificationAnimation.current = 1f;
					}
					charge = rawCharge;
				}
				// Only a later failure time restarts the failure animation; an earlier value is
				// just stored.
				if (monster.lastSkillUsedUnsuccessfully != lastSkillUsedUnsuccessfully)
				{
					if (monster.lastSkillUsedUnsuccessfully > lastSkillUsedUnsuccessfully)
					{
						skillUsedUnsuccessfullyAnimation.current = 1;
						blinkingOffset = game.Engine.time;
					}
					lastSkillUsedUnsuccessfully = monster.lastSkillUsedUnsuccessfully;
				}

				MonsterClass rawClass = monster.ClassSkills.CurrentClass & MonsterClass.NO_FLAVOR;
				if (rawClass != rawMonsterClass)
				{
					rawMonsterClass = rawClass;
					NotifyClassChange();
				}
				int maxNumberOfNodes = MonsterClassSkills.GetMaxNumberOfNodesForClass(rawMonsterClass);
				int minNumberOfNodes = MonsterClassSkills.GetMinNumberOfNodesForClass(rawMonsterClass);

				// The cached skills are refreshed when the class changes, unless the new class is
				// DEAD. The profile comes from the monster's current skill profile.
				if (rawMonsterClass != monsterClassForSkills
					&& (rawMonsterClass & MonsterClass.NO_FLAVOR) != MonsterClass.DEAD)
				{
					skillChangeAnimation.current = 1;
					monsterClassForSkills = rawMonsterClass;
					MonsterClassSkills.SkillProfile profile = monster.ClassSkills.CurrentSkillProfile;
					skillOffensive = profile.Offensive;
					skillDefensive = profile.Defensive;
					skillImpersonation = profile.Impersonation;
					skillEcholocation = profile.Echolocation;

					blinkingOffset = game.Engine.time; // reset skill blinking
				}
			}

			public void UpdateImpersonation(PlayerImpersonation impersonation)
			{
				ProgressAnimation();
			}

			/// <summary>
			/// All animations are advanced before any early return, so they keep running while the
			/// bars are hidden.
			/// </summary>
			public void Draw(Monster monster, BatchManager batches)
			{
				ProgressBlinking(batches);

				healthAnimation.ProcessLinear();
				chargeNotificationAnimation.ProcessLinear();
				skillUsedUnsuccessfullyAnimation.ProcessLinear();
				classChangeAnimation.ProcessLinear();
				offensiveSkillUpgradeAnimation.ProcessLinear();
				defensiveSkillUpgradeAnimation.ProcessLinear();
				impersonationUpgradeAnimation.ProcessLinear();
				echolocationUpgradeAnimation.ProcessLinear();
				skillChangeAnimation.ProcessLinear();

				if (monster.isDead)
				{
					return;
				}

				if (game.Level.IsCompleted)
				{
					return;
				}

				Controller controller = monster.controller;
				if (controller == null || game.Level.IsCompleted)
				{
					return;
				}

				int width = game.Engine.Screen.PixelWidth;
				int height = game.Engine.Screen.PixelHeight;

				// Draw order: class bar, skills, class UI, cursors, the flash overlay, then the
				// tooltip.
				DrawClassBar(batches, monster, width, height);
				DrawSkills(batches, monster, width, height);

				monster.ClassSkills.DrawUI(controller, batches);

				GrabSkill grabSkill = monster.ClassSkills.GrabSkill;

				feedback.Reset();

				// The tendril position is turned from world to screen space: subtract the camera
				// center, then add half the screen. For example, tendril (1100,600) with center
				// (1000,500) on a 640x360 screen gives (420,280).
				if (grabSkill.IsTendrilVisible || controller.IsAimMode(ControllerAimMode.ATTACHED_AIM))
				{
					// The cursor feedback is pinned to the tendril only while an object is held.
					// Otherwise DrawAim uses the normal cursor position.
					feedback.isCustomMousePosition = grabSkill.IsHoldingAnObject;
					feedback.feedbackPosition = (grabSkill.TendrilPosition - game.Camera.CenterPosition) + new Vector2(width, height) * 0.5f;
				}
				else
				{
					feedback.isCustomMousePosition = false;
				}

				if (grabSkill.CanDisplayFeedback)
				{
					if (grabSkill.IsPointingAtGrabbable || grabSkill.IsHoldingAnObject)
					{
						// The cursor set matches the max tentacle count, and its frame is the
						// number of tentacles in use. Counts other than 1 to 3 keep whatever Reset
						// left.
						switch (grabSkill.MaxGrabbingTentacles)
						{
							case 1: feedback.spriteCollection = grabCursor1; break;
							case 2: feedback.spriteCollection = grabCursor2; break;
							case 3: feedback.spriteCollection = grabCursor3; break;
						}
						feedback.spriteIndex = grabSkill.GrabbingTentaclesInUse;
					}
				}

				// Portal feedback overwrites any grab feedback and is rotated toward the portal
				// direction.
				if (grabSkill.IsPointingAtPortal)
				{
					feedback.spriteIndex = (int)((animation >> 1) & 1);
					feedback.spriteCollection = chamberCursor;
					feedback.angle = grabSkill.PortalDirection;
				}

				// Interaction hints are shown only while the monster's hint timer runs.
				if (!monster.hintTimeout.IsFinished)
				{
					DrawInteract(batches, width, height);
				}
				else
				{
					generatedInteractor = Handle.NULL;
				}

				DrawAim(batches, controller, monster.grabAim, width, height, monster: monster);

				// Only the last fifth of the class-change animation makes a flash. At 1 the
				// intensity is 1, at 0.9 it is 0.5, and at 0.8 or less it is 0.
				float classFlashIntensity = Math.Max(0, 5 * classChangeAnimation.current - 4);

				if (classFlashIntensity > 0)
				{
					// A half-transparent white tint, scaled by intensity, is stretched over the
					// whole screen.
					classFlash.Draw(Vector2.Zero, Color.Multiply(new Color(1, 1, 1, 0.5f), classFlashIntensity), new Vector2(width, height));
				}

				if (!tooltipTimeout.IsFinished && tooltip != null)
				{
					DrawTooltip(batches, width, height);
				}
				else if (tooltip != null)
				{
					tooltip = null;
				}
			}

			/// <summary>
			/// HUD path used while the player controls another body. It draws only the interaction
			/// hint, the tooltip and the aim cursor.
			/// </summary>
			public void DrawImpersonation(PlayerImpersonation impersonation, BatchManager batches)
			{
				int width = game.Engine.Screen.PixelWidth;
				int height = game.Engine.Screen.PixelHeight;

				ProgressBlinking(batches);

				if (impersonation.OccupiedBrain != null && impersonation.OccupiedBrain.CanInteract)
				{
					// The occupied brain provides the hint text; no interactor handle is used.
					interactionToken = impersonation.OccupiedBrain.InteractionToken;
					interactor = Handle.NULL;

					DrawInteract(batches, width, height);
				}
				else
				{
					generatedInteractor = Handle.NULL;
				}

				if (!tooltipTimeout.IsFinished)
				{
					DrawTooltip(batches, width, height);
				}

				// Clears feedback state left from an earlier frame before DrawAim reads it.
				feedback.Reset();

				if (impersonation.Controller != null && impersonation.OccupiedBrain != null)
				{
					DrawAim(
						batches,
						impersonation.Controller,
						impersonation.ControllerAim,
						width, height,
						impersonation.OccupiedBrain.ShowCursor
					);
				}
			}

			/// <summary>
			/// Lays three strips on top of each other: the full discharged bar, the charged part,
			/// and a red pulse shown after a failed skill that had no ammo.
			/// </summary>
			private void DrawEnergyBar(BatchManager batches, Monster monster, Vector2 energyDisplayPosition, int width, int height, float scale)
			{
				Color barColor = Color.White;
				float displayAnimation = 0;

				if (monster.lastSkillHadNoAmmo && skillUsedUnsuccessfullyAnimation.current > 0)
				{
					barColor = Color.Red;
					displayAnimation = Math.Max(displayAnimation, skillUsedUnsuccessfullyAnimation.current);
				}

				// Charge is shown at a quarter scale. For example, maxCharge 60 and charge 41 give
				// widths 15 and 10.
				int displayMaxCharge = maxCharge >> 2;
				int displayCharge = charge >> 2;

				if (displayMaxCharge > 0)
				{
					DisplayEnergyBar(batches, energyCellDischargedMid, energyCellDischargedRight, energyDisplayPosition, displayMaxCharge, displayMaxCharge, Color.White, scale);
					DisplayEnergyBar(batches, energyCellChargedMid, energyCellChargedRight, energyDisplayPosition, displayCharge, displayMaxCharge, Color.White, scale);
					if (displayAnimation > 0)
					{
						// The pulse brightness is 0.5 + 0.5·cos(...), so the red tint swings
						// between black and full red as the animation runs down.
						DisplayEnergyBar(batches, energyCellAnimationMid, energyCellAnimationRight, energyDisplayPosition, displayMaxCharge, displayMaxCharge, Color.Multiply(Color.Red, 0.5f + 0.5f * MathF.Cos(displayAnimation * gamepadCameraSpeed)), scale);
					}
				}

				// Separators start at charge 240 and repeat every 60, placed at a quarter of the
				// value. For example, maxCharge 360 gives separators at offsets 60 and 75.
				for (int x = 15 * 16; x < maxCharge; x += 15 * 4)
				{
					energyCellLevelSeparator.Draw(energyDisplayPosition + new Vector2(x >> 2, 0), Color.White);
				}
			}

			/// <summary>
			/// The mid sprite is stretched horizontally by width times InvWidth times scale. The
			/// right cap is drawn only when the strip is full. A width of zero or one above
			/// maxWidth draws nothing.
			/// </summary>
			private void DisplayEnergyBar(BatchManager batches, Sprite mid, Sprite right, Vector2 position, int width, int maxWidth, Color color, float scale)
			{
				if (width > 0 && width <= maxWidth)
				{
					mid.Draw(position, color, width * mid.InvWidth * scale, scale);
					position.X += width * scale;
					if (width == maxWidth)
					{
						right.Draw(position, color, scale);
					}
				}
			}

			/// <summary>
			/// Picks the cursor's screen position from one of three sources: the real mouse when
			/// aim is not attached, the interpolated controller aim when alwaysShowCursor is set,
			/// or the grab tendril's target when a monster is interacting.
			/// </summary>
			private void DrawAim(BatchManager batches, Controller controller, ControllerAim controllerAim, int width, int height, bool alwaysShowCursor = false, Monster monster = null)
			{

				Vector2 expectedPosition = Vector2.Zero;
				Vector2 feedbackPosition = Vector2.Zero;
				// A zero feedback angle would give no direction, so the sprite is turned along +X
				// instead.
				Vector2 outward = feedback.angle.X == 0 && feedback.angle.Y == 0 ? Vector2.UnitX : feedback.angle;
				bool normalMouse = !controller.IsAimMode(ControllerAimMode.ATTACHED_AIM);
				bool showMouse = monster != null && controller.interaction;

				if (normalMouse)
				{
					expectedPosition = game.Engine.Input.ScreenMousePosition.ReturnFloor();
				}
				else if (alwaysShowCursor)
				{
					expectedPosition = controllerAim.LerpWorldPosition(batches.lerp) - game.Camera.DisplayPositionFloat;
					expectedPosition = expectedPosition.ReturnFloor();
				}
				else if (showMouse)
				{
					GrabSkill skill = monster.ClassSkills.GrabSkill;
					expectedPosition = skill.UnobscuredTendrilTarget - game.Camera.DisplayPositionFloat;
					expectedPosition = expectedPosition.ReturnFloor();
					// The plain cursor is hidden while the tendril holds an object.
					showMouse = !skill.IsHoldingAnObject;
				}

				if (feedback.isCustomMousePosition)
				{
					feedbackPosition = feedback.feedbackPosition;
				}
				else
				{
					feedbackPosition = expectedPosition;
				}

				bool displayFeedback = feedback.spriteIndex >= 0;

				if (displayFeedback)
				{
					feedback.spriteCollection[feedback.spriteIndex].DrawRotated(feedbackPosition, outward, Color.White);
				}

				if (normalMouse || showMouse || alwaysShowCursor)
				{
					// The plain cursor is drawn when there is no feedback sprite, or when the
					// feedback sits more than 16 px away (256 is 16 squared).
					if (!displayFeedback || (expectedPosition - feedbackPosition).LengthSquared() > 256f)
					{
						if (controllerAim.nearChamber)
						{
							chamberCursor[(int)((animation >> 1) & 1)].DrawRotated(expectedPosition, controllerAim.chamberNormal, Color.White);
						}
						else
						{
							aimCursor.Draw(expectedPosition, Color.White);
						}
					}
				}
			}

			/// <summary>Display health as a bar</summary>
			private void DrawClassBar(BatchManager batches, Monster monster, int width, int height)
			{
				// Lays out, left to right: fire nodes, then each unlocked class section wrapped in
				// separators, then the trailing fire nodes after the highest unlocked class.
				Sprite healthBarWhite = monsterClassBarHealthNodeDefault[0];

				MonsterClassSkills classSkills = monster.ClassSkills;
				MonsterSkillState skillStates = monster.SkillLevels;
				MonsterClass currentClass = classSkills.CurrentClass & MonsterClass.NO_FLAVOR;

				healthAnimation.target = monster.NodeCount;
				float fade = healthAnimation.current;

				int fireState = skillStates.GetSkillLevel(SkillUpgradeType.FIRE_RESISTANCE);
				int fireWidthSum = (int)(fireState * fireResistanceNode[0].Width);
				// Each unlocked class adds five node widths plus two separators, and fire nodes
				// are counted twice. For example, 8 px nodes, 2 px separators, two classes and two
				// 6 px fire nodes give 44·2 + 24 = 112.
				float totalHealthBarWidth = (healthBarWhite.Width * 5 + 2 * monsterClassBarSeparator.Width) * (1 + (int)skillStates.maxClass - (int)MonsterClass.INFILTRATOR) + fireWidthSum * 2;

				// The bar is centered horizontally. Its vertical offset scales with PingPong01 of
				// the class-change animation, so it moves while that animation runs.
				Vector2 healthDisplayPos = new Vector2((width - totalHealthBarWidth) * 0.5f, (healthBarWhite.Height * 0.5f + 4) * EngineMath.PingPong01(classChangeAnimation.current, 0, 6));
				healthDisplayPos = healthDisplayPos.ReturnFloor();


				float barBurn = fireState * monster.burnBuildup;
				// The icon count switches between ceiling and floor every 0.125 s. For example, a
				// burn of 1.4 flickers between 2 and 1. Actual burning forces 2.
				int fireIcon = game.Engine.time % 0.25 >= 0.125 ? (int)Math.Ceiling(barBurn) : (int)Math.Floor(barBurn);
				if (monster.isBurning)
				{
					fireIcon = 2;
				}


				// The health flash uses the second half of the class-change animation: 1 gives 1,
				// 0.75 gives 0.5, and below 0.5 gives 0.
				float classFlashIntensity = Math.Max(0, 2 * classChangeAnimation.current - 1);
				bool hurtMask = monster.IsHurt;
				float burnMask = monster.burning / 120f;

				DrawSeparator(batches, ref healthDisplayPos, currentClass, MonsterClass.INFILTRATOR, -1);
				DrawFireResistance(batches, ref healthDisplayPos, fireIcon, fireState, -1);
				DrawHealthBar(batches, ref healthDisplayPos, currentClass, MonsterClass.INFILTRATOR, classFlashIntensity, fade, hurtMask, burnMask);
				if (skillStates.maxClass == MonsterClass.INFILTRATOR)
				{
					DrawFireResistance(batches, ref healthDisplayPos, fireIcon, fireState, 1);
				}
				DrawSeparator(batches, ref healthDisplayPos, currentClass, MonsterClass.INFILTRATOR, 1); if (skillStates.maxClass >= MonsterClass.ENFORCER)
				{
					DrawSeparator(batches, ref healthDisplayPos, currentClass, MonsterClass.ENFORCER, -1);
					DrawHealthBar(batches, ref healthDisplayPos, currentClass, MonsterClass.ENFORCER, classFlashIntensity, fade, hurtMask, burnMask);
					if (skillStates.maxClass == MonsterClass.ENFORCER)
					{
						DrawFireResistance(batches, ref healthDisplayPos, fireIcon, fireState, 1);
					}
					DrawSeparator(batches, ref healthDisplayPos, currentClass, MonsterClass.ENFORCER, 1);
				}
				if (skillStates.maxClass >= MonsterClass.EXTERMINATOR)
				{
					DrawSeparator(batches, ref healthDisplayPos, currentClass, MonsterClass.EXTERMINATOR, -1);
					DrawHealthBar(batches, ref healthDisplayPos, currentClass, MonsterClass.EXTERMINATOR, classFlashIntensity, fade, hurtMask, burnMask);
					if (skillStates.maxClass == MonsterClass.EXTERMINATOR)
					{
						DrawFireResistance(batches, ref healthDisplayPos, fireIcon, fireState, 1);
					}
					DrawSeparator(batches, ref healthDisplayPos, currentClass, MonsterClass.EXTERMINATOR, 1);
				}
			}

			/// <summary>
			/// With side -1 the separator is drawn as is. With side 1 it is shifted by its width
			/// and flipped by a negative x scale, so the two ends mirror each other. Either way,
			/// position moves on by one width.
			/// </summary>
			private void DrawSeparator(BatchManager batches, ref Vector2 position, MonsterClass currentClass, MonsterClass drawnClass, int side)
			{
				Sprite section = monsterClassBarSeparator;

				section.Draw(position + new Vector2(section.Width * (side + 1) * 0.5f, 0), Color.White, -side, 1);
				position.X += section.Width;
			}

			/// <summary>
			/// Side -1 walks i from 0 up to level-1 and lights nodes below active. Side 1 walks i
			/// from level down to 1 and lights nodes below active+1. For level 3 and active 2, the
			/// left side draws lit, lit, unlit and the right side draws unlit, lit, lit, so lit
			/// nodes fill from the outer ends. Level 0 draws nothing.
			/// </summary>
			private void DrawFireResistance(BatchManager batches, ref Vector2 position, int active, int level, int side)
			{
				int width = (int)fireResistanceNode.Sprite.Width;
				int min = side == 1 ? level : 0;
				int max = level - min;
				int activeEnd = side == 1 ? active + 1 : active;
				for (int i = min; i != max; i -= side)
				{
					fireResistanceNode[i < activeEnd ? 1 : 0].Draw(position + new Vector2(width * (side + 1) * 0.5f, 0), Color.Orange, -side, 1);
					position.X += width;
				}
			}

			/// <summary>
			/// Counts are shifted so the class's minimum node count is zero. For example, min 5,
			/// default 8, max 10 and health 7 give current 2, max 3, end 5.
			/// </summary>
			private void DrawHealthBar(BatchManager batches, ref Vector2 position, MonsterClass currentClass, MonsterClass drawnClass, float fade, float current, bool isBeingDamaged, float burning)
			{
				Color altColor = MonsterClassSkills.GetMonsterClassColor(drawnClass);
				int off = MonsterClassSkills.GetMinNumberOfNodesForClass(drawnClass);
				int max = MonsterClassSkills.GetDefaultNumberOfNodesForClass(drawnClass) - off;
				int end = MonsterClassSkills.GetMaxNumberOfNodesForClass(drawnClass) - off;

				current -= off;
				FastSpriteBatch spriteBatch = batches.fastSpriteBatch;
				Vector2 back = position;

				SpriteCollection defaultHealth, defaultHealthNode;
				defaultHealth = monsterClassBarHealthNodeDefault;
				defaultHealthNode = monsterClassBarHealthNode;
				DrawHealthBarCore(defaultHealth, defaultHealthNode, ref position, current, burning, isBeingDamaged, altColor, max, end, spriteBatch);
				// A second pass starts from the saved start position and overlays a white copy
				// whose alpha is the flash value. Only the first pass moves position on.
				if (fade > 0)
				{
					Color fadeColor = new Color(1, 1, 1, fade);
					DrawHealthBarCore(defaultHealth, defaultHealthNode, ref back, current, burning, isBeingDamaged, fadeColor, max, end, spriteBatch);
				}
			}
		}

		/// <summary>
		/// Holds the aim as a normalized screen offset and a world point, plus the values from the
		/// previous tick for interpolation and deltas.
		/// </summary>
		public class ControllerAim
		{
			public Vector2 position;
			private Vector2 oldPosition;
			public Vector2 worldPosition;
			private Vector2 oldWorldPosition;

			public Vector2 Delta { get { return position - oldPosition; } }
			public Vector2 WorldDelta { get { return worldPosition - oldWorldPosition; } }

			public Vector2 LerpPosition(float t) { return Vector2.Lerp(oldPosition, position, t); }
			public Vector2 LerpWorldPosition(float t) { return Vector2.Lerp(oldWorldPosition, worldPosition, t); }

			public bool nearChamber;
			public Vector2 chamberNormal = Vector2.Zero;

			private readonly GameSystem system;

			public ControllerAim(GameSystem system)
			{
				this.system = system;
			}

			/// <summary>
			/// Called each tick: saves current values as old ones and clears the chamber flags
			/// before new aim data arrives.
			/// </summary>
			public void Update()
			{
				oldPosition = position;
				oldWorldPosition = worldPosition;

				nearChamber = false;
				chamberNormal.X = chamberNormal.Y = 0;
			}

			/// <summary>
			/// Copies into both current and old fields, so the delta is zero and there is no
			/// interpolation jump right after taking over another aim.
			/// </summary>
			public void SetAim(ControllerAim other)
			{
				this.position = this.oldPosition = other.position;
				this.worldPosition = this.oldWorldPosition = other.worldPosition;
			}

			/// <summary>
			/// Input x and y are scaled by half the screen height; for example, with height 360, x
			/// 0.5 moves 90 px.
			/// </summary>
			public void UpdateAim(Vector2 relativePosition, float x, float y, bool isAttached)
			{
				oldPosition = position;
				oldWorldPosition = worldPosition;

				int halfHeight = system.Engine.PixelHeight >> 1;

				if (isAttached)
				{
					// Attached aim is measured from relativePosition, and the raw input is stored
					// as position.
					worldPosition = relativePosition + new Vector2(x * halfHeight, y * halfHeight);
					position = new Vector2(x, y);
				}
				else
				{
					// Free aim is measured from the camera center; position is then the offset
					// from relativePosition in half-heights, clamped by Clamp(1.0f).
					worldPosition = system.Camera.CenterPosition + new Vector2(x * halfHeight, y * halfHeight);
					position = ((worldPosition - relativePosition) / halfHeight).Clamp(1.0f);
				}

				Chamber chamber = system.Camera.CurrentChamber;
				Layer foreground = system.Level.ForegroundLayer;
				if (chamber != null)
				{
					// The point is clipped into the chamber bounds with a 4-unit margin. It is
					// flagged as near a chamber side only if that point is outside foreground
					// collision; IsNearSide writes the side normal by ref.
					Vector2 cameraCloseWorldPosition = chamber.AABB.ClipVector(worldPosition, 4f);
					if (!foreground.IsInsideCollision(cameraCloseWorldPosition)
						&& chamber.IsNearSide(cameraCloseWorldPosition, ref chamberNormal))
					{
						nearChamber = true;
					}
				}
			}
		}

		/// <summary>
		/// Object saved with a reference to its owning monster, whose affiliation it reports, so
		/// Affiliation needs a parent.
		/// </summary>
		public class BurnerParticleDamager : GameObject, SaveState.ISaveable
		{
			public class Data : SaveState.DataModel<BurnerParticleDamager>
			{
				/// <summary>
				/// The parent reference is bound at the PRE_INIT stage of loading.
				/// </summary>
				[BindData(DataBindMode.PRE_INIT)]
				public Ref parent;
				public override void OnSave(DataInstances instances, BurnerParticleDamager realObject)
				{
					SaveData(instances, realObject);
				}
				public override void OnLoad(DataInstances instances, GameSystem game, BurnerParticleDamager realObject)
				{
					LoadData(instances, game, realObject);
				}
			}
			public readonly Monster parent;
			public override uint Affiliation { get { return parent.Affiliation; } }

			public BurnerParticleDamager()
			{
			}
			public BurnerParticleDamager(Monster parent)
			{
				this.parent = parent;
			}
			public void InitializeForLoad(GameSystem game)
			{
			}
		}

		/// <summary>
		/// Keeps the current part if it is one of this monster's nodes. Otherwise it picks the node
		/// nearest by squared distance, or null when the monster has no nodes.
		/// </summary>
		public override GameObject _BombTarget_GetNewPart(GameObject current, Vector2 position)
		{
			if (current != null && current is MonsterNode && ((MonsterNode)current).parent == this)
			{
				return current;
			}
			float smallestDistance = float.PositiveInfinity;
			GameObject selectedNode = null;
			for (int i = 0, l = allNodes.Count; i < l; ++i)
			{
				MonsterNode node = allNodes[i];
				float distance = (node.Position - position).LengthSquared();
				if (distance < smallestDistance)
				{
					smallestDistance = distance;
					selectedNode = node;
				}
			}
			return selectedNode;
		}

		public override bool _BombTarget_IsTeleporting { get { return IsSqueezing; } }

		/// <summary>
		/// Applies a 10000-point armor hit, and kills the monster when DamageArmorCharge returns
		/// false.
		/// </summary>
		public override void _BombTarget_ReceiveFullBlast()
		{
			if (!DamageArmorCharge(10000, true))
			{
				KillMe(true);
			}
		}

		public override void _BombTarget_StickToBomb()
		{
		}

		public override GameObject _BombTarget_TargetObject { get { return this; } }

		/// <summary>
		/// Equality uses the == operator on the two monsters.
		/// </summary>
		public bool Equals(Monster other)
		{
			return this == other;
		}

		public static Comparison<Monster> comparison = CompareMonsters;
	}
}
