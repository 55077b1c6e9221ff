CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_SaveLayout]
	@UserId int,
	@ReportName nvarchar(256),
	@ReportStream varbinary(max)
AS
BEGIN
	SET NOCOUNT ON;
	DELETE FROM TBL_MovadianReportLayout WHERE UserId = @UserId AND ReportName = @ReportName;
	INSERT INTO TBL_MovadianReportLayout (UserId, ReportName, ReportStream) VALUES (@UserId, @ReportName, @ReportStream);
END
