CREATE OR ALTER PROCEDURE [dbo].[STP_Movadian_Settings]
AS
BEGIN
	SET NOCOUNT ON;
	SELECT BaseURL, ClientId, PrivateKey, DeveloperMode FROM MovadianSettings;
END
