/*
 * Supplies Persian text for the DevExpress print preview window: its menus, toolbar, tooltips,
 * zoom and page navigation items, and the list of export formats. The preview asks a
 * PreviewLocalizer for each string by a PreviewStringId, and this subclass answers a fixed set of
 * those ids. Any id it does not handle drops out of the switch and gets the base localizer's text.
 * The class keeps no state between calls.
 */
using DevExpress.XtraPrinting.Localization;

namespace MoadianApplication.Localizers
{
    /// <summary>
    /// Only GetLocalizedString is overridden, so every lookup the preview makes for interface text
    /// passes through this method.
    /// </summary>
    internal class PersianPreviewLocalizer : PreviewLocalizer
    {
        public override string GetLocalizedString(PreviewStringId id)
        {
            // The switch has no default branch. A matched case returns straight away, and an
            // unmatched id leaves the switch and falls to the final return.
            switch (id)
            {
                case PreviewStringId.MenuFile:
                    return "پرونده";
                case PreviewStringId.MenuView:
                    return "مشاهده";
                case PreviewStringId.MenuBackground:
                    return "زمینه";
                case PreviewStringId.MenuPageSetup:
                    return "تنظیمات صفحه";
                case PreviewStringId.MenuPrint:
                    return "چاپ...";
                case PreviewStringId.MenuPrintQuick:
                    return "چاپ";
                case PreviewStringId.MenuOpenInList:
                    return "خروجی به";
                case PreviewStringId.MenuSendInList:
                    return "ارسال به ایمیل";
                // The export list entries keep the format's usual name or file extension in
                // parentheses after the Persian label, so users can still recognise each format,
                // for example Pdf, Xlsx or Csv.
                case PreviewStringId.MenuExportPdfInList:
                    return "AcrobatReader (PDF)";
                case PreviewStringId.MenuExportHtmInList:
                    return "وب (HTML)";
                case PreviewStringId.MenuExportMhtInList:
                    return "وب (Mht)";
                case PreviewStringId.MenuExportRtfInList:
                    return "متن (Rtf)";
                case PreviewStringId.CaptionPreview:
                    return "پیش نمایش چاپ";
                case PreviewStringId.MenuExportXlsInList:
                    return "اکسل (Xls)";
                case PreviewStringId.MenuExportXlsxInList:
                    // A separate id covers the Xlsx entry, apart from the older Xls one, so each
                    // format has its own label.
                    return "اکسل 2010-2013 (Xlsx)";
                case PreviewStringId.MenuExportCsvInList:
                    return "اکسل (Csv)";
                case PreviewStringId.MenuExportTxtInList:
                    return "متن (Txt)";
                case PreviewStringId.MenuExportImageInList:
                    return "عکس (Jpg)";
                case PreviewStringId.MenuClose:
                    return "خروج";
                case PreviewStringId.MenuZoomPage:
                    return "صفحه";
                case PreviewStringId.MenuPageLayout:
                    return "طرح بندی صفحه";
                case PreviewStringId.MenuContinuous:
                    return "پیوسته";
                case PreviewStringId.MenuFacing:
                    return "نما";
                case PreviewStringId.MenuCustomization:
                    return "شخصی سازی";
                case PreviewStringId.MenuColor:
                    return "رنگ";
                case PreviewStringId.MenuWatermark:
                    return "متن سایه روشن ";
                case PreviewStringId.MenuShowStatusbar:
                    return "نوار وضعیت";
                case PreviewStringId.MenuShowToolbar:
                    return "نوار ابزار";
                case PreviewStringId.MenuShowSearchPanel:
                    return "جستجو";
                case PreviewStringId.ToolOpen:
                    return "بازکردن";
                case PreviewStringId.TooltipTitleOpen:
                    return "بازکردن پرونده های ذخیره شده";
                case PreviewStringId.ToolSave:
                    return "ذخیره";
                case PreviewStringId.TooltipTitleSave:
                    return "ذخیره پرونده";
                // These two ids label the entries under the print command: printing after choosing
                // a printer, and printing directly.
                case PreviewStringId.MenuPrintSubItemChoosePrinter:
                    return "با انتخاب چاپگر";
                case PreviewStringId.MenuPrintSubItemQuick:
                    return "مستقیم";
                case PreviewStringId.MenuOpenSubItemFile:
                    return "";
                case PreviewStringId.MenuOpenSubItemPage:
                    return "";
                case PreviewStringId.MenuPageSetupSubItemZoom:
                    return "تعیین مقیاس صفحه";
                case PreviewStringId.MenuPageSetupSubItemPan:
                    return "ابزار حرکت صفحه";
                case PreviewStringId.MenuViewSubItemZoom:
                    return "ذره بین";
                case PreviewStringId.MenuViewSubItemZoomOut:
                    return "کوچکتر";
                case PreviewStringId.MenuViewSubItemZoomText:
                    return "بزرگنمایی";
                case PreviewStringId.MenuViewSubItemZoomIn:
                    return "بزرگتر";
                // The four page navigation ids (first, previous, next and last page) each carry
                // their own label in the view menu.
                case PreviewStringId.MenuViewSubItemFirstPage:
                    return "صفحه اول";
                case PreviewStringId.MenuViewSubItemPreviousPage:
                    return "صفحه قبل";
                case PreviewStringId.MenuViewSubItemNextPage:
                    return "صفحه بعد";
                case PreviewStringId.MenuViewSubItemLastPage:
                    return "آخرین صفحه";
                case PreviewStringId.MenuViewSubItemMultiplePages:
                    return "چندصفحه ای";
                case PreviewStringId.DialogButtonCancel:
                    return "انصراف";
                // This is the word the preview puts into its page counter text.
                case PreviewStringId.TextPageOf:
                    return "صفحات";
                case PreviewStringId.PopupColorPickInfo:
                    return "رنگ پس زمینه";
                case PreviewStringId.PopupWatermarkInfo:
                    return "ایجاد عکس یا متن سایه روشن در پس زمینه";

            }

            // Every id not matched above ends up here, so the preview falls back to the base
            // class's text instead of getting no string at all.
            return base.GetLocalizedString(id);
        }
    }
}
