-- KBFOpts.mdb: the program's options. The code writes KOptsKVals and reads the saved query KOpts.
CREATE TABLE KOptsKVals (OptID TEXT COLLATE NOCASE NOT NULL PRIMARY KEY, OptText MEMO);
CREATE VIEW KOpts AS SELECT OptID, OptText FROM KOptsKVals;
