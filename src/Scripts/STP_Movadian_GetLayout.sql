CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_GetLayout]
	@UserId int,
	@ReportName nvarchar(256)
AS
BEGIN
	SET NOCOUNT ON;
	SELECT TOP(1) Id, UserId, ReportName, ReportStream
	FROM TBL_MovadianReportLayout
	WHERE UserId = @UserId AND ReportName = @ReportName
	ORDER BY Id DESC;
END
