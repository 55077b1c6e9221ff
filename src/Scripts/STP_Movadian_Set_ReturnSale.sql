CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_Set_ReturnSale]
	@ReturnSaleId int,
	@InvoiceId int
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM TBL_MovadianReturnSales WHERE ReturnSaleId = @ReturnSaleId;
	INSERT INTO TBL_MovadianReturnSales (ReturnSaleId, InvoiceId) VALUES (@ReturnSaleId, @InvoiceId);
END
