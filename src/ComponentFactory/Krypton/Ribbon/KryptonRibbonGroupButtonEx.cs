/*
 * Tracks whether a ribbon button's drop-down is open. The flag is set after the base class opens
 * the drop-down, and cleared once the caller's finish callback has run.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace ComponentFactory.Krypton.Ribbon
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    [DefaultEvent("Click")]
    [DefaultProperty("ButtonType")]
    [DesignerCategory("code")]
    [ToolboxBitmap(typeof(KryptonRibbonGroupButton), "ToolboxBitmaps.KryptonRibbonGroupButton.bmp")]
    public class KryptonRibbonGroupButtonEx : KryptonRibbonGroupButton
    {
        public bool DropDownShowing { get; private set; }
        protected override void OnDropDown(EventHandler finishDelegate)
        {
            // The wrapper runs the original callback first and only then clears the flag, so
            // DropDownShowing stays true while that callback executes.
            base.OnDropDown((sender, e) =>
                {
                    finishDelegate(sender, e);
                    DropDownShowing = false;
                });
            DropDownShowing = true;
        }
    }
}
