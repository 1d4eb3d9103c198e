/*
 * Builds UI click handlers that start a level. StartGame asks the player to confirm when a
 * checkpoint exists, because accepting clears that checkpoint before loading. StartGameNoPrompt
 * loads directly.
 */
using Monster.Engine.UI;
using Monster.Engine.UI.Popups;

namespace Monster.Menu.Panels
{
	public static class Common
	{
		public static UIEventHandler StartGame(UIManager manager, string levelName)
		{
			ModalCloseEvent modalClosedHandler = delegate(ModalPopupResult result)
			{
				if (result == ModalPopupResult.YES)
				{
					manager.Engine.Save.ClearCheckpoint();
					manager.Engine.LoadLevel(levelName);
				}
			};

			return delegate
			{
				if (manager.Engine.Save.SaveExists(SaveState.SaveStateType.CHECKPOINT))
				{
					manager.ShowModalPopup(PopupType.QUESTION, manager.Engine.Localization.Translate(UILocalization.POPUP_NEW_GAME_ARE_YOU_SURE), ButtonsType.YES_NO, modalClosedHandler);
				}
				else
				{
					// With no checkpoint there is nothing to lose, so the same clear-and-load path
					// runs as if YES had been chosen.
					modalClosedHandler(ModalPopupResult.YES);
				}
			};
		}

		public static UIEventHandler StartGameNoPrompt(UIManager manager, string levelName)
		{
			return delegate
			{
				manager.Engine.LoadLevel(levelName);
			};
		}
	}
}
