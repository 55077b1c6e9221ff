CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_GetAllReturnSales]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT i.InvoiceId, i.IssueDate, i.PersonType, i.BuyerEconomicNumber, i.TotalBill, r.InvoiceId AS ReferenceInvoiceId, h.Id AS MovadianHeaderId, h.taxid, h.ins, h.status
	FROM Invoices i
	LEFT JOIN TBL_MovadianReturnSales r ON r.ReturnSaleId = i.InvoiceId
	LEFT JOIN TBL_MovadianHeaders h ON h.Id = (SELECT MAX(x.Id) FROM TBL_MovadianHeaders x WHERE x.transactionId = i.InvoiceId)
	WHERE i.IsReturn = 1
	ORDER BY i.InvoiceId DESC;
END
