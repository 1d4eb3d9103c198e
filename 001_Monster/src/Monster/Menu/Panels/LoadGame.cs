/*
 * Load panel listing a checkpoint slot, a backup slot, eight save slots and a back item. Each
 * navigation to it refreshes the slots if the save system can load. Otherwise every slot shows an
 * initializing state and is disabled, and Update polls until loading becomes possible. Choosing a
 * non-empty slot starts an asynchronous load, after a confirmation popup when a game world is
 * running.
 */
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Engine.UI.Popups;
using Monster.Gameplay;
using Monster.Menu.Controls;
using Monster.Menu.Layouts;
using Monster.SaveState;

namespace Monster.Menu.Panels
{
	public class LoadGame : MenuPanel
	{
		/// <summary>
		/// Fixes both the number of save slots and the size of the buffer passed to every file-list
		/// query.
		/// </summary>
		private const int maxItems = 8;

		private readonly SaveFileItem quickSaveItem;
		private readonly SaveFileItem backupSaveItem;
		private readonly SaveFileItem[] saveItems = new SaveFileItem[maxItems];

		/// <summary>
		/// One buffer shared by all three queries; for the checkpoint and backup queries only index
		/// 0 is read.
		/// </summary>
		private readonly SaveFileInfo[] tmpFileNames = new SaveFileInfo[maxItems];
		private SaveFileItem loadItemSelected;
		private readonly ModalCloseEvent modalClosedHandler;
		private bool isReady;

		public LoadGame(UIStates states, UIManager manager)
			: base(states, manager, "menu_panel")
		{
			AddChild(new MenuLabel(manager, UILocalization.MENU_LOAD_LAST_CHECKPOINT));
			quickSaveItem = AddChild(new SaveFileItem(manager, LoadGameState, SaveStateType.CHECKPOINT, 0));
			backupSaveItem = AddChild(new SaveFileItem(manager, LoadGameState, SaveStateType.BACKUP, 0));
			AddChild(new MenuLabel(manager, UILocalization.MENU_LOAD_LABEL));
			for (int i = 0; i < maxItems; i++)
			{
				saveItems[i] = AddChild(new SaveFileItem(manager, LoadGameState, SaveStateType.SAVE, i));
			}
			AddChild(new MenuLabel(manager, LocToken.EMPTY));
			AddChild(new MainMenuItem(manager, UILocalization.MENU_LOAD_BACK, states.CreateBack()));
			Events.AddListener("navigate", OnNavigate);
			// The delegate is created once and reused for every confirmation popup.
			modalClosedHandler = ModalClosed;
			Layout = new Centered(this, 2);
		}

		private void OnNavigate(UIControl sender, UIEventArgs args)
		{
			if (manager.Engine.Save.CanLoadGame)
			{
				isReady = true;
				ReadSaveFiles();
				return;
			}
			isReady = false;
			quickSaveItem.SetInitializing();
			quickSaveItem.IsDisabled = true;
			backupSaveItem.SetInitializing();
			backupSaveItem.IsDisabled = true;
			for (int i = 0; i < maxItems; i++)
			{
				saveItems[i].SetInitializing();
				saveItems[i].IsDisabled = true;
			}
			SetLayoutDirty();
		}

		private void LoadGameState(UIControl sender, UIEventArgs args)
		{
			// Stored so ModalClosed knows which slot to load after the popup closes.
			loadItemSelected = sender as SaveFileItem;
			if (!loadItemSelected.IsEmpty)
			{
				Localization loc = manager.Engine.Localization;
				// Confirmation is asked only while a GameWorld is the current system; from the
				// title menu the load starts at once.
				if (manager.Engine.CurrentSystem is GameWorld)
				{
					// The engine's shared string buffer is cleared first so earlier text doesn't
					// end up in the prompt.
					GarbageFreeString gbf = manager.Engine.tmpString;
					gbf.Clear();
					loc.TranslateFormat(gbf, UILocalization.POPUP_LOAD_ARE_YOU_SURE, loadItemSelected.CaptionID);
					manager.ShowModalPopup(PopupType.QUESTION, gbf.ToString(), ButtonsType.YES_NO, modalClosedHandler);
				}
				else
				{
					TryLoadGame(loadItemSelected);
				}
			}
		}

		private void ReadSaveFiles()
		{
			// Asks for a single checkpoint entry, read from index 0.
			manager.Engine.Save.GetSaveFileList(SaveStateType.CHECKPOINT, tmpFileNames, 1);
			quickSaveItem.SetSave(tmpFileNames[0]);
			quickSaveItem.IsDisabled = false;
			manager.Engine.Save.GetSaveFileList(SaveStateType.BACKUP, tmpFileNames, 1);
			// An empty backup is hidden. If it held the selection, the selection moves to the
			// checkpoint slot so it doesn't rest on an invisible item.
			backupSaveItem.IsVisible = !tmpFileNames[0].isEmpty;
			backupSaveItem.IsDisabled = false;
			if (!backupSaveItem.IsVisible && LastSelected == backupSaveItem)
			{
				quickSaveItem.IsSelected = true;
				quickSaveItem.IsDisabled = false;
			}
			backupSaveItem.SetSave(tmpFileNames[0]);
			manager.Engine.Save.GetSaveFileList(SaveStateType.SAVE, tmpFileNames);
			for (int i = 0; i < maxItems; i++)
			{
				saveItems[i].IsDisabled = false;
				saveItems[i].SetSave(tmpFileNames[i]);
			}
			SetLayoutDirty();
		}

		private void ModalClosed(ModalPopupResult result)
		{
			if (result == ModalPopupResult.YES)
			{
				TryLoadGame(loadItemSelected);
			}
		}

		private void TryLoadGame(SaveFileItem item)
		{
			if (!item.IsEmpty)
			{
				manager.Engine.Save.LoadFromFileAsync(item.type, item.number);
			}
		}

		public override void Update(InputState input)
		{
			base.Update(input);
			// While isReady is false, each frame checks whether loading has become possible and
			// refreshes the slots on any frame where it has.
			if (!isReady && manager.Engine.Save.CanLoadGame)
			{
				ReadSaveFiles();
			}
		}
	}
}
