/*
 * Callback signature that passes a closed modal popup's result to listeners.
 */
namespace Monster.Engine.UI
{
    public delegate void ModalCloseEvent(ModalPopupResult result);
}
