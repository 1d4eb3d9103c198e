/*
 * Title menu panel: continue, new game, credits, demo, load, options, an optional mod-loading
 * entry, and exit. New game starts at "lab", or at the loaded mod's first level, and a mod can
 * choose a bottom or centered layout with its own offset. On every navigation the panel recomputes
 * whether continue, credits and demo should show. Before hiding an item that holds the selection,
 * it moves the selection to new game, and on a first visit it picks continue or new game.
 */
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;
using Monster.SaveState;

namespace Monster.Menu.Panels
{
	public class MainMenu : MenuPanel
	{
		private readonly MainMenuItem continueButton;
		private readonly MainMenuItem creditsButton;
		private readonly MainMenuItem demoButton;
		private readonly MainMenuItem newGameButton;

		public MainMenu(UIStates states, UIManager manager)
			: base(states, manager, "main_menu_panel")
		{
			// Default first level when no mod is loaded.
			string firstModLevel = "lab";
			if (manager.Engine.currentMod.isLoaded)
			{
				firstModLevel = manager.Engine.currentMod.firstLevel;
			}
			continueButton = AddChild(new MainMenuItem(manager, UILocalization.MENU_CONTINUE, Continue));
			newGameButton = AddChild(new MainMenuItem(manager, UILocalization.MENU_NEW_GAME, Common.StartGame(manager, firstModLevel)));
			creditsButton = AddChild(new MainMenuItem(manager, UILocalization.MENU_CREDITS, Common.StartGameNoPrompt(manager, "ending")));
			// The demo goes through the same confirmation as new game, since it also clears the
			// checkpoint.
			demoButton = AddChild(new MainMenuItem(manager, UILocalization.MENU_DEMO, Common.StartGame(manager, "demo")));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_LOAD_GAME, states.CreateNavigate(MenuStates.loadGame)));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_OPTIONS, states.CreateNavigate(MenuStates.options)));

			// Offered only when mods are installed and the platform can restart, because LoadMod
			// restarts the engine.
			if (manager.Engine.AreModsInstalled && manager.Engine.platform.CanRestart)
			{
				AddChild(new MainMenuItem(manager, ModSelector.UGC_LOAD_MOD, LoadMod));
			}

			AddChild(new MainMenuItem(manager, UILocalization.MENU_EXIT, Exit));
			Events.AddListener("navigate", OnNavigate);

			ModConfig menu = manager.Engine.currentMod;
			if (menu.isLoaded)
			{
				if (menu.menuLayout == ModMenuLayout.BOTTOM)
				{
					Layout = new CenteredBottom(this, 2, menu.menuOffset);
				}
				else
				{
					Layout = new Centered(this, 2, menu.menuOffset);
				}
			}
			else
			{
				Layout = new Centered(this, 2);
			}
		}

		private void OnNavigate(UIControl sender, UIEventArgs args)
		{
			bool canShowContinue = manager.Engine.Save.SaveExists(SaveStateType.CHECKPOINT, 0);
			// Credits need the setting on and no mod loaded, and the demo button shares this flag.
			bool showCredits = manager.Engine.Settings.showCredits.Value && !manager.Engine.currentMod.isLoaded;

			if (!canShowContinue)
			{
				// Continue is about to be hidden, so a selection resting on continue or demo moves
				// to new game.
				if (LastSelected == continueButton || LastSelected == demoButton)
				{
					newGameButton.IsSelected = true;
				}
			}
			if (!showCredits && LastSelected == creditsButton)
			{
				newGameButton.IsSelected = true;
			}
			// No earlier selection means a first visit: prefer continue when a checkpoint exists.
			if (LastSelected == null)
			{
				if (canShowContinue)
				{
					continueButton.IsSelected = true;
				}
				else
				{
					newGameButton.IsSelected = true;
				}
			}

			// Visibility is applied only after the selection has been moved off any item being
			// hidden.
			continueButton.IsVisible = canShowContinue;
			creditsButton.IsVisible = showCredits;
			demoButton.IsVisible = showCredits;
		}

		private void Continue(UIControl sender, UIEventArgs args)
		{
			// Loads the checkpoint synchronously, and only if one exists.
			manager.Engine.Save.LoadCheckpointIfExistsSync();
		}

		private void Exit(UIControl sender, UIEventArgs args)
		{
			manager.Engine.Exit();
		}

		private void LoadMod(UIControl sender, UIEventArgs args)
		{
			manager.Engine.Restart();
		}
	}
}
