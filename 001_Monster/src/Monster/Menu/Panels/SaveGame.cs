/*
 * Save menu panel with a heading, eight save slots, a spacer and a back button, centred. Entering
 * the panel subscribes to the save system's finish event, then either lists the save files or, if
 * saving is not possible yet, disables every slot and shows it as working; leaving unsubscribes.
 * Choosing a filled slot asks for confirmation first. A confirmed or empty slot starts an
 * asynchronous save of the last checkpoint and disables the slots, and the finish event reads the
 * list back into them.
 */
using Monster.Engine.UI;
using Monster.Menu.Controls;
using Monster.SaveState;
using Monster.Engine.UI.Popups;
using Monster.Engine;
using Monster.Menu.Layouts;

namespace Monster.Menu.Panels
{
    public class SaveGame : MenuPanel
    {
        private const int maxItems = 8;
        public SaveGame(UIStates states, UIManager manager) : base(states, manager, "menu_panel")
        {
            AddChild(new MenuLabel(manager, UILocalization.MENU_PAUSE_SAVE_LAST_CHECKPOINT));
            for (int i = 0; i < maxItems; i++)
            {
                // Slot i saves to save number i, and all slots share SaveGameState as their
                // action.
                saveItems[i] = AddChild(new SaveFileItem(manager, SaveGameState, SaveStateType.SAVE, i));
            }
            // Empty label that leaves a blank row before the back button.
            AddChild(new MenuLabel(manager, Engine.LocToken.EMPTY));
            AddChild(new MainMenuItem(manager, UILocalization.MENU_SAVE_BACK, states.CreateBack()));
            Events.AddListener("navigate", OnNavigate);
            Events.AddListener("navigate_away", OnNavigateAway);
            modalClosedHandler = ModalClosed;
            finishSavingHandler = OnFinishSaving;
            this.Layout = new Centered(this, 2, 0);
        }
        SaveFileItem loadItemSelected;

        /// <summary>
        /// Handlers are stored once, so the same delegate instance is added in OnNavigate and
        /// removed in OnNavigateAway.
        /// </summary>
        ModalCloseEvent modalClosedHandler;
        SaveLoadEvent finishSavingHandler;
        SaveFileItem[] saveItems = new SaveFileItem[maxItems];
        /// <summary>
        /// Scratch array filled by GetSaveFileList; entry i is shown in slot i.
        /// </summary>
        SaveFileInfo[] tmpFileNames = new SaveFileInfo[maxItems];

        /// <summary>
        /// False while the save system cannot save; Update then keeps checking CanSaveGame.
        /// </summary>
        bool isReady;
        
        private void OnFinishSaving()
        {
            isReady = true;
            ReadSaveFiles();
        }

        void OnNavigate(UIControl sender, UIEventArgs args)
        {
            manager.Engine.Save.OnFinishSaving += finishSavingHandler;
            if(manager.Engine.Save.CanSaveGame)
            {
                isReady = true;
                ReadSaveFiles();
            }
            else
            {
                for (int i = 0; i < maxItems; i++)
                {
                    saveItems[i].SetInitializing();
                    saveItems[i].IsDisabled = true;
                }
                isReady = false;
                SetLayoutDirty();
            }
        }
        
        void OnNavigateAway(UIControl sender, UIEventArgs args)
        {
            manager.Engine.Save.OnFinishSaving -= finishSavingHandler;
        }
        
        void SaveGameState(UIControl sender, UIEventArgs args)
        {
            // Only the slots are given this handler, so the cast yields a SaveFileItem.
            loadItemSelected = sender as SaveFileItem;
            Localization localization = manager.Engine.Localization;
            if (!loadItemSelected.IsEmpty)
            {
                // Shared engine buffer, cleared before the overwrite question is formatted with
                // the slot's caption.
                var tmp = manager.Engine.tmpString;
                tmp.Clear();
                localization.TranslateFormat(tmp, UILocalization.POPUP_SAVE_OVERWRITE, loadItemSelected.CaptionID);
                manager.ShowModalPopup(PopupType.QUESTION, tmp.ToString(), ButtonsType.YES_NO, modalClosedHandler);
            }
            else
            {
                TrySaveGame(loadItemSelected.number);
            }
        }
        
        void ReadSaveFiles()
        {
            manager.Engine.Save.GetSaveFileList(SaveStateType.SAVE, tmpFileNames);
            for (int i = 0; i < maxItems; i++)
            {
                saveItems[i].IsDisabled = false;
                saveItems[i].SetSave(tmpFileNames[i]);
            }
            SetLayoutDirty();
        }
        
        void ModalClosed(ModalPopupResult result)
        {
            if (result == ModalPopupResult.YES)
            {
                TrySaveGame(loadItemSelected.number);
            }
        }

        void TrySaveGame(int number)
        {
            // Without a checkpoint, nothing is saved and an error is logged. If the asynchronous
            // save does not start, the slots stay as they were.
            if (manager.Engine.Save.LastCheckpoint != null)
            {
                if(manager.Engine.Save.SaveLastCheckpointAsync(SaveStateType.SAVE, number))
                {
                    isReady = false;
                    for (int i = 0; i < maxItems; i++)
                    {
                        saveItems[i].SetInitializing();
                        saveItems[i].IsDisabled = true;
                    }
                }
            }
            else
            {
                Out.Error("Can't save the game when not in-game or the checkpoint has not been set.");
            }
        }

        public override void Update(InputState input)
        {
            base.Update(input);

            if(!isReady)
            {
                if (manager.Engine.Save.CanSaveGame)
                {
                    ReadSaveFiles();
                }
            }

        }
    }
}
