CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_GetInvoice]
	@InvoiceId int
AS
BEGIN
	SET NOCOUNT ON;
	SELECT InvoiceId, IssueDate, PersonType, BuyerEconomicNumber, BuyerBranchCode, ContractId, TotalBeforeDiscount, TotalDiscount,
		TotalAfterDiscount, TotalValueAdded, TotalValueAddedPercent, TotalOtherTaxes, TotalBill, Cash, Credit
	FROM Invoices
	WHERE InvoiceId = @InvoiceId;
END
