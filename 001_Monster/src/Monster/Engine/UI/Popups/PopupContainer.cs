/*
 * Modal message popup with one text label and two buttons, positive and negative, whose captions
 * and results are configured per call to SetPopup. SetPopup resets Result to NONE, and clicking a
 * button copies that button's configured result into Result through its action callback. The
 * label's style follows the popup type.
 */
using Monster.Menu.Layouts;

using Monster.Graphics;

namespace Monster.Engine.UI.Popups
{
    public class PopupContainer : UIContainer
    {
        private readonly PopupLabel label;
        private readonly PopupButton positive;
        private readonly PopupButton negative;
        
        /// <summary>
        /// Results handed out by the two buttons, set in SetPopup according to the chosen button
        /// layout.
        /// </summary>
        private ModalPopupResult positiveResult;
        private ModalPopupResult negativeResult;
        public ModalPopupResult Result { get; private set; }

        public PopupContainer(UIManager manager) : base(manager)
        {
            IsClipping = true;
            Layout = new Centered(this, 10, 0);
            
            label = AddChild(new PopupLabel(manager, LocToken.EMPTY));
            positive = AddChild(new PopupButton(manager, LocToken.EMPTY, PositiveCallback));
            negative = AddChild(new PopupButton(manager, LocToken.EMPTY, NegativeCallback));
        }

        public void SetPopup(PopupType type, string message, ButtonsType buttonsType = ButtonsType.OK_CANCEL)
        {
            label.DisplayedCaption = message;
            // Cleared on every call, so a result from an earlier popup cannot be read as the
            // answer to this one.
            Result = ModalPopupResult.NONE;

            switch (type)
            {
                case PopupType.INFORMATION:
                {
                    positive.IsVisible = true;
                    positive.CaptionID = UILocalization.MODAL_POPUP_OK;
                    // CaptionID retranslates only when the token changes; this call retranslates
                    // even when the token is unchanged from the last popup.
                    positive.ReloadLocale(false);
                    positiveResult = ModalPopupResult.OK;
                    
                    // Information and error popups show only the OK button; the hidden negative
                    // button keeps whatever result it had before.
                    negative.IsVisible = false;

                    positive.IsSelected = true;
                    break;
                }
                case PopupType.ERROR:
                {
                    positive.IsVisible = true;
                    positive.CaptionID = UILocalization.MODAL_POPUP_OK;
                    positive.ReloadLocale(false);
                    positiveResult = ModalPopupResult.OK;
                    
                    negative.IsVisible = false;

                    positive.IsSelected = true;
                    break;
                }
                case PopupType.QUESTION:
                {
                    // A button layout not listed here leaves both buttons as the previous call set
                    // them.
                    switch (buttonsType)
                    {
                        case ButtonsType.OK_CANCEL:
                        {
                            positive.IsVisible = true;
                            positive.CaptionID = UILocalization.MODAL_POPUP_OK;
                            positive.ReloadLocale(false);
                            positiveResult = ModalPopupResult.OK;
                            
                            negative.IsVisible = true;
                            negative.CaptionID = UILocalization.MODAL_POPUP_CANCEL;
                            negative.ReloadLocale(false);
                            negativeResult = ModalPopupResult.CANCEL;

                            // For OK/Cancel and Yes/No the negative button starts selected;
                            // Apply/Discard below starts on the positive button.
                            negative.IsSelected = true;
                            break;
                        }
                        case ButtonsType.YES_NO:
                        {
                            positive.IsVisible = true;
                            positive.CaptionID = UILocalization.MODAL_POPUP_YES;
                            positive.ReloadLocale(false);
                            positiveResult = ModalPopupResult.YES;

                            negative.IsVisible = true;
                            negative.CaptionID = UILocalization.MODAL_POPUP_NO;
                            negative.ReloadLocale(false);
                            negativeResult = ModalPopupResult.NO;
                            
                            negative.IsSelected = true;
                            break;
                        }
                        case ButtonsType.APPLY_DISCARD:
                        {
                            positive.IsVisible = true;
                            positive.CaptionID = UILocalization.MODAL_POPUP_APPLY;
                            positive.ReloadLocale(false);
                            positiveResult = ModalPopupResult.APPLY;

                            negative.IsVisible = true;
                            negative.CaptionID = UILocalization.MODAL_POPUP_DISCARD;
                            negative.ReloadLocale(false);
                            negativeResult = ModalPopupResult.DISCARD;
                            
                            positive.IsSelected = true;
                            break;
                        }
                    }
                    break;
                }
            }
            
            // Applied after the buttons so the label style matches the popup type even when the
            // button setup is left unchanged.
            label.SetStyleType(type);
            SetLayoutDirty();
        }

        /// <summary>
        /// Registered as the positive button's "action" handler in the constructor.
        /// </summary>
        private void PositiveCallback(UIControl sender, UIEventArgs args)
        {
            Result = positiveResult;
        }

        private void NegativeCallback(UIControl sender, UIEventArgs args)
        {
            Result = negativeResult;
        }

        public override void SetStylesheet(Stylesheet stylesheet)
        {
            base.SetStylesheet(stylesheet);
            Style = stylesheet.GetStyle("popup_overlay", manager.context);
        }
    }
}
