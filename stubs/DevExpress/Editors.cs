// Stands in for DevExpress WinForms editors (text box, memo, button, label) and the vertical
// property grid. The text box's right-click menu is captioned by Localizer.Active.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors
{
    public class TextEdit : TextBox
    {
        /// <summary>Under Mono a text box shows its ContextMenu, not a ContextMenuStrip.</summary>
        public TextEdit()
        {
            ContextMenu = new ContextMenu();
            ContextMenu.Popup += (s, e) =>
            {
                var menu = ContextMenu.MenuItems;
                menu.Clear();
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuUndo), (o, a) => Undo());
                menu.Add("-");
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuCut), (o, a) => Cut());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuCopy), (o, a) => Copy());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuPaste), (o, a) => Paste());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuDelete), (o, a) => SelectedText = "");
                menu.Add("-");
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuSelectAll), (o, a) => SelectAll());
            };
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Both;
            WordWrap = false;
        }
    }

    public class SimpleButton : Button
    {
    }

    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>Shows and edits SelectedObject; a grid view's column changes show on the grid.</summary>
    public class PropertyGridControl : PropertyGrid
    {
        object _shown;

        /// <summary>
        /// A newly shown view takes the widths and order the grid shows; the same view shown again
        /// (the refresh after its column editor closes) shows the columns as edited on the grid.
        /// </summary>
        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            var view = SelectedObject as GridView;
            if (view != null && view == _shown) view.ApplyColumns();
            else view?.ReadBack();
            _shown = view;
            base.OnSelectedObjectsChanged(e);
        }

        protected override void OnPropertyValueChanged(PropertyValueChangedEventArgs e)
        {
            base.OnPropertyValueChanged(e);
            (SelectedObject as GridView)?.ApplyColumns();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            (SelectedObject as GridView)?.ApplyColumns();
            base.OnHandleDestroyed(e);
        }
    }
}
