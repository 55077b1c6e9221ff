CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_Invoices]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT i.InvoiceId, i.IssueDate, i.PersonType, i.BuyerEconomicNumber, i.TotalBill, h.Id AS MovadianHeaderId, h.taxid, h.ins, h.status
	FROM Invoices i
	LEFT JOIN TBL_MovadianHeaders h ON h.Id = (SELECT MAX(x.Id) FROM TBL_MovadianHeaders x WHERE x.transactionId = i.InvoiceId)
	WHERE i.IsReturn = 0
	ORDER BY i.InvoiceId DESC;
END
