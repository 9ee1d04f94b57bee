/*
 * Delegate type passing caption, text and footer strings plus a popup type.
 */
namespace UltraWave_Suite {
    public delegate void DelegatePopupNew(string caption, string text, string footerTxt, MainForm.PopupTypes popupType);
}
