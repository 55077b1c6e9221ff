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
        public TextEdit()
        {
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Opening += (s, e) =>
            {
                var menu = ContextMenuStrip.Items;
                menu.Clear();
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuUndo), null, (o, a) => Undo());
                menu.Add(new ToolStripSeparator());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuCut), null, (o, a) => Cut());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuCopy), null, (o, a) => Copy());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuPaste), null, (o, a) => Paste());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuDelete), null, (o, a) => SelectedText = "");
                menu.Add(new ToolStripSeparator());
                menu.Add(Localizer.Active.GetLocalizedString(StringId.TextEditMenuSelectAll), null, (o, a) => SelectAll());
                e.Cancel = false;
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
        protected override void OnSelectedObjectsChanged(EventArgs e)
        {
            (SelectedObject as GridView)?.ReadBack();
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
