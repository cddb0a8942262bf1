-- The tables that MaterialByShopDetail reads and writes; columns as its SQL names them.
CREATE TABLE IF NOT EXISTS materialgroup (
  MaterialGroupID INT NOT NULL PRIMARY KEY,
  MaterialGroupName VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS materialdept (
  MaterialDeptID INT NOT NULL PRIMARY KEY,
  MaterialGroupID INT NOT NULL,
  MaterialDeptName VARCHAR(100) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS materials (
  MaterialID INT NOT NULL PRIMARY KEY,
  MaterialDeptID INT NOT NULL,
  MaterialCode VARCHAR(50) NOT NULL,
  MaterialName VARCHAR(200) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS materialdocumenttypeselectsettinggroup (
  SettingGroupID INT NOT NULL PRIMARY KEY,
  SettingGroupName VARCHAR(200) NOT NULL,
  SettingGroupNote VARCHAR(500) NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS materialdocumenttypeselectsetting (
  SettingGroupID INT NOT NULL,
  MaterialID INT NOT NULL,
  DocumentTypeID INT NOT NULL,
  PRIMARY KEY (SettingGroupID, MaterialID)
) DEFAULT CHARSET=utf8mb4;
