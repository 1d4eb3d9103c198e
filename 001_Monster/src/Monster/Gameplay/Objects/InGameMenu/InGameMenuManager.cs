	/*
	 * Shows and hides the in-game menu by swapping the UI manager's state set and playing show or
	 * hide sounds through one sound source. Enabling installs menuStates and sets the game sound
	 * volume to 0. Disabling closes the players' upgrade message, clears the UI states and plays
	 * the hide sound, without touching the volume. Update must run each frame so the sound source
	 * advances.
	 */
	using Microsoft.Xna.Framework;
	using Monster.Engine;
	using Monster.Graphics;
	using Monster.Menu;
	using Monster.Sounds;

	namespace Monster.Gameplay.Objects.InGameMenu
	{
		public class InGameMenuManager
		{
			private bool isEnabled;

		    private readonly GameSystem system;

			private readonly SoundDescription menuShow;
			private readonly SoundDescription menuHide;
			private readonly SoundSource menuSoundSource;
			private readonly InGameMenuStates menuStates;

		    /// <summary>
		    /// IsActive and IsEnabled both read the same flag.
		    /// </summary>
		    public bool IsActive { get => isEnabled; }

		    public bool IsEnabled => isEnabled;

		    public InGameMenuManager(AllConfigFieldValues fieldValues, GameSystem system)
			{
				this.system = system;
				menuStates = new InGameMenuStates(fieldValues, system.Engine.UIManager);

                var ss = system.SoundSystem;
				menuShow = ss.FindSoundDescription("interface_sounds/menu_show");
				menuHide = ss.FindSoundDescription("interface_sounds/menu_hide");
				menuSoundSource = new SoundSource(ss, system.AISoundSystem);
			}

			public void SetUpgradedSkills(SkillUpgradeType skills) { }

		    public void SetEnabled(bool isEnabled)
			{
				this.isEnabled = isEnabled;

				if (!isEnabled)
				{
					system.Level.Players.CloseUpgradeMessage();
					system.Engine.UIManager.States = null;
					
					menuSoundSource.PlaySound(menuHide);
				}
				else
				{
					system.Engine.UIManager.States = menuStates;
					menuSoundSource.PlaySound(menuShow);
					system.SoundSystem.GameSoundVolume = 0;
				}
			}

			public void Update()
			{
				menuSoundSource.Update(Vector2.Zero);
			}

			public void DrawUI(BatchManager batches)
			{
			}
		}
	}
