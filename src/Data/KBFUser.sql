-- KBFUser.mdb (backup folder): links to the 17 user-data tables, a B_<T> backup copy of each
-- (T's own columns and order) and a saved query Q_<T> over each (SELECT * FROM T, insertable).
-- Run in a folder that holds the built KBFSub.mdb and KBFSite.mdb.
CREATE TABLE JetLinks (Name TEXT COLLATE NOCASE NOT NULL PRIMARY KEY, Datasource TEXT NOT NULL);
CREATE TABLE JetQueries (Name TEXT COLLATE NOCASE NOT NULL PRIMARY KEY, Sql TEXT NOT NULL, InsertInto TEXT);
CREATE TEMP TABLE T (Name TEXT, Datasource TEXT);
INSERT INTO T VALUES ('KScope','..\Data\KBFSub.mdb'), ('KScript','..\Data\KBFSub.mdb'),
  ('KField','..\Data\KBFSub.mdb'), ('KCust','..\Data\KBFSub.mdb'), ('KFilter','..\Data\KBFSub.mdb'),
  ('KProject','..\Data\KBFSub.mdb'), ('KStatus','..\Data\KBFSub.mdb'), ('KSClass','..\Data\KBFSub.mdb'),
  ('KFieldVals','..\Data\KBFSub.mdb'), ('KProfile','..\Data\KBFSub.mdb'), ('KUser','..\Data\KBFSub.mdb'),
  ('KSite','..\Data\KBFSite.mdb'), ('KPField','..\Data\KBFSub.mdb'), ('KPProfs','..\Data\KBFSub.mdb'),
  ('KSField','..\Data\KBFSub.mdb'), ('KSubmit','..\Data\KBFSub.mdb'), ('KUInfo','..\Data\KBFSub.mdb');
INSERT INTO JetLinks SELECT Name, Datasource FROM T;
INSERT INTO JetQueries SELECT 'Q_' || Name, 'SELECT * FROM ' || Name, Name FROM T;
ATTACH 'KBFSub.mdb' AS sub;
ATTACH 'KBFSite.mdb' AS site;
.headers off
.mode list
.once backup-tables.sql
SELECT 'CREATE TABLE B_' || substr(m.sql, 14) || ';' FROM T
  JOIN (SELECT name, sql FROM sub.sqlite_master UNION ALL SELECT name, sql FROM site.sqlite_master) m
  ON m.name = T.Name;
.read backup-tables.sql
