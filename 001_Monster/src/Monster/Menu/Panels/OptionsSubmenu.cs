/*
 * Base for options pages that edit engine settings. Subclass constructors must call GenerateItems,
 * which adds their setting items followed by Apply, Restore defaults and Back, and hooks the
 * navigate and setting_change events. The Apply item is enabled only while settings.IsUnsaved is
 * true. When unsaved changes exist, leaving the page is blocked and a question popup is shown
 * instead. Its answer applies or discards the changes and then resumes the navigation that was
 * blocked.
 */
using Monster.Engine;
using Monster.Engine.Configuration;
using Monster.Engine.UI;
using Monster.Engine.UI.Popups;
using Monster.Menu.Controls;

namespace Monster.Menu.Panels
{
	public abstract class OptionsSubmenu : MenuPanel
	{
		protected readonly AllConfigFieldValues fieldValues;
		protected ConfigurationFile settings;
		protected MenuItem applyChanges;
		protected MenuItem back;
		/// <summary>
		/// Cached once in GenerateItems, so each popup receives the same delegate instance.
		/// </summary>
		protected ModalCloseEvent questionHandler, questionHandlerBack;
		/// <summary>
		/// Target saved by OnBeforeNavigate so that QuestionResult can continue to it after the
		/// popup closes.
		/// </summary>
		protected string nextState;


		protected OptionsSubmenu(AllConfigFieldValues fieldValues, UIStates states, UIManager manager)
		: base(states, manager, "menu_panel")
		{
			this.fieldValues = fieldValues;
			settings = manager.Engine.Settings;
		}

		/// <summary>
		/// applyChanges is assigned here, before UpdateApplyButton runs, because UpdateApplyButton
		/// dereferences it.
		/// </summary>
		protected void GenerateItems()
		{
			GenerateSettingsItems();

			applyChanges = AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_APPLY, OnApply));
			AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_RESTORE_DEFAULTS, OnRestoreDefaults));
			back = AddChild(new MenuItem(manager, UILocalization.MENU_OPTIONS_BACK, states.CreateBack()));

			// The navigate listener refreshes Apply, selects Back and then calls the subclass
			// hook.
			Events.AddListener("navigate", OnNavigateInto);
			Events.AddListener("setting_change", OnSettingChanged);

			questionHandler = QuestionResult;
			questionHandlerBack = QuestionResultBack;

			UpdateApplyButton();
		}

		private void OnRestoreDefaults(UIControl sender, UIEventArgs e)
		{
			// Only SettingsItem children are reset; labels and plain menu items are skipped.
			for (int i = 0, len = children.Count; i < len; ++i)
				if (children[i] is SettingsItem item)
					item.RestoreDefaults();
			UpdateApplyButton();
		}

		private void OnApply(UIControl sender, UIEventArgs e)
		{
			// Apply is skipped when nothing is unsaved; the button state is refreshed either way.
			if (settings.IsUnsaved)
				ApplySettings();
			UpdateApplyButton();
		}

		protected virtual void OnNavigateInto() { }
		protected virtual void OnNavigateAway() { }

		private void OnNavigateInto(UIControl sender, UIEventArgs e)
		{
			UpdateApplyButton();
			// Back becomes the selected item each time the page is entered.
			back.IsSelected = true;
			OnNavigateInto();
		}

		private void UpdateApplyButton()
		{
			applyChanges.IsDisabled = !settings.IsUnsaved;
		}

		private void OnSettingChanged(UIControl sender, UIEventArgs e)
		{
			UpdateApplyButton();
		}



		/// <summary>
		/// Returning false cancels the navigation; the popup handler navigates itself once the user
		/// answers.
		/// </summary>
		public override bool OnBeforeNavigate(string nextState)
		{
			if (settings.IsUnsaved)
			{
				this.nextState = nextState;
				ShowQuestionPopup(questionHandler);
				return false;
			}

			OnNavigateAway();
			return true;
		}

		public override bool OnBeforeNavigateBack()
		{
			if (settings.IsUnsaved)
			{
				ShowQuestionPopup(questionHandlerBack);
				return false;
			}

			OnNavigateAway();
			return true;
		}

		private void ShowQuestionPopup(ModalCloseEvent questionHandler)
		{
			Localization loc = manager.Engine.Localization;
			manager.ShowModalPopup(PopupType.QUESTION, loc.Translate(UILocalization.MENU_OPTIONS_UNSAVED_CHANGES), ButtonsType.APPLY_DISCARD, questionHandler);
		}

		private void QuestionResult(ModalPopupResult result)
		{
			// Any result other than DISCARD applies the changes before navigating.
			if (result == ModalPopupResult.DISCARD)
				DiscardSettings();
			else ApplySettings();

			states.Navigate(nextState);
		}

		private void QuestionResultBack(ModalPopupResult result)
		{
			if (result == ModalPopupResult.DISCARD)
				DiscardSettings();
			else ApplySettings();

			states.NavigateBack();
		}

		/// <summary>
		/// Virtual so that pages can wrap the save, as OptionsVideo does.
		/// </summary>
		protected virtual void ApplySettings()
		{
			settings.Apply();
		}

		protected virtual void DiscardSettings()
		{
			settings.Discard();
			
			// After the discard, each SettingsItem re-reads its field so the displayed values
			// match the restored settings.
			for (int i = 0, len = children.Count; i < len; ++i)
				if (children[i] is SettingsItem item)
					item.UpdateValue();
		}

		protected abstract void GenerateSettingsItems();

	}
}
