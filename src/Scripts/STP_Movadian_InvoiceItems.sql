CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_InvoiceItems]
	@FK_InvoiceId int
AS
BEGIN
	SET NOCOUNT ON;
	SELECT ProductId, ProductName, UnitId, Count, Fee, TotalBeforeDiscount, Discount, TotalAfterDiscount, ValueAddedPercent, ValueAdded, Total, Cash
	FROM InvoiceItems
	WHERE FK_InvoiceId = @FK_InvoiceId;
END
