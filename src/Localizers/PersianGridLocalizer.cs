/*
 * Supplies Persian text for the menus, dialogs and panels of DevExpress XtraGrid grids. The grid
 * asks a GridLocalizer for each piece of interface text by a GridStringId value, and this subclass
 * answers a fixed set of those ids itself. Every other id goes to the base localizer, so the grid
 * keeps its stock wording wherever no Persian entry exists. The class holds no state, so each
 * lookup is independent and the same id always yields the same string.
 */
using DevExpress.Utils;
using DevExpress.XtraGrid.Localization;

namespace MoadianApplication.Localizers
{
    /// <summary>
    /// Only GetLocalizedString is overridden, so every grid text lookup enters this class through
    /// that one method.
    /// </summary>
    public class PersianGridLocalizer : GridLocalizer
    {
        /// <summary>
        /// The result comes from one switch over the id. A listed id returns its Persian literal at
        /// once, and any other id reaches the default branch and gets the base class's text.
        /// </summary>
        public override string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                // This is the prompt shown in the grouping area above the column headers when no
                // column has been dragged there yet.
                case GridStringId.GroupPanelText:
                    return "یک ستون را به اینجا بکشید";
                case GridStringId.MenuColumnClearSorting:
                    return "حذف مرتب سازی";
                case GridStringId.MenuGroupPanelHide:
                    return "بستن پنجره گروه بندی";
                case GridStringId.MenuColumnRemoveColumn:
                    return "حذف ستون";
                case GridStringId.MenuColumnAutoFilterRowHide:
                    return "فیلتر ستون";
                case GridStringId.MenuColumnFindFilterShow:
                    return "نمایش پنجره جستجو";
                case GridStringId.MenuColumnAutoFilterRowShow:
                    return "نمایش فیلتر آزاد";
                case GridStringId.MenuColumnSortAscending:
                    return "مرتب سازی از کم به زیاد";
                case GridStringId.MenuColumnSortDescending:
                    return "مرتب سازی از زیاد به کم";
                case GridStringId.MenuColumnGroup:
                    return "گروه بندی بر اساس این ستون";
                case GridStringId.MenuColumnUnGroup:
                    return "حذف گروه بندی";
                case GridStringId.MenuColumnColumnCustomization:
                    return "افزودن ستون";
                case GridStringId.MenuColumnBestFit:
                    return "بهترین اندازه ستون";
                case GridStringId.MenuColumnFilter:
                    return "جستجو";
                case GridStringId.MenuColumnClearFilter:
                    return "حذف جستجو";
                case GridStringId.MenuColumnBestFitAllColumns:
                    return "بهترین اندازه همه ستونها";
                // Some ids share the same Persian text, as the sorting and the all-sorting items
                // do here. Each case holds its own literal, so changing the wording of one leaves
                // the other as it was.
                case GridStringId.MenuColumnClearAllSorting:
                    return "حذف مرتب سازی";
                case GridStringId.MenuColumnGroupBox:
                    return "گروه بندی";
                case GridStringId.MenuColumnFilterMode:
                    return "جستجو بر اساس";
                case GridStringId.MenuColumnFilterModeDisplayText:
                    return "محتوا";
                case GridStringId.MenuColumnFilterModeValue:
                    return "مقدار";
                // This is the menu entry that opens the condition-based filter editor. The filter
                // builder's own caption and buttons are set further down under the FilterBuilder
                // ids.
                case GridStringId.MenuColumnFilterEditor:
                    return "تحلیل شرطی";
                case GridStringId.CustomFilterDialogCancelButton:
                    return "انصراف";
                case GridStringId.CustomFilterDialogEmptyValue:
                    return "مقدار";
                case GridStringId.CustomFilterDialogOkButton:
                    return "تایید";
                case GridStringId.CustomFilterDialogRadioAnd:
                    return "و -هر دو شرط-";
                case GridStringId.CustomFilterDialogRadioOr:
                    return "یا-یکی از دو شرط -";
                case GridStringId.CustomFilterDialog2FieldCheck:
                    return "تست";
                case GridStringId.CustomFilterDialogHint:
                    return "جستجوی پیشرفته";
                case GridStringId.PopupFilterCustom:
                    return "پیشرفته ";
                case GridStringId.PopupFilterAll:
                    return "همه";
                case GridStringId.PopupFilterBlanks:
                    return "خالی";
                case GridStringId.PopupFilterNonBlanks:
                    return "غیر خالی";
                case GridStringId.FilterBuilderApplyButton:
                    return "اعمال";
                case GridStringId.FilterBuilderCancelButton:
                    return "انصراف";
                case GridStringId.FilterBuilderCaption:
                    return "جستجوی حرفه ای";
                case GridStringId.FilterPanelCustomizeButton:
                    return "جستجوی حرفه ای";
                case GridStringId.FilterBuilderOkButton:
                    return "تایید";
                case GridStringId.CustomFilterDialogFormCaption:
                    return "جستجوی پیشرفته";
                case GridStringId.CustomFilterDialogCaption:
                    return "جستجوی پیشرفته";
                case GridStringId.CustomizationCaption:
                    return "ستونها";
                case GridStringId.MenuColumnFindFilterHide:
                    return "بستن نوار جستجو";
                // The footer ids name the summary kinds (sum, min, max, count, none) offered in
                // the column footer's menu.
                case GridStringId.MenuFooterSum:
                    return "مجموع";
                case GridStringId.MenuFooterMin:
                    return "حداقل";
                case GridStringId.MenuFooterMax:
                    return "حداکثر";
                case GridStringId.MenuFooterNone:
                    return "هیچ";
                case GridStringId.MenuFooterCount:
                    return "تعداد";
                // Ids with no case here, including any the grid library may add later, keep the
                // base localizer's text rather than returning nothing.
                default:
                    return base.GetLocalizedString(id);
            }
        }
    }
}
