-- The report template database. ScReport.db is made from this file:
--   sqlite3 ScReport.db < ScReport.sql
-- NUMERIC columns come back from System.Data.SQLite as decimal.

-- The symbol blocks and their variants. A block's base row has no definitions; a variant row
-- links one or two conditions on the block reference's scale factors.
create table Article (
  BlockName text,
  ArticleNo text,
  ArticleDefinitionID1 integer,
  ArticleDefinitionID2 integer,
  Description text
);

-- A condition: the scale on ScaleFactorID (X, Y or Z) equals DimensionValue.
create table ArticleDefinition (
  ArticleDefinitionID integer primary key,
  ScaleFactorID text,
  DimensionName text,
  DimensionValue numeric(10, 2)
);

-- The article catalogue; AssemblyTime is in seconds.
create table GlobalVarsArticle (
  ArticleNo text,
  Description text,
  Unit text,
  Weight numeric(10, 2),
  AssemblyTime numeric(10, 2),
  ListPrice numeric(10, 2),
  PurchasingPrice numeric(10, 2)
);

-- Filled from the drawing for each report run: one row per block reference, or a calculated
-- quantity in ScaleX for 'NonExistingBlock-<article>'.
create table DrawingArticle (
  BlockName text,
  ScaleX numeric(10, 2),
  ScaleY numeric(10, 2),
  ScaleZ numeric(10, 2),
  IsFromDoublePolycarbonate boolean
);

create table NonExistingArticle (
  ArticleNoOld text,
  Quantity numeric(10, 2)
);

-- Cable lengths in metres.
create table ElectricalCable (
  Length numeric(10, 2)
);

create table FocusLightCurtain (
  Name text,
  Description text,
  ArticleNo text,
  ProtectionHeight numeric(10, 2) not null
);

insert into FocusLightCurtain(Name, Description, ArticleNo, ProtectionHeight) values
  ('FLC 300', 'Focus light curtain, protection height 300 mm', '43-100-03', 300),
  ('FLC 600', 'Focus light curtain, protection height 600 mm', '43-100-06', 600),
  ('FLC 900', 'Focus light curtain, protection height 900 mm', '43-100-09', 900),
  ('FLC 1200', 'Focus light curtain, protection height 1200 mm', '43-100-12', 1200),
  ('FLC 1500', 'Focus light curtain, protection height 1500 mm', '43-100-15', 1500);
