-- The two tables of the TV Server's database that the plugins read.
CREATE TABLE IF NOT EXISTS Channel (
  idChannel INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  displayName VARCHAR(200) NOT NULL,
  isTv BIT NOT NULL DEFAULT 1,
  sortOrder INT NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Setting (
  tag VARCHAR(200) NOT NULL PRIMARY KEY,
  value VARCHAR(4096) NOT NULL DEFAULT ''
);
