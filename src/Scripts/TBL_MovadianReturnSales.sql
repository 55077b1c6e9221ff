IF OBJECT_ID(N'dbo.TBL_MovadianReturnSales', N'U') IS NULL
CREATE TABLE [dbo].[TBL_MovadianReturnSales](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[ReturnSaleId] [int] NOT NULL,
	[InvoiceId] [int] NOT NULL,
 CONSTRAINT [PK_TBL_MovadianReturnSales] PRIMARY KEY CLUSTERED ([Id] ASC)
) ON [PRIMARY]
