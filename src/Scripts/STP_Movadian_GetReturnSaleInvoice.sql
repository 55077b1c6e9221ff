CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_GetReturnSaleInvoice]
	@InvoiceId int
AS
BEGIN
	SET NOCOUNT ON;
	SELECT i.InvoiceId, i.IssueDate, i.PersonType, i.BuyerEconomicNumber, i.BuyerBranchCode, i.ContractId, i.TotalBeforeDiscount, i.TotalDiscount,
		i.TotalAfterDiscount, i.TotalValueAdded, i.TotalValueAddedPercent, i.TotalOtherTaxes, i.TotalBill, i.Cash, i.Credit,
		ISNULL((SELECT h.taxid FROM TBL_MovadianReturnSales r
			JOIN TBL_MovadianHeaders h ON h.Id = (SELECT MAX(x.Id) FROM TBL_MovadianHeaders x WHERE x.transactionId = r.InvoiceId)
			WHERE r.ReturnSaleId = i.InvoiceId), '') AS IrTaxId
	FROM Invoices i
	WHERE i.InvoiceId = @InvoiceId AND i.IsReturn = 1;
END
