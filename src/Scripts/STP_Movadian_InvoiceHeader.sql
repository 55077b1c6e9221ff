CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_InvoiceHeader]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT Id, transactionId, taxid, irtaxid, ins, status, responseModel, statusModel, CanceledDate
	FROM TBL_MovadianHeaders
	ORDER BY Id DESC;
END
