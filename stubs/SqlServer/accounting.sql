-- Stands in for the accounting program's side of SQL Server: its documents (sales invoices and
-- sales returns), their items, and the tax system settings row, which points at the tax server
-- stand-in with the test taxpayer it knows. Run by the SQL Server stand-in on a new database file.
-- No invoices are shipped: they are the user's input.
CREATE TABLE [dbo].[Invoices](
	[InvoiceId] [int] IDENTITY(1,1) NOT NULL,
	[IsReturn] [bit] NOT NULL DEFAULT 0,
	[IssueDate] [datetime] NOT NULL,
	[PersonType] [int] NULL,
	[BuyerEconomicNumber] [nvarchar](14) NULL,
	[BuyerBranchCode] [nvarchar](10) NULL,
	[ContractId] [nvarchar](12) NULL,
	[TotalBeforeDiscount] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalDiscount] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalAfterDiscount] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalValueAdded] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalValueAddedPercent] [numeric](5, 2) NOT NULL DEFAULT 0,
	[TotalOtherTaxes] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalBill] [numeric](18, 2) NOT NULL DEFAULT 0,
	[Cash] [numeric](18, 2) NOT NULL DEFAULT 0,
	[Credit] [numeric](18, 2) NOT NULL DEFAULT 0
);
CREATE TABLE [dbo].[InvoiceItems](
	[Id] [int] IDENTITY(1,1) NOT NULL,
	[FK_InvoiceId] [int] NOT NULL,
	[ProductId] [nvarchar](13) NOT NULL,
	[ProductName] [nvarchar](400) NULL,
	[UnitId] [nvarchar](8) NULL,
	[Count] [numeric](18, 3) NOT NULL DEFAULT 0,
	[Fee] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalBeforeDiscount] [numeric](18, 2) NOT NULL DEFAULT 0,
	[Discount] [numeric](18, 2) NOT NULL DEFAULT 0,
	[TotalAfterDiscount] [numeric](18, 2) NOT NULL DEFAULT 0,
	[ValueAddedPercent] [numeric](5, 2) NOT NULL DEFAULT 0,
	[ValueAdded] [numeric](18, 2) NOT NULL DEFAULT 0,
	[Total] [numeric](18, 2) NOT NULL DEFAULT 0,
	[Cash] [numeric](18, 2) NOT NULL DEFAULT 0
);
CREATE TABLE [dbo].[MovadianSettings](
	[BaseURL] [nvarchar](256) NULL,
	[ClientId] [nvarchar](64) NULL,
	[PrivateKey] [nvarchar](4000) NULL,
	[DeveloperMode] [bit] NOT NULL DEFAULT 0
);
INSERT INTO [dbo].[MovadianSettings] ([BaseURL], [ClientId], [PrivateKey], [DeveloperMode])
VALUES (N'http://127.0.0.1:18080/', N'A1B2C3', N'-----BEGIN PRIVATE KEY-----
MIIEvAIBADANBgkqhkiG9w0BAQEFAASCBKYwggSiAgEAAoIBAQCq5uvg52pPQfAF
NxEYMSphxD7rwHO8aoQG4lb9hFeqCzKBb+b2uJ+N4WeiYteE7gg9GJbqoZTJ+t47
66Ip+buHtrWJ8yfhuVgFdBJOgwgyLy/4LJ0IdAk2fUoqzVgIE496VdSDH5T6bmO3
RBEprUzzdNJWsOcC8gxfsUSPweo6fUmAscziUUYuGX3QjINWehhbUhM9wwyAHdDy
qam9RHRqKswKEtdThU/k3vi8rq+vDUJxheMzhywDtU1SpWZs0vAUHUFnut7HYPjZ
B9szAac16fZOYkBdlK4JCPsunym/To+FBV5kwg8dpghKvHyoLuFkmez91Q2gT/OV
btrS858pAgMBAAECggEAJ20Ud5MLfHNauulEQU9+VoWeemawjIQKJ0hqBxxT2P+y
TBgTsVFQRbv9W4Hv9FOxhN66WjCikaIVSL+IbqSVNa7Z3JRC3BkVDFUFsCUca+9k
4pzwMTYLtg1bYdpzd5GDpRZN614K0WdMC8hhKTs4qGWH7MXs1Uofvqe3iG6U6Z8C
hidvIt07jqPGRtRGbtaxMlclvUqDaa/95GtrZt2GtkdKYhupGGy9jH6x5g+kuEkh
K5yZj/v0BqfGuLXAUGzeK+VUoD1kEmSBn3pMJVwwcNPqLpTNw65XMkQEad6W7xep
S2u7qIZ2vbyfayeoXODq2Cepe9WNwDiXROq/NylXcQKBgQDqaWiH7NbBSAbOFKqv
FO/RTWps5zNP35NptoP8+WDMDYf9Rdzhqn9+D5RK3BQGkFhDkNKtQ7ozpuOSfNEN
wtSovyRVsj+8OPfq2d5sL0sqLOL1Sef+jxWV6QDhj9E/eBQgzbTHq3M9xLcHaFQR
6ndfipKTbvB215YBSFGLJrVc3QKBgQC6pC5O5KRADdMStctJqbSs74W+4fG2W9bc
IPt/2xZ6kC2Olg1v5LHv86oJFD0UTYcIlZeS/KkXIqBMRpuWt9Lr+BKzKYScoAtI
ezWhnTc6dP+0upoeLDtq8qY8khI5OOBhODhfyn38myqv85wemq3X843ZeTxfjft3
YXvb8R1QvQKBgBEQmWaDzGKHvs8T3BUg3hCLpTrGXgrriMzCV7t74BsaxRKgGmNn
SR7BPZdxjBeqPHK2wU+RxaVq+dg5M/LfgyHBwIBomJE4SHwVXkbb7onkeKVIuxXi
Dr06GDFTifUn5bc5onaCucH+ZyCn7K7dNdGDwgXvppvQOABh5mXN7JgVAoGALUC1
gadqM6WmcbjmSzv8dJm2oeuCgaaO19yfXgau0pS2lwXGyER46Cb6KS1hCdUqUmiC
0b60+MkKeLP98XMsjs4dKpd8ccVUNwS4ojDOPTw064r65ynuViXzLGh2Rq2FqczJ
zl/4YBD3LqYwSjNSxzNkR0Bf5QM132Ihd9hkNTkCgYBfuS53pgGNdkODt58IbiyC
aJxvJkxiYu77tadhWin1FN16NoKF7Sij3D/ZZb9pWZgggfgYyt22NI3eQSnCWLWX
x7jdJTUfn9L0hXnGB9rKnOgNNAHwc8MUX6BuD1rK4/lpzlSeIi5/J7wQYorBXAOa
oiIvLdqt45WHGB7PJ4fM4g==
-----END PRIVATE KEY-----
', 0);
