-- The tables of the Relationship Chart. Run on every fresh install, so each table is created only when it is not there.
IF NOT EXISTS (SELECT * FROM sysobjects WHERE name = N'RM_RelationshipRoles' AND xtype = N'U')
CREATE TABLE RM_RelationshipRoles (
	RoleId int IDENTITY(1, 1) NOT NULL PRIMARY KEY,
	RoleName nvarchar(100) NOT NULL
)
GO
IF NOT EXISTS (SELECT * FROM sysobjects WHERE name = N'RM_Relationships' AND xtype = N'U')
CREATE TABLE RM_Relationships (
	RelationshipId uniqueidentifier NOT NULL PRIMARY KEY,
	FromObjectId uniqueidentifier NOT NULL,
	FromObjectType int NOT NULL,
	ToObjectId uniqueidentifier NOT NULL,
	ToObjectType int NOT NULL,
	RoleId int NULL REFERENCES RM_RelationshipRoles (RoleId),
	Description nvarchar(500) NULL
)
GO
