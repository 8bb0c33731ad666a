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

-- The report views. Block names match without case.

-- Each block reference (or calculated row) with its article: the variant whose conditions its
-- scale factors meet (a scale equal to DimensionValue on ScaleFactorID), else the block's base
-- article. Length is the scale along the profile (X for U-PROFIL and JSMA13, else Z); a panel's
-- Width and Height are its X and Z scales. Computed numbers are made REAL, because the provider
-- types such a column by its first row.
create view vDrawingArticle as
select upper(d.BlockName) as BlockName, d.ScaleX, d.ScaleY, d.ScaleZ, d.IsFromDoublePolycarbonate,
  coalesce(
    (select v.ArticleNo
     from Article v
       join ArticleDefinition c1 on c1.ArticleDefinitionID = v.ArticleDefinitionID1
       left join ArticleDefinition c2 on c2.ArticleDefinitionID = v.ArticleDefinitionID2
     where v.BlockName = d.BlockName collate nocase
       and (case c1.ScaleFactorID when 'X' then d.ScaleX when 'Y' then d.ScaleY else d.ScaleZ end) = c1.DimensionValue
       and (v.ArticleDefinitionID2 is null
            or (case c2.ScaleFactorID when 'X' then d.ScaleX when 'Y' then d.ScaleY else d.ScaleZ end) = c2.DimensionValue)
     order by v.ArticleDefinitionID2 is null
     limit 1),
    (select b.ArticleNo
     from Article b
     where b.BlockName = d.BlockName collate nocase and b.ArticleDefinitionID1 is null and b.ArticleDefinitionID2 is null
     limit 1)) as ArticleNo,
  (case when upper(d.BlockName) in ('U-PROFIL', 'JSMA13') then d.ScaleX else d.ScaleZ end) * 1.0 as Length,
  d.ScaleX as Width,
  d.ScaleZ as Height
from DrawingArticle d;

create view vDrawingArticleDescribed as
select a.*, ifnull(g.Description, (select Description from Article where ArticleNo = a.ArticleNo and Description is not null limit 1)) as Description
from vDrawingArticle a
  left join GlobalVarsArticle g on g.ArticleNo = a.ArticleNo
where a.ArticleNo is not null;

-- Profiles: references counted per article and length.
create view vProfile as
select BlockName, ArticleNo, Description, count(*) as Quantity, Length
from vDrawingArticleDescribed
where BlockName in ('PROFIL', 'JSMA4416_5', 'JSMA8888', 'JSMA4488A', 'JSMAS1', 'JSMAS2', 'JSMAS3', 'JSMA12', 'U-PROFIL', 'JSMA13', 'JSMA56')
group by BlockName, ArticleNo, Length;

create view vRptProfile44x44 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'PROFIL';
create view vRptProfile44x16_5 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMA4416_5';
create view vRptProfile88x88 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMA8888';
create view vRptProfile44x88 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMA4488A';
create view vRptProfileJsmAS1 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMAS1';
create view vRptProfileJsmAS2 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMAS2';
create view vRptProfileJsmAS3 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMAS3';
create view vRptProfileJsma12 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName in ('JSMA12', 'U-PROFIL');
create view vRptProfileJsma13 as select ArticleNo, Description, Quantity, Length from vProfile where BlockName = 'JSMA13';
-- Every profile but the JSM A44 (44x44) one.
create view vRptProfileOther as select ArticleNo, Description, Quantity, Length from vProfile where BlockName <> 'PROFIL';

-- Panels: references counted per article and size; polycarbonate also per double-polycarbonate
-- mark.
create view vPanel as
select BlockName, ArticleNo, Description, count(*) as Quantity, Width, Height, ifnull(IsFromDoublePolycarbonate, 0) as IsFromDoublePolycarbonate
from vDrawingArticleDescribed
where BlockName in ('POLYCARBONATE', 'WOVENSTEELMESH', 'WELDEDSTEELMESH', 'WELDEDSTEELMESH30', 'STEELPANEL', 'SOUNDABSORBING25', 'SOUNDABSORBING50',
                    'WELDSHEET', 'TOUGHENEDGLASS', 'LAMINATEDGLASS')
group by BlockName, ArticleNo, Width, Height, ifnull(IsFromDoublePolycarbonate, 0);

create view vRptPolycarbonate as select ArticleNo, Description, Quantity, Width, Height, IsFromDoublePolycarbonate from vPanel where BlockName = 'POLYCARBONATE';
create view vRptWovensteelmesh as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'WOVENSTEELMESH';
create view vRptWeldedsteelmesh40x40 as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'WELDEDSTEELMESH';
create view vRptWeldedsteelmesh30x30 as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'WELDEDSTEELMESH30';
create view vRptSteelpanel as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'STEELPANEL';
create view vRptSoundAbsorbing25 as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'SOUNDABSORBING25';
create view vRptSoundAbsorbing50 as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'SOUNDABSORBING50';
create view vRptWeldSheet as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'WELDSHEET';
create view vRptToughenedglass as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'TOUGHENEDGLASS';
create view vRptLaminatedglass as select ArticleNo, Description, Quantity, Width, Height from vPanel where BlockName = 'LAMINATEDGLASS';

-- Every article of the drawing: each reference counts 1, a calculated row its quantity in ScaleX,
-- and the closers their Quantity (articles that come to 0 are left out). Quantity and AssemblyTime
-- are REAL, so their sums are too.
create view vRptQuote as
select q.ArticleNo, g.Description, total(q.Quantity) as Quantity, g.Unit, g.ListPrice, g.PurchasingPrice, g.Weight, g.AssemblyTime * 1.0 as AssemblyTime
from (
  select ArticleNo, case when BlockName like 'NONEXISTINGBLOCK-%' then ScaleX else 1 end as Quantity from vDrawingArticle where ArticleNo is not null
  union all
  select ArticleNoOld, Quantity from NonExistingArticle
) q
  left join GlobalVarsArticle g on g.ArticleNo = q.ArticleNo
group by q.ArticleNo
having total(q.Quantity) > 0;

insert into FocusLightCurtain(Name, Description, ArticleNo, ProtectionHeight) values
  ('FLC 300', 'Focus light curtain, protection height 300 mm', '43-100-03', 300),
  ('FLC 600', 'Focus light curtain, protection height 600 mm', '43-100-06', 600),
  ('FLC 900', 'Focus light curtain, protection height 900 mm', '43-100-09', 900),
  ('FLC 1200', 'Focus light curtain, protection height 1200 mm', '43-100-12', 1200),
  ('FLC 1500', 'Focus light curtain, protection height 1500 mm', '43-100-15', 1500);

-- The catalogue as ReportSql.InitializeReportDatabase makes it from Symbols/*.dwg and the settings'
-- Article table (the Initialize database button of Edit SafeCAD articles).
insert into GlobalVarsArticle(ArticleNo, Description, Unit, Weight, AssemblyTime, ListPrice, PurchasingPrice) values
  ('40-037-35', 'JSM A44 profile 44x44, cut to length', 'pcs', 2.1, 120, 18.5, 11.1),
  ('40-037-36', 'JSM A44 profile 44x44, 1100 mm', 'pcs', 1.16, 60, 10.2, 6.1),
  ('40-037-37', 'JSM A44 profile 44x44, 2000 mm', 'pcs', 2.1, 90, 18.5, 11.1),
  ('40-037-38', 'JSM A44 profile 44x44, 2200 mm', 'pcs', 2.31, 90, 20.35, 12.2),
  ('40-037-39', 'JSM A44 profile 44x44, 2400 mm', 'pcs', 2.52, 90, 22.2, 13.3),
  ('40-037-40', 'JSM A44 profile 44x44, 2500 mm', 'pcs', 2.63, 90, 23.1, 13.85),
  ('40-037-41', 'JSM A44 profile 44x44, 6000 mm', 'pcs', 6.3, 120, 55.5, 33.3),
  ('40-037-70', 'JSM A44 profile 44x16.5, cut to length', 'pcs', 0.95, 90, 9.8, 5.9),
  ('40-037-74', 'JSM A44 profile 44x16.5, 6000 mm', 'pcs', 2.85, 90, 29.4, 17.6),
  ('40-037-75', 'JSM A88 profile 88x88, cut to length', 'pcs', 4.6, 150, 41, 24.6),
  ('40-037-79', 'JSM A88 profile 88x88, 6000 mm', 'pcs', 13.8, 150, 123, 73.8),
  ('40-037-42', 'JSM A44 double profile 44x88, cut to length', 'pcs', 3.7, 120, 31.5, 18.9),
  ('40-037-43', 'JSM A44 double profile 44x88, 2000 mm', 'pcs', 3.7, 90, 31.5, 18.9),
  ('40-037-44', 'JSM A44 double profile 44x88, 2200 mm', 'pcs', 4.07, 90, 34.65, 20.8),
  ('40-037-45', 'JSM A44 double profile 44x88, 6000 mm', 'pcs', 11.1, 120, 94.5, 56.7),
  ('40-037-28', 'JSM A12 U-profile, cut to length', 'pcs', 0.8, 60, 7.4, 4.45),
  ('40-037-27', 'JSM A12 U-profile, 1076 mm', 'pcs', 0.86, 60, 7.95, 4.75),
  ('40-037-46', 'JSM A12 U-profile, 1476 mm', 'pcs', 1.18, 60, 10.9, 6.55),
  ('40-037-25', 'JSM A12 profile, cut to length', 'pcs', 0.9, 60, 8.2, 4.9),
  ('40-037-50', 'JSM A13 profile, cut to length', 'pcs', 1.05, 60, 9.6, 5.75),
  ('40-037-51', 'JSM A13 profile, 1076 mm', 'pcs', 1.13, 60, 10.35, 6.2),
  ('40-037-52', 'JSM A13 profile, 1476 mm', 'pcs', 1.55, 60, 14.15, 8.5),
  ('40-037-53', 'JSM A13 profile, 2020 mm', 'pcs', 2.12, 60, 19.4, 11.65),
  ('42-021-60', 'JSM AS1 profile, cut to length', 'pcs', 1.4, 90, 13.6, 8.15),
  ('42-021-70', 'JSM AS2 profile, cut to length', 'pcs', 1.75, 90, 16.8, 10.1),
  ('42-021-80', 'JSM AS3 profile, cut to length', 'pcs', 2.05, 90, 19.9, 11.95),
  ('42-021-81', 'JSM AS3 profile, 6000 mm', 'pcs', 6.15, 120, 59.7, 35.8),
  ('40-037-49', 'JSM A56 sliding door profile, cut to length', 'pcs', 2.4, 120, 26, 15.6),
  ('40-037-08', 'JSM A56 sliding door profile, 2000 mm', 'pcs', 2.4, 90, 26, 15.6),
  ('40-037-48', 'JSM A56 sliding door profile, 6000 mm', 'pcs', 7.2, 120, 78, 46.8),
  ('40-039-12', 'Polycarbonate panel, cut to size', 'pcs', 4.2, 300, 62, 37.2),
  ('40-039-10', 'Polycarbonate panel 2020x864', 'pcs', 3.9, 240, 57, 34.2),
  ('40-039-11', 'Polycarbonate panel 2020x1174', 'pcs', 5.3, 240, 77.5, 46.5),
  ('40-040-11', 'Woven steel mesh panel, cut to size', 'pcs', 5.1, 300, 44, 26.4),
  ('40-040-08', 'Woven steel mesh panel 2020x864', 'pcs', 4.7, 240, 40.5, 24.3),
  ('40-040-09', 'Woven steel mesh panel 2020x1174', 'pcs', 6.4, 240, 55, 33),
  ('40-040-10', 'Woven steel mesh panel 2020x754', 'pcs', 4.1, 240, 35.5, 21.3),
  ('40-040-16', 'Welded steel mesh 40x40, cut to size', 'pcs', 5.6, 300, 39, 23.4),
  ('40-040-13', 'Welded steel mesh 40x40, 2020x864', 'pcs', 5.2, 240, 36, 21.6),
  ('40-040-14', 'Welded steel mesh 40x40, 1816x1074', 'pcs', 5.8, 240, 40, 24),
  ('40-040-15', 'Welded steel mesh 40x40, 2016x1074', 'pcs', 6.45, 240, 44.5, 26.7),
  ('40-040-20', 'Welded steel mesh 40x40, 2016x1474', 'pcs', 8.85, 240, 61, 36.6),
  ('40-040-21', 'Welded steel mesh 40x40, 1816x1474', 'pcs', 7.95, 240, 55, 33),
  ('40-040-26', 'Welded steel mesh 40x40, 2020x754', 'pcs', 4.55, 240, 31.5, 18.9),
  ('40-040-27', 'Welded steel mesh 40x40, 2020x1174', 'pcs', 7.1, 240, 49, 29.4),
  ('42-150-18', 'Welded steel mesh 30x30, cut to size', 'pcs', 6.2, 300, 42, 25.2),
  ('42-150-22', 'Welded steel mesh 30x30, 2020x1123', 'pcs', 6.8, 240, 46, 27.6),
  ('40-041-10', 'Steel panel, cut to size', 'pcs', 12.5, 360, 68, 40.8),
  ('40-042-25', 'Sound absorbing panel 25 mm, cut to size', 'pcs', 9.4, 420, 96, 57.6),
  ('40-042-50', 'Sound absorbing panel 50 mm, cut to size', 'pcs', 14.8, 480, 138, 82.8),
  ('40-043-10', 'Weld sheet, cut to size', 'pcs', 3.6, 300, 52, 31.2),
  ('41-930-10', 'Toughened glass, cut to size', 'pcs', 25, 600, 210, 126),
  ('41-930-20', 'Laminated glass, cut to size', 'pcs', 27.5, 600, 245, 147),
  ('40-038-06', 'Edge profile for panels and weld sheets', 'mm', 0.0009, 0.05, 0.011, 0.0066),
  ('41-930-06', 'Edge profile for glass', 'mm', 0.0011, 0.06, 0.016, 0.0096),
  ('40-038-01', 'Panel closer 864', 'pcs', 0.12, 30, 2.4, 1.45),
  ('40-038-02', 'Panel closer 1174', 'pcs', 0.16, 30, 3.1, 1.85),
  ('40-038-03', 'Panel closer 2020', 'pcs', 0.27, 40, 4.9, 2.95),
  ('40-038-04', 'Panel closer 754', 'pcs', 0.1, 30, 2.1, 1.25);
insert into Article(BlockName, ArticleNo, ArticleDefinitionID1, ArticleDefinitionID2, Description) values
  ('WELDEDSTEELMESH', '40-040-16', NULL, NULL, 'Welded steel mesh 40x40, cut to size'),
  ('JSMA13', '40-037-50', NULL, NULL, 'JSM A13 profile, cut to length'),
  ('JSMAS3', '42-021-80', NULL, NULL, 'JSM AS3 profile, cut to length'),
  ('PROFIL', '40-037-35', NULL, NULL, 'JSM A44 profile 44x44, cut to length'),
  ('TOUGHENEDGLASS', '41-930-10', NULL, NULL, 'Toughened glass, cut to size'),
  ('SOUNDABSORBING50', '40-042-50', NULL, NULL, 'Sound absorbing panel 50 mm, cut to size'),
  ('JSMAS2', '42-021-70', NULL, NULL, 'JSM AS2 profile, cut to length'),
  ('SOUNDABSORBING25', '40-042-25', NULL, NULL, 'Sound absorbing panel 25 mm, cut to size'),
  ('POLYCARBONATE', '40-039-12', NULL, NULL, 'Polycarbonate panel, cut to size'),
  ('JSMAS1', '42-021-60', NULL, NULL, 'JSM AS1 profile, cut to length'),
  ('U-PROFIL', '40-037-28', NULL, NULL, 'JSM A12 U-profile, cut to length'),
  ('JSMA4416_5', '40-037-70', NULL, NULL, 'JSM A44 profile 44x16.5, cut to length'),
  ('WELDEDSTEELMESH30', '42-150-18', NULL, NULL, 'Welded steel mesh 30x30, cut to size'),
  ('JSMA56', '40-037-49', NULL, NULL, 'JSM A56 sliding door profile, cut to length'),
  ('JSMA4488A', '40-037-42', NULL, NULL, 'JSM A44 double profile 44x88, cut to length'),
  ('WOVENSTEELMESH', '40-040-11', NULL, NULL, 'Woven steel mesh panel, cut to size'),
  ('STEELPANEL', '40-041-10', NULL, NULL, 'Steel panel, cut to size'),
  ('JSMA12', '40-037-25', NULL, NULL, 'JSM A12 profile, cut to length'),
  ('WELDSHEET', '40-043-10', NULL, NULL, 'Weld sheet, cut to size'),
  ('LAMINATEDGLASS', '41-930-20', NULL, NULL, 'Laminated glass, cut to size'),
  ('JSMA8888', '40-037-75', NULL, NULL, 'JSM A88 profile 88x88, cut to length'),
  ('PROFIL', '40-037-36', 1, NULL, 'JSM A44 profile 44x44, 1100 mm'),
  ('PROFIL', '40-037-37', 2, NULL, 'JSM A44 profile 44x44, 2000 mm'),
  ('PROFIL', '40-037-38', 3, NULL, 'JSM A44 profile 44x44, 2200 mm'),
  ('PROFIL', '40-037-39', 4, NULL, 'JSM A44 profile 44x44, 2400 mm'),
  ('PROFIL', '40-037-40', 5, NULL, 'JSM A44 profile 44x44, 2500 mm'),
  ('PROFIL', '40-037-41', 6, NULL, 'JSM A44 profile 44x44, 6000 mm'),
  ('JSMA4416_5', '40-037-74', 7, NULL, 'JSM A44 profile 44x16.5, 6000 mm'),
  ('JSMA8888', '40-037-79', 8, NULL, 'JSM A88 profile 88x88, 6000 mm'),
  ('JSMA4488A', '40-037-43', 9, NULL, 'JSM A44 double profile 44x88, 2000 mm'),
  ('JSMA4488A', '40-037-44', 10, NULL, 'JSM A44 double profile 44x88, 2200 mm'),
  ('JSMA4488A', '40-037-45', 11, NULL, 'JSM A44 double profile 44x88, 6000 mm'),
  ('U-PROFIL', '40-037-27', 12, NULL, 'JSM A12 U-profile, 1076 mm'),
  ('U-PROFIL', '40-037-46', 13, NULL, 'JSM A12 U-profile, 1476 mm'),
  ('JSMA13', '40-037-51', 14, NULL, 'JSM A13 profile, 1076 mm'),
  ('JSMA13', '40-037-52', 15, NULL, 'JSM A13 profile, 1476 mm'),
  ('JSMA13', '40-037-53', 16, NULL, 'JSM A13 profile, 2020 mm'),
  ('JSMAS3', '42-021-81', 17, NULL, 'JSM AS3 profile, 6000 mm'),
  ('JSMA56', '40-037-08', 18, NULL, 'JSM A56 sliding door profile, 2000 mm'),
  ('JSMA56', '40-037-48', 19, NULL, 'JSM A56 sliding door profile, 6000 mm'),
  ('POLYCARBONATE', '40-039-10', 20, 21, 'Polycarbonate panel 2020x864'),
  ('POLYCARBONATE', '40-039-11', 22, 23, 'Polycarbonate panel 2020x1174'),
  ('WOVENSTEELMESH', '40-040-08', 24, 25, 'Woven steel mesh panel 2020x864'),
  ('WOVENSTEELMESH', '40-040-09', 26, 27, 'Woven steel mesh panel 2020x1174'),
  ('WOVENSTEELMESH', '40-040-10', 28, 29, 'Woven steel mesh panel 2020x754'),
  ('WELDEDSTEELMESH', '40-040-13', 30, 31, 'Welded steel mesh 40x40, 2020x864'),
  ('WELDEDSTEELMESH', '40-040-14', 32, 33, 'Welded steel mesh 40x40, 1816x1074'),
  ('WELDEDSTEELMESH', '40-040-15', 34, 35, 'Welded steel mesh 40x40, 2016x1074'),
  ('WELDEDSTEELMESH', '40-040-20', 36, 37, 'Welded steel mesh 40x40, 2016x1474'),
  ('WELDEDSTEELMESH', '40-040-21', 38, 39, 'Welded steel mesh 40x40, 1816x1474'),
  ('WELDEDSTEELMESH', '40-040-26', 40, 41, 'Welded steel mesh 40x40, 2020x754'),
  ('WELDEDSTEELMESH', '40-040-27', 42, 43, 'Welded steel mesh 40x40, 2020x1174'),
  ('WELDEDSTEELMESH30', '42-150-22', 44, 45, 'Welded steel mesh 30x30, 2020x1123'),
  ('NonExistingBlock-40-038-06', '40-038-06', NULL, NULL, 'Edge profile for panels and weld sheets'),
  ('NonExistingBlock-41-930-06', '41-930-06', NULL, NULL, 'Edge profile for glass'),
  ('NonExistingBlock-40-038-01', '40-038-01', NULL, NULL, 'Panel closer 864'),
  ('NonExistingBlock-40-038-02', '40-038-02', NULL, NULL, 'Panel closer 1174'),
  ('NonExistingBlock-40-038-03', '40-038-03', NULL, NULL, 'Panel closer 2020'),
  ('NonExistingBlock-40-038-04', '40-038-04', NULL, NULL, 'Panel closer 754');
insert into ArticleDefinition(ArticleDefinitionID, ScaleFactorID, DimensionName, DimensionValue) values
  (1, 'Z', 'Length', 1100),
  (2, 'Z', 'Length', 2000),
  (3, 'Z', 'Length', 2200),
  (4, 'Z', 'Length', 2400),
  (5, 'Z', 'Length', 2500),
  (6, 'Z', 'Length', 6000),
  (7, 'Z', 'Length', 6000),
  (8, 'Z', 'Length', 6000),
  (9, 'Z', 'Length', 2000),
  (10, 'Z', 'Length', 2200),
  (11, 'Z', 'Length', 6000),
  (12, 'X', 'Length', 1076),
  (13, 'X', 'Length', 1476),
  (14, 'X', 'Length', 1076),
  (15, 'X', 'Length', 1476),
  (16, 'X', 'Length', 2020),
  (17, 'Z', 'Length', 6000),
  (18, 'Z', 'Length', 2000),
  (19, 'Z', 'Length', 6000),
  (20, 'X', 'Width', 2020),
  (21, 'Z', 'Height', 864),
  (22, 'X', 'Width', 2020),
  (23, 'Z', 'Height', 1174),
  (24, 'X', 'Width', 2020),
  (25, 'Z', 'Height', 864),
  (26, 'X', 'Width', 2020),
  (27, 'Z', 'Height', 1174),
  (28, 'X', 'Width', 2020),
  (29, 'Z', 'Height', 754),
  (30, 'X', 'Width', 2020),
  (31, 'Z', 'Height', 864),
  (32, 'X', 'Width', 1816),
  (33, 'Z', 'Height', 1074),
  (34, 'X', 'Width', 2016),
  (35, 'Z', 'Height', 1074),
  (36, 'X', 'Width', 2016),
  (37, 'Z', 'Height', 1474),
  (38, 'X', 'Width', 1816),
  (39, 'Z', 'Height', 1474),
  (40, 'X', 'Width', 2020),
  (41, 'Z', 'Height', 754),
  (42, 'X', 'Width', 2020),
  (43, 'Z', 'Height', 1174),
  (44, 'X', 'Width', 2020),
  (45, 'Z', 'Height', 1123);
