// Stands in for DevExpress WinForms localization: the localizers and the string ids that
// src/Localizers names. Each base GetLocalizedString gives a default text for every id.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId
    {
        CustomFilterDialog2FieldCheck,
        CustomFilterDialogCancelButton,
        CustomFilterDialogCaption,
        CustomFilterDialogEmptyValue,
        CustomFilterDialogFormCaption,
        CustomFilterDialogHint,
        CustomFilterDialogOkButton,
        CustomFilterDialogRadioAnd,
        CustomFilterDialogRadioOr,
        CustomizationCaption,
        FilterBuilderApplyButton,
        FilterBuilderCancelButton,
        FilterBuilderCaption,
        FilterBuilderOkButton,
        FilterPanelCustomizeButton,
        GroupPanelText,
        MenuColumnAutoFilterRowHide,
        MenuColumnAutoFilterRowShow,
        MenuColumnBestFit,
        MenuColumnBestFitAllColumns,
        MenuColumnClearAllSorting,
        MenuColumnClearFilter,
        MenuColumnClearSorting,
        MenuColumnColumnCustomization,
        MenuColumnFilter,
        MenuColumnFilterEditor,
        MenuColumnFilterMode,
        MenuColumnFilterModeDisplayText,
        MenuColumnFilterModeValue,
        MenuColumnFindFilterHide,
        MenuColumnFindFilterShow,
        MenuColumnGroup,
        MenuColumnGroupBox,
        MenuColumnRemoveColumn,
        MenuColumnSortAscending,
        MenuColumnSortDescending,
        MenuColumnUnGroup,
        MenuFooterCount,
        MenuFooterMax,
        MenuFooterMin,
        MenuFooterNone,
        MenuFooterSum,
        MenuGroupPanelHide,
        PopupFilterAll,
        PopupFilterBlanks,
        PopupFilterCustom,
        PopupFilterNonBlanks,
    }

    public class GridLocalizer
    {
        public static GridLocalizer Active { get; set; } = new GridLocalizer();

        public virtual string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending: return "Sort Descending";
                case GridStringId.MenuColumnClearSorting: return "Clear Sorting";
                // Every id but the three sort items gets its name split into words, not XtraGrid's
                // own English text, so a menu item for MenuFooterSum reads "Menu Footer Sum".
                default: return DevExpress.Utils.Localization.DefaultText(id);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum StringId
    {
        Cancel,
        ColorTabCustom,
        ColorTabSystem,
        ColorTabWeb,
        FilterClauseAnyOf,
        FilterClauseBeginsWith,
        FilterClauseBetween,
        FilterClauseContains,
        FilterClauseDoesNotContain,
        FilterClauseDoesNotEqual,
        FilterClauseEndsWith,
        FilterClauseEquals,
        FilterClauseGreater,
        FilterClauseGreaterOrEqual,
        FilterClauseIsNotNull,
        FilterClauseIsNull,
        FilterClauseLess,
        FilterClauseLessOrEqual,
        FilterClauseLike,
        FilterClauseNoneOf,
        FilterClauseNotBetween,
        FilterClauseNotLike,
        FilterEmptyEnter,
        FilterEmptyValue,
        FilterGroupAnd,
        FilterGroupNotAnd,
        FilterGroupNotOr,
        FilterGroupOr,
        FilterMenuClearAll,
        FilterMenuConditionAdd,
        FilterMenuGroupAdd,
        FormatPredefinedColorScaleAzureEmeraldBlue,
        FormatPredefinedColorScaleBlueWhiteRed,
        FormatPredefinedColorScaleGreenWhiteRed,
        FormatPredefinedColorScaleGreenYellowRed,
        FormatPredefinedColorScalePurpleWhiteAzure,
        FormatPredefinedColorScaleWhiteAzure,
        FormatPredefinedColorScaleWhiteGreen,
        FormatPredefinedColorScaleWhiteRed,
        FormatPredefinedColorScaleYellowGreen,
        FormatPredefinedColorScaleYellowOrangeCoral,
        FormatPredefinedDataBarBlue,
        FormatPredefinedDataBarBlueGradient,
        FormatPredefinedDataBarCoral,
        FormatPredefinedDataBarCoralGradient,
        FormatPredefinedDataBarGreen,
        FormatPredefinedDataBarGreenGradient,
        FormatPredefinedDataBarLightBlue,
        FormatPredefinedDataBarLightBlueGradient,
        FormatPredefinedDataBarMint,
        FormatPredefinedDataBarMintGradient,
        FormatPredefinedDataBarOrange,
        FormatPredefinedDataBarOrangeGradient,
        FormatPredefinedDataBarRaspberry,
        FormatPredefinedDataBarRaspberryGradient,
        FormatPredefinedDataBarViolet,
        FormatPredefinedDataBarVioletGradient,
        FormatPredefinedDataBarYellow,
        FormatPredefinedDataBarYellowGradient,
        FormatPredefinedIconSetArrows3Colored,
        FormatPredefinedIconSetArrows3Gray,
        FormatPredefinedIconSetArrows4Colored,
        FormatPredefinedIconSetArrows4Gray,
        FormatPredefinedIconSetArrows5Colored,
        FormatPredefinedIconSetArrows5Gray,
        FormatPredefinedIconSetBoxes5,
        FormatPredefinedIconSetFlags3,
        FormatPredefinedIconSetPositiveNegativeArrows,
        FormatPredefinedIconSetPositiveNegativeArrowsGray,
        FormatPredefinedIconSetPositiveNegativeTriangles,
        FormatPredefinedIconSetQuarters5,
        FormatPredefinedIconSetRatings4,
        FormatPredefinedIconSetRatings5,
        FormatPredefinedIconSetRedToBlack,
        FormatPredefinedIconSetSigns3,
        FormatPredefinedIconSetStars3,
        FormatPredefinedIconSetSymbols3Circled,
        FormatPredefinedIconSetSymbols3Uncircled,
        FormatPredefinedIconSetTrafficLights3Rimmed,
        FormatPredefinedIconSetTrafficLights3Unrimmed,
        FormatPredefinedIconSetTrafficLights4,
        FormatPredefinedIconSetTriangles3,
        FormatRuleAboveAverageText,
        FormatRuleApplyFormatProperty,
        FormatRuleApplyFormatToWholeRowText,
        FormatRuleApplyToTheRow,
        FormatRuleBetweenText,
        FormatRuleBottomText,
        FormatRuleDuplicateText,
        FormatRuleEqualToText,
        FormatRuleGreaterThanText,
        FormatRuleLessThanText,
        FormatRuleMenuItemAboveAverage,
        FormatRuleMenuItemBelowAverage,
        FormatRuleMenuItemBetween,
        FormatRuleMenuItemBottom10Items,
        FormatRuleMenuItemBottom10Percent,
        FormatRuleMenuItemClearAllRules,
        FormatRuleMenuItemClearColumnRules,
        FormatRuleMenuItemClearRules,
        FormatRuleMenuItemColorScaleDescription,
        FormatRuleMenuItemColorScales,
        FormatRuleMenuItemConditionalFormatting,
        FormatRuleMenuItemCustomCondition,
        FormatRuleMenuItemDataBars,
        FormatRuleMenuItemDirectional,
        FormatRuleMenuItemDuplicateValues,
        FormatRuleMenuItemEqualTo,
        FormatRuleMenuItemGradientFill,
        FormatRuleMenuItemGreaterThan,
        FormatRuleMenuItemHighlightCellRules,
        FormatRuleMenuItemIconSets,
        FormatRuleMenuItemIndicators,
        FormatRuleMenuItemLessThan,
        FormatRuleMenuItemPositiveNegative,
        FormatRuleMenuItemRatings,
        FormatRuleMenuItemShapes,
        FormatRuleMenuItemSolidFill,
        FormatRuleMenuItemTextThatContains,
        FormatRuleMenuItemTop10Items,
        FormatRuleMenuItemTop10Percent,
        FormatRuleMenuItemTopBottomRules,
        FormatRuleMenuItemUniqueDuplicateRules,
        FormatRuleMenuItemUniqueValues,
        FormatRuleTextThatContainsText,
        FormatRuleTopText,
        FormatRuleUniqueText,
        OK,
        PictureEditMenuLoad,
        PictureEditMenuSave,
        TextEditMenuCopy,
        TextEditMenuCut,
        TextEditMenuDelete,
        TextEditMenuPaste,
        TextEditMenuSelectAll,
        TextEditMenuUndo,
    }

    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();

        public virtual string GetLocalizedString(StringId id)
        {
            switch (id)
            {
                case StringId.TextEditMenuUndo: return "Undo";
                case StringId.TextEditMenuCut: return "Cut";
                case StringId.TextEditMenuCopy: return "Copy";
                case StringId.TextEditMenuPaste: return "Paste";
                case StringId.TextEditMenuDelete: return "Delete";
                case StringId.TextEditMenuSelectAll: return "Select All";
                // Only the six text-edit menu items have set texts. The rest give the split id
                // name, and "OK" stays "OK" because no lowercase letter comes before its second
                // capital.
                default: return DevExpress.Utils.Localization.DefaultText(id);
            }
        }
    }
}

namespace DevExpress.XtraPrinting.Localization
{
    public enum PreviewStringId
    {
        CaptionPreview,
        DialogButtonCancel,
        MenuBackground,
        MenuClose,
        MenuColor,
        MenuContinuous,
        MenuCustomization,
        MenuExportCsvInList,
        MenuExportHtmInList,
        MenuExportImageInList,
        MenuExportMhtInList,
        MenuExportPdfInList,
        MenuExportRtfInList,
        MenuExportTxtInList,
        MenuExportXlsInList,
        MenuExportXlsxInList,
        MenuFacing,
        MenuFile,
        MenuOpenInList,
        MenuOpenSubItemFile,
        MenuOpenSubItemPage,
        MenuPageLayout,
        MenuPageSetup,
        MenuPageSetupSubItemPan,
        MenuPageSetupSubItemZoom,
        MenuPrint,
        MenuPrintQuick,
        MenuPrintSubItemChoosePrinter,
        MenuPrintSubItemQuick,
        MenuSendInList,
        MenuShowSearchPanel,
        MenuShowStatusbar,
        MenuShowToolbar,
        MenuView,
        MenuViewSubItemFirstPage,
        MenuViewSubItemLastPage,
        MenuViewSubItemMultiplePages,
        MenuViewSubItemNextPage,
        MenuViewSubItemPreviousPage,
        MenuViewSubItemZoom,
        MenuViewSubItemZoomIn,
        MenuViewSubItemZoomOut,
        MenuViewSubItemZoomText,
        MenuWatermark,
        MenuZoomPage,
        PopupColorPickInfo,
        PopupWatermarkInfo,
        TextPageOf,
        ToolOpen,
        ToolSave,
        TooltipTitleOpen,
        TooltipTitleSave,
    }

    public class PreviewLocalizer
    {
        public static PreviewLocalizer Active { get; set; } = new PreviewLocalizer();

        public virtual string GetLocalizedString(PreviewStringId id)
        {
            // No id has a set text here. Each gives its split name, so "MenuViewSubItemZoomIn"
            // becomes "Menu View Sub Item Zoom In", where DevExpress printing gives its own
            // wording.
            return DevExpress.Utils.Localization.DefaultText(id);
        }
    }
}

namespace DevExpress.Utils
{
    internal static class Localization
    {
        /// <summary>The id's name split into words, e.g. "MenuColumnGroup" gives "Menu Column Group".</summary>
        internal static string DefaultText(System.Enum id)
        {
            // A space goes before each capital that follows a lowercase letter or a digit, so
            // "CustomFilterDialog2FieldCheck" gives "Custom Filter Dialog2 Field Check": the digit
            // stays with the word before it.
            return System.Text.RegularExpressions.Regex.Replace(id.ToString(), "(?<=[a-z0-9])(?=[A-Z])", " ");
        }
    }
}
