/*
 * Supplies Persian text for the DevExpress editor controls by overriding the library's localizer
 * lookup. Each requested string id is matched against a fixed switch, and a matched id returns its
 * hard-coded Persian text. Ids with no case here are passed to the base localizer, so those
 * captions keep the library's own text. The cases cover the color picker tabs, the text and
 * picture editor menus, the filter editor's clauses and menus, and the conditional-formatting
 * menus, presets and rule dialogs. The class holds no state, so the text returned for an id
 * depends only on that id.
 */
using DevExpress.XtraEditors.Controls;

namespace MoadianApplication.Localizers
{
    /// <summary>
    /// Deriving from the library's editor Localizer is what lets the editors query this class. Its
    /// overrides take effect once an instance is set as the active localizer.
    /// </summary>
    public class PersianEditorsLocalizer : Localizer
    {
        /// <summary>
        /// Maps one StringId to display text. For example, StringId.TextEditMenuCopy matches its
        /// case and returns that literal at once. An id without a case leaves the switch and is
        /// answered by the base implementation.
        /// </summary>
        public override string GetLocalizedString(StringId id)
        {
            // Every case returns directly, so there is no fall-through and no default branch. C#
            // rejects duplicate case labels, so each id can have at most one text here, and adding
            // a case for an id already listed will not compile.
            switch (id)
            {
                // Texts for the web, system and custom color tabs, matched by their StringId
                // names.
                case StringId.ColorTabWeb:
                    return "وب";
                case StringId.ColorTabSystem:
                    return "سیستم";
                case StringId.ColorTabCustom:
                    return " رنگ";
                // Text-editor context-menu commands. The undo and select-all entries appear after
                // the picture editor's load item; a switch matches by value, so case order has no
                // effect on the result.
                case StringId.TextEditMenuCut:
                    return "بریدن";
                case StringId.TextEditMenuCopy:
                    return "کپی";
                case StringId.TextEditMenuPaste:
                    return "چسباندن";
                case StringId.TextEditMenuDelete:
                    return "پاک کردن";
                // Picture-editor load text. Its save counterpart sits further down among the
                // text-editor cases.
                case StringId.PictureEditMenuLoad:
                    return "خواندن";
                case StringId.TextEditMenuUndo:
                    return "بازگزداندن";
                case StringId.TextEditMenuSelectAll:
                    return "انتخاب همه";
                case StringId.PictureEditMenuSave:
                    return "ذخیره";
                // Filter clause operators for building a condition: comparisons, ranges, text
                // patterns, list membership and null checks each have their own case.
                case StringId.FilterClauseContains:
                    return "شامل";
                case StringId.FilterClauseDoesNotContain:
                    return "نیست شامل";
                case StringId.FilterClauseBeginsWith:
                    return "شروع می شود با";
                case StringId.FilterClauseBetween:
                    return "ما بین";
                case StringId.FilterClauseAnyOf:
                    return "شامل هریک از";
                case StringId.FilterClauseDoesNotEqual:
                    return "نیست مساوی با";
                case StringId.FilterClauseEquals:
                    return "مساوی است با";
                case StringId.FilterClauseGreater:
                    return "بزرگتر از";
                case StringId.FilterClauseGreaterOrEqual:
                    return "بزرگتر یا مساوی";
                case StringId.FilterClauseLess:
                    return "کوچکتر از";
                case StringId.FilterClauseLessOrEqual:
                    return "کوچکتر یا مساوی";
                case StringId.FilterClauseNotBetween:
                    return "نیست مابین";
                case StringId.FilterClauseEndsWith:
                    return "پایان می یابد با";
                case StringId.FilterClauseLike:
                    return "شبیه";
                case StringId.FilterClauseNotLike:
                    return "نیست شبیه ";
                case StringId.FilterClauseNoneOf:
                    return "شامل هیچکدام از";
                // The clear-all filter menu text is placed among the clause cases. It is matched
                // independently of them.
                case StringId.FilterMenuClearAll:
                    return "پاک کردن همه";
                case StringId.FilterClauseIsNull:
                    return "خالی است";
                case StringId.FilterClauseIsNotNull:
                    return "خالی نیست";
                // Menu commands for adding a single condition or a whole condition group to the
                // filter.
                case StringId.FilterMenuConditionAdd:
                    return "افزودن شرط";
                case StringId.FilterMenuGroupAdd:
                    return "افزودن گروه شرط";
                // Plain and negated AND/OR groups use separate ids, so changing one text leaves
                // its negated counterpart unchanged.
                case StringId.FilterGroupAnd:
                    return "...و";
                case StringId.FilterGroupOr:
                    return "...یا";
                // Placeholders for a condition value that is still empty. The FilterEmptyEnter
                // literal ends with a space, and that space is part of the returned string.
                case StringId.FilterEmptyValue:
                    return "مقدار";
                case StringId.FilterGroupNotAnd:
                    return "و نیست";
                case StringId.FilterGroupNotOr:
                    return "یا نیست";
                case StringId.FilterEmptyEnter:
                    return "مقدار را وارد کنید ";

                // From here the cases serve the conditional-formatting menus, starting with the
                // highlight-cell rules group. The ellipsis in these item texts is part of the
                // literal.
                case StringId.FormatRuleMenuItemHighlightCellRules:
                    return "قوانین سلولهای برجسته";
                case StringId.FormatRuleMenuItemGreaterThan:
                    return "...بزرگتر از";
                case StringId.FormatRuleMenuItemLessThan:
                    return "...کوچکتر از";
                case StringId.FormatRuleMenuItemBetween:
                    return "...مابین";
                case StringId.FormatRuleMenuItemEqualTo:
                    return "...مساوی با";
                case StringId.FormatRuleMenuItemTextThatContains:
                    return " متنی که شامل...";
                case StringId.FormatRuleMenuItemCustomCondition:
                    return "...دستور دلخواه";
                // Top/bottom rule group and its items. The number 10 is written into each literal,
                // so it appears as fixed text.
                case StringId.FormatRuleMenuItemTopBottomRules:
                    return "قوانین بالا/پایین";
                case StringId.FormatRuleMenuItemTop10Items:
                    return "10 مورد برتر";
                case StringId.FormatRuleMenuItemTop10Percent:
                    return "10 درصد برتر";
                case StringId.FormatRuleMenuItemBottom10Items:
                    return "10 مورد پایین";
                case StringId.FormatRuleMenuItemBottom10Percent:
                    return "10 درصد پایین";
                case StringId.FormatRuleMenuItemAboveAverage:
                    return "بیش از میانگین";
                case StringId.FormatRuleMenuItemBelowAverage:
                    return "کمتر از میانگین";
                // Caption for the unique/duplicate rule group, followed by its two items.
                case StringId.FormatRuleMenuItemUniqueDuplicateRules:
                    return "قوانین منحصربه فرد/تکراری";
                case StringId.FormatRuleMenuItemDuplicateValues:
                    return "تکراری ها";
                case StringId.FormatRuleMenuItemUniqueValues:
                    return "منحصر به فرد";
                // Data-bar submenu: the gradient-fill caption and its color presets, then the
                // solid-fill caption and its presets. The green gradient case sits after the
                // solid-fill caption but still belongs to the gradient set.
                case StringId.FormatRuleMenuItemDataBars:
                    return "نوار داده";
                case StringId.FormatRuleMenuItemGradientFill:
                    return "نوار رنگ ترکیبی";
                case StringId.FormatPredefinedDataBarBlueGradient:
                    return "نوار ترکیبی آبی";
                case StringId.FormatPredefinedDataBarLightBlueGradient:
                    return "نوار ترکیبی آبی روشن";
                case StringId.FormatPredefinedDataBarYellowGradient:
                    return "نوار ترکیبی زرد";
                case StringId.FormatPredefinedDataBarOrangeGradient:
                    return "نوار ترکیبی نارنجی";
                case StringId.FormatPredefinedDataBarMintGradient:
                    return "نوار ترکیبی نعنایی";
                case StringId.FormatPredefinedDataBarVioletGradient:
                    return "نوار ترکیبی بنفش";
                case StringId.FormatPredefinedDataBarRaspberryGradient:
                    return "نوار ترکیبی تمشکی";
                case StringId.FormatPredefinedDataBarCoralGradient:
                    return "نوار ترکیبی مرجانی";
                case StringId.FormatRuleMenuItemSolidFill:
                    return "نوار تک رنگ";
                case StringId.FormatPredefinedDataBarGreenGradient:
                    return "نوار ترکیبی سبز  ";
                case StringId.FormatPredefinedDataBarBlue:
                    return "نوار آبی";
                case StringId.FormatPredefinedDataBarLightBlue:
                    return " نوار آبی روشن";
                case StringId.FormatPredefinedDataBarGreen:
                    return "نوار سبز";
                case StringId.FormatPredefinedDataBarYellow:
                    return "نوار زرد";
                case StringId.FormatPredefinedDataBarOrange:
                    return "نوار نارنجی";
                case StringId.FormatPredefinedDataBarMint:
                    return "نوار نعنایی";
                case StringId.FormatPredefinedDataBarViolet:
                    return "نوار بنفش";
                case StringId.FormatPredefinedDataBarRaspberry:
                    return "نوار تمشکی";
                case StringId.FormatPredefinedDataBarCoral:
                    return "نوار مرجانی";
                // Predefined color scales. Each returned text lists the scale's colors in the id's
                // order, separated by hyphens.
                case StringId.FormatRuleMenuItemColorScales:
                    return "مقیاس های رنگی";
                case StringId.FormatPredefinedColorScaleBlueWhiteRed:
                    return "آبی - سفید - قرمز";
                case StringId.FormatPredefinedColorScaleAzureEmeraldBlue:
                    return "لاجوردی - زمردی - آبی";
                case StringId.FormatPredefinedColorScaleGreenWhiteRed:
                    return "سبز -سفید - قرمز";
                case StringId.FormatPredefinedColorScaleGreenYellowRed:
                    return "سبز - زرد -قرمز";
                case StringId.FormatPredefinedColorScalePurpleWhiteAzure:
                    return "بنفش - سفید - لاجوردی";
                case StringId.FormatPredefinedColorScaleWhiteAzure:
                    return "سفید - لاجوردی";
                case StringId.FormatPredefinedColorScaleWhiteGreen:
                    return "سفید - سبز";
                case StringId.FormatPredefinedColorScaleWhiteRed:
                    return "سفید - قرمز";
                case StringId.FormatPredefinedColorScaleYellowGreen:
                    return "زرد - سبز";
                case StringId.FormatPredefinedColorScaleYellowOrangeCoral:
                    return "زرد - نارنجی - مرجانی";
                // The description id returns the same text as FormatRuleMenuItemColorScales, so
                // editing one of these two literals does not update the other.
                case StringId.FormatRuleMenuItemColorScaleDescription:
                    return "مقیاس های رنگی";
                // Icon-set submenu: the caption first, then category headers (ratings,
                // directional, shapes, indicators, positive/negative), each followed by that
                // category's preset sets.
                case StringId.FormatRuleMenuItemIconSets:
                    return "مجموعه نمادها";
                // The dashes around this header are part of the returned string and are shown as
                // written. The other category headers use the same form.
                case StringId.FormatRuleMenuItemRatings:
                    return "---رتبه بندی---";
                case StringId.FormatPredefinedIconSetStars3:
                    return "3 ستاره";
                case StringId.FormatPredefinedIconSetRatings4:
                    return "رتبه بندی 4";
                case StringId.FormatPredefinedIconSetRatings5:
                    return "رتیه یندی 5";
                case StringId.FormatPredefinedIconSetQuarters5:
                    return "ربع نما 5";
                case StringId.FormatPredefinedIconSetBoxes5:
                    return "جعبه ای 5";
                case StringId.FormatRuleMenuItemDirectional:
                    return "---جهت نما---";
                // For these arrow and triangle presets, the digit in the literal matches the count
                // in the id name; for example, Arrows3Colored ends with 3.
                case StringId.FormatPredefinedIconSetArrows3Colored:
                    return "پیکان رنگی 3";
                case StringId.FormatPredefinedIconSetArrows4Colored:
                    return "پیکان رنگی 4";
                case StringId.FormatPredefinedIconSetArrows5Colored:
                    return "پیکان رنگی 5";
                case StringId.FormatPredefinedIconSetArrows3Gray:
                    return "پیکان خاکستری 3";
                case StringId.FormatPredefinedIconSetArrows4Gray:
                    return "پیکان خاکستری 4";
                case StringId.FormatPredefinedIconSetArrows5Gray:
                    return "پیکان خاکستری 5";
                case StringId.FormatPredefinedIconSetTriangles3:
                    return "مثلث رنگی 3";
                case StringId.FormatRuleMenuItemShapes:
                    return "---اشکال---";
                // Among the shape presets, only Signs3 and TrafficLights4 carry a digit in their
                // text. The two three-light sets are told apart by different wording instead.
                case StringId.FormatPredefinedIconSetTrafficLights3Unrimmed:
                    return " چراغ راهنما مربعی";
                case StringId.FormatPredefinedIconSetTrafficLights3Rimmed:
                    return "چراغ راهنما دایره ای";
                case StringId.FormatPredefinedIconSetSigns3:
                    return "علامتها3";
                case StringId.FormatPredefinedIconSetTrafficLights4:
                    return "چراغ راهنما 4";
                case StringId.FormatPredefinedIconSetRedToBlack:
                    return "قرمز به مشکی";
                case StringId.FormatRuleMenuItemIndicators:
                    return "---علامتها---";
                // Indicator presets: circled and uncircled symbols and flags.
                case StringId.FormatPredefinedIconSetSymbols3Uncircled:
                    return "علامت غیر دابره ای";
                case StringId.FormatPredefinedIconSetSymbols3Circled:
                    return "علامت دایره ای";
                case StringId.FormatPredefinedIconSetFlags3:
                    return "پرچم 3";
                case StringId.FormatRuleMenuItemPositiveNegative:
                    return "---مثبت / منفی---";
                // Gray and colored positive/negative arrows have separate ids, so each text can be
                // changed on its own.
                case StringId.FormatPredefinedIconSetPositiveNegativeArrowsGray:
                    return "پیکان مثبت و منفی خاکستری";
                case StringId.FormatPredefinedIconSetPositiveNegativeArrows:
                    return "پیکان مثبت و منفی";
                case StringId.FormatPredefinedIconSetPositiveNegativeTriangles:
                    return "مثلث مثبت و منفی";
                // Top-level conditional-formatting entry, followed by the clear-rules submenu with
                // its all-rules and this-column variants.
                case StringId.FormatRuleMenuItemConditionalFormatting:
                    return "تحلیل شرطی";
                case StringId.FormatRuleMenuItemClearRules:
                    return "حذف قوانین";
                case StringId.FormatRuleMenuItemClearAllRules:
                    return "حذف همه قوانین";
                case StringId.FormatRuleMenuItemClearColumnRules:
                    return "حذف قوانین این ستون";
                // FormatRuleApplyToTheRow returns the same text as FormatRuleApplyFormatProperty
                // further down, but the two remain independent cases.
                case StringId.FormatRuleApplyToTheRow:
                    return "اعمال کن";
                // Generic OK and Cancel captions. Because they are matched by id like the rest,
                // any editor that requests these ids receives the Persian text.
                case StringId.OK:
                    return "تایید";
                case StringId.Cancel:
                    return "انصراف";
                // Texts for the format-rule dialogs: the whole-row option, then one prompt per
                // rule type. Several prompts end with a space that stays in the returned text.
                case StringId.FormatRuleApplyFormatToWholeRowText:
                    return "اعمال قالب بر کل ردیف";
                case StringId.FormatRuleEqualToText:
                    return "ردیفهایی که مقدارشان مساوی است با ";
                case StringId.FormatRuleGreaterThanText:
                    return "ردیفهایی که مقدارشان بزرگتر است از";
                case StringId.FormatRuleLessThanText:
                    return "ردیفهایی که مقدارشان کوچکتراست از";
                case StringId.FormatRuleBetweenText:
                    return "ردیفهایی که مقدارشان بین";
                case StringId.FormatRuleTextThatContainsText:
                    return "ردیفهایی که متن شان شامل ";
                // Prompts for the top-count and bottom-count rules.
                case StringId.FormatRuleTopText:
                    return "برای تعداد ردیف های برتر";
                case StringId.FormatRuleBottomText:
                    return "برای تعداد ردیف های پایین";
                // Prompt for the above-average rule.
                case StringId.FormatRuleAboveAverageText:
                    return "برای ردیف هایی که بیش از میانگین هستند";
                // FormatRuleApplyFormatProperty shares its text with FormatRuleApplyToTheRow
                // above.
                case StringId.FormatRuleApplyFormatProperty:
                    return "اعمال کن";
                // Prompts for the unique and duplicate rules close the switch.
                case StringId.FormatRuleUniqueText:
                    return "برای ردیف هایی که منحضر به فرد هستند";
                case StringId.FormatRuleDuplicateText:
                    return "برای ردیف هایی که تکراری هستند";
            }
            // Reached for every id the switch does not match. Delegating to the base keeps those
            // strings as the library's own text instead of returning nothing.
            return base.GetLocalizedString(id);
        }
    }
}
