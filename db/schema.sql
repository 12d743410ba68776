CREATE DATABASE IF NOT EXISTS pos;
CREATE USER IF NOT EXISTS 'posuser'@'localhost' IDENTIFIED BY 'pospass';
GRANT ALL ON pos.* TO 'posuser'@'localhost';
USE pos;
CREATE TABLE IF NOT EXISTS productlevel (
  ProductLevelID INT NOT NULL PRIMARY KEY,
  ProductLevelCode VARCHAR(50) NOT NULL DEFAULT '',
  ProductLevelName VARCHAR(100) NOT NULL DEFAULT '',
  deleted TINYINT NOT NULL DEFAULT 0,
  isshop TINYINT NOT NULL DEFAULT 0,
  mastershop TINYINT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS productpricegroupshop (
  PriceGroupID INT NOT NULL,
  ShopID INT NOT NULL,
  PRIMARY KEY (PriceGroupID, ShopID)
);
