CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_Sent_Invoices]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT i.InvoiceId, i.IssueDate, i.PersonType, i.BuyerEconomicNumber, i.TotalBill, h.taxid
	FROM Invoices i
	JOIN TBL_MovadianHeaders h ON h.Id = (SELECT MAX(x.Id) FROM TBL_MovadianHeaders x WHERE x.transactionId = i.InvoiceId)
	WHERE i.IsReturn = 0 AND h.ins = 1 AND h.status = 'success'
	ORDER BY i.InvoiceId DESC;
END
