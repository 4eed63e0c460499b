-- KBFSite.mdb: the site catalogue (KSite), linked into KBFSub.mdb and KBFUser.mdb.
-- Www at column 0 and STDOMAIN at column 1, as KXml.PrimaryKeyShifted expects.
-- Jet-like declared types (the stand-in's provider maps INT to Int32, BIT to Boolean).
CREATE TABLE KSite (Www TEXT COLLATE NOCASE, STDOMAIN TEXT COLLATE NOCASE NOT NULL PRIMARY KEY,
  CID TEXT COLLATE NOCASE, SCID TEXT COLLATE NOCASE, SubmitURL TEXT, SearchURL TEXT,
  IsFreeSub TEXT(1), IsReciSub TEXT(1), IsPaidSub TEXT(1), IsEmailSub TEXT(1), IsRegReqd TEXT(1),
  IsUidReqd TEXT(1), IsPwdReqd TEXT(1), IsCodeReqd TEXT(1), IsFreeMulti TEXT(1), IsFreeDeep TEXT(1),
  IsEnglish TEXT(1), IsInactive TEXT(1), IsProblem TEXT(1), IsExcluded TEXT(1), IsConfReqd TEXT(1),
  IsNotifyAccept TEXT(1), IsFreeDirect TEXT(1), IsPRPassing TEXT(1), IsVisitCounter TEXT(1),
  IsDownCounter TEXT(1), IsEditorVote TEXT(1), IsVisitorVote TEXT(1), IsLocalDL TEXT(1),
  IsPadSup TEXT(1), IsAutoSub TEXT(1),
  FreeWaitDay INT, GooglePR DOUBLE, AlexaRank INT, GoogleBL INT, YahooBL INT, MsnBL INT, AlexaBL INT,
  GoogleIP INT, YahooIP INT, MsnIP INT, AlexaIP INT, DomCreated DATETIME, Contact TEXT, PbDomain TEXT,
  StDesc MEMO, SiteNote MEMO, IsFactory BIT NOT NULL ON CONFLICT REPLACE DEFAULT 0, LastChanged DATETIME);
