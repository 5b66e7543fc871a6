CREATE DATABASE [fenmetec_Solutions]
	ON PRIMARY (NAME = N'fenmetec_Solutions_Data', FILENAME = N'<<PlaceHolder1>>')
	LOG ON (NAME = N'fenmetec_Solutions_Log', FILENAME = N'<<PlaceHolder2>>')
GO
