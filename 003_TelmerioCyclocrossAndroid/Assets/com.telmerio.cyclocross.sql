-- The bundled database: tables named as the model classes, columns as their stored properties, DateTime as
-- ticks. Dates are first written as whole days from the day the database is built; the statements at the end
-- turn them, and the birth dates, into ticks, and give each edition the year of its date.

CREATE TABLE DbVersion (Id INTEGER PRIMARY KEY, Version INTEGER);
CREATE TABLE Parameter (Id INTEGER PRIMARY KEY, "Key" TEXT, Value TEXT);
CREATE TABLE Season (Id INTEGER PRIMARY KEY, Start INTEGER, "End" INTEGER);
CREATE TABLE Country (Id INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Iso3 TEXT);
CREATE TABLE Rider (Id INTEGER PRIMARY KEY, FirstName TEXT, LastName TEXT, BirthDate INTEGER, BirthLocation TEXT, CountryId INTEGER);
CREATE TABLE RiderDetail (Id INTEGER PRIMARY KEY, RiderId INTEGER, Sequence INTEGER, Title TEXT, Info TEXT);
CREATE TABLE Trophy (Id INTEGER PRIMARY KEY, CrossId INTEGER, Name TEXT, Info TEXT, "Group" INTEGER, Icon TEXT, MostWinsNumber INTEGER, MostWinsRiderIds TEXT);
CREATE TABLE TrophyDetail (Id INTEGER PRIMARY KEY, TrophyId INTEGER, SeasonId INTEGER, GoldRiderId INTEGER, SilverRiderId INTEGER, BronzeRiderId INTEGER);
CREATE TABLE TrophyStanding (Id INTEGER PRIMARY KEY, TrophyId INTEGER, Sequence INTEGER, RiderId INTEGER, Value TEXT);
CREATE TABLE "Cross" (Id INTEGER PRIMARY KEY, CountryId INTEGER, TrophyId INTEGER, Name TEXT, Location TEXT, Website TEXT, Info TEXT);
CREATE TABLE CrossDetail (Id INTEGER PRIMARY KEY, CrossId INTEGER, CountryId INTEGER, SeasonId INTEGER, Date INTEGER, Location TEXT, Year INTEGER, GoldRiderId INTEGER, SilverRiderId INTEGER, BronzeRiderId INTEGER);

INSERT INTO DbVersion VALUES (1, 5);
INSERT INTO Parameter VALUES (1, 'DbVersion', '10');

-- The current season spans today.
INSERT INTO Season VALUES (1, -830, -630), (2, -465, -265), (3, -100, 100);

INSERT INTO Country (Id, Name, Iso3) VALUES
  (1, 'Belgium', 'BEL'), (2, 'Netherlands', 'NLD'), (3, 'France', 'FRA'), (4, 'Czech Republic', 'CZE'),
  (5, 'Germany', 'DEU'), (6, 'Italy', 'ITA'), (7, 'Luxembourg', 'LUX'), (8, 'Switzerland', 'CHE');

INSERT INTO Rider VALUES
  (1, 'Sander', 'Mertens', '1976-05-11', 'Herentals', 1),
  (2, 'Pieter', 'de Vries', '1985-03-02', 'Breda', 2),
  (3, 'Lucas', 'Peeters', '1995-07-20', 'Lier', 1),
  (4, 'Hugo', 'Lambert', '1992-10-03', 'Lille', 3),
  (9, 'Karel', 'Novak', '1986-12-10', 'Tabor', 4),
  (10, 'Bram', 'Willems', '1982-09-08', 'Tielt', 1),
  (12, 'Ruud', 'Bakker', '1990-01-22', 'Tilburg', 2),
  (28, 'Marco', 'Rossi', '1988-06-30', 'Vittorio Veneto', 6),
  (46, 'Felix', 'Wagner', '1989-04-17', 'Freiburg', 5),
  (64, 'Jonas', 'Claes', '1994-11-05', 'Mol', 1);

INSERT INTO RiderDetail VALUES
  (1, 1, 1, 'Career', 'Won everything there was to win in the mud, twice a world champion.'),
  (2, 1, 2, 'Style', 'Known for running the sand sections faster than others could ride them.'),
  (3, 2, 1, 'Career', 'A steady podium rider in the Dutch races for ten seasons.'),
  (4, 9, 1, 'Career', 'World champion on a frozen course, later a road rider.'),
  (5, 10, 1, 'Career', 'World champion in his first season as a professional.'),
  (6, 12, 1, 'Career', 'Two world titles and two World Cup wins.'),
  (7, 28, 1, 'Career', 'The first Italian world champion in decades.'),
  (8, 46, 1, 'Career', 'Many times German champion.'),
  (9, 64, 1, 'Career', 'Superprestige winner and Belgian champion.');

-- Trophies with Group 0 are not listed. Superprestige keeps its most wins record; the others are counted.
INSERT INTO Trophy VALUES
  (1, 0, 'Superprestige', 'Eight races with points for the first fifteen riders.', 1, 'superprestige', 7, '1'),
  (2, 0, 'World Cup', 'The UCI series, in Belgium, the Netherlands and beyond.', 1, 'uci', 0, NULL),
  (3, 0, 'BPost bank trophy', 'Eight races decided on time.', 1, 'bpost', 0, NULL),
  (4, 14, 'World Championship', 'One race, one rainbow jersey.', 2, 'RainbowJersey', 0, NULL),
  (5, 15, 'Belgian Championship', 'The national title of Belgium.', 3, 'BELJersey', 0, NULL),
  (6, 16, 'Dutch Championship', 'The national title of the Netherlands.', 3, 'NLDJersey', 0, NULL),
  (7, 0, 'Other races', 'Races outside the series.', 0, NULL, 0, NULL);

INSERT INTO TrophyDetail VALUES
  (1, 1, 1, 12, 64, 3), (2, 1, 2, 64, 12, 3), (3, 1, 3, 0, 0, 0),
  (4, 2, 1, 12, 2, 46), (5, 2, 2, 12, 3, 64), (6, 2, 3, 0, 0, 0),
  (7, 3, 1, 64, 3, 10), (8, 3, 2, 3, 64, 4), (9, 3, 3, 0, 0, 0);

INSERT INTO TrophyStanding VALUES
  (1, 1, 1, 64, '45 pts'), (2, 1, 2, 3, '41 pts'), (3, 1, 3, 12, '38 pts'), (4, 1, 4, 46, '30 pts'), (5, 1, 5, 4, '22 pts'),
  (6, 2, 1, 12, '160 pts'), (7, 2, 2, 64, '148 pts'), (8, 2, 3, 2, '120 pts'), (9, 2, 4, 3, '101 pts'),
  (10, 3, 1, 3, '2:31:12'), (11, 3, 2, 64, '+0:45'), (12, 3, 3, 4, '+2:10'), (13, 3, 4, 46, '+3:02');

INSERT INTO "Cross" VALUES
  (1, 1, 2, 'Duinencross', 'Sint-Idesbald', 'www.duinencross.example', 'A sand race on the dunes by the sea.'),
  (2, 2, 2, 'Zandberg Cross', 'Heerlen', 'www.zandbergcross.example', 'Steep climbs on an old mine heap.'),
  (3, 1, 1, 'Kasteelcross', 'Ruddervoorde', 'www.kasteelcross.example', 'Around the castle park, mud every year.'),
  (4, 3, 2, 'Cross des Ardennes', 'Charleville', NULL, 'Long climbs and fast descents.'),
  (5, 1, 3, 'Bosrit', 'Hamme', 'www.bosrit.example', 'A forest course with roots and ruts.'),
  (6, 1, 3, 'Krawatencross', 'Lille', 'www.krawatencross.example', 'Fast and flat, decided in the last lap.'),
  (7, 4, 2, 'Cross Tabor', 'Tabor', 'www.crosstabor.example', 'Often frozen, always cold.'),
  (8, 1, 7, 'Pluimpapier Cross', 'Essen', 'www.pluimpapier.example', 'A village race in the old style.'),
  (14, 7, 4, 'World Championships', 'Beckerich', 'www.cyclocrossworlds.example', 'The rainbow jersey, once a year.'),
  (15, 1, 5, 'Belgian Championship', 'Meulebeke', 'www.bkcross.example', 'The tricolour jersey.'),
  (16, 2, 6, 'Dutch Championship', 'Huijbergen', 'www.nkveldrijden.example', 'The red, white and blue jersey.');

-- Editions: this season's are run (with a winner) or still to come (gold rider 0); Pluimpapier Cross has none
-- this season.
INSERT INTO CrossDetail (Id, CrossId, CountryId, SeasonId, Date, Location, GoldRiderId, SilverRiderId, BronzeRiderId) VALUES
  (1, 1, 1, 1, -770, 'Sint-Idesbald', 12, 64, 3), (2, 1, 1, 2, -405, 'Sint-Idesbald', 64, 12, 2), (3, 1, 1, 3, -40, 'Sint-Idesbald', 64, 3, 4),
  (4, 2, 2, 1, -750, 'Heerlen', 12, 2, 46), (5, 2, 2, 2, -385, 'Heerlen', 2, 12, 64), (6, 2, 2, 3, -20, 'Heerlen', 12, 2, 46),
  (7, 3, 1, 1, -720, 'Ruddervoorde', 64, 3, 12), (8, 3, 1, 2, -355, 'Ruddervoorde', 3, 64, 4), (9, 3, 1, 3, 10, 'Ruddervoorde', 0, 0, 0),
  (10, 4, 3, 1, -710, 'Charleville', 4, 46, 3), (11, 4, 3, 2, -345, 'Charleville', 12, 4, 64), (12, 4, 3, 3, 25, 'Charleville', 0, 0, 0),
  (13, 5, 1, 1, -760, 'Hamme', 64, 3, 10), (14, 5, 1, 2, -395, 'Hamme', 3, 64, 4), (15, 5, 1, 3, -5, 'Hamme', 3, 64, 12),
  (16, 6, 1, 1, -700, 'Lille', 10, 64, 3), (17, 6, 1, 2, -335, 'Lille', 64, 3, 46), (18, 6, 1, 3, 40, 'Lille', 0, 0, 0),
  (19, 7, 4, 1, -690, 'Tabor', 9, 46, 12), (20, 7, 4, 2, -325, 'Tabor', 12, 9, 46), (21, 7, 4, 3, 55, 'Tabor', 0, 0, 0),
  (22, 8, 1, 1, -740, 'Essen', 10, 1, 64), (23, 8, 1, 2, -375, 'Essen', 64, 10, 3),
  (24, 14, 7, 0, -2495, 'Beckerich', 10, 1, 2), (25, 14, 7, 0, -2130, 'Beckerich', 1, 10, 2),
  (26, 14, 7, 0, -1765, 'Beckerich', 1, 9, 28), (27, 14, 7, 0, -1400, 'Beckerich', 9, 1, 12),
  (28, 14, 7, 0, -1035, 'Beckerich', 12, 28, 64), (29, 14, 7, 1, -670, 'Beckerich', 28, 12, 64),
  (30, 14, 7, 2, -305, 'Beckerich', 12, 64, 3), (31, 14, 7, 3, 60, 'Beckerich', 0, 0, 0),
  (32, 15, 1, 1, -715, 'Meulebeke', 64, 10, 3), (33, 15, 1, 2, -350, 'Meulebeke', 3, 64, 10), (34, 15, 1, 3, 20, 'Meulebeke', 0, 0, 0),
  (35, 16, 2, 1, -715, 'Huijbergen', 12, 2, 3), (36, 16, 2, 2, -350, 'Huijbergen', 2, 12, 46), (37, 16, 2, 3, 20, 'Huijbergen', 0, 0, 0);

-- Days from the build day become ticks: days since 0001-01-01 (Julian day 1721425.5) times 864000000000.
UPDATE Season SET
  Start = CAST((julianday('now', 'start of day', Start || ' days') - 1721425.5) * 864000000000 AS INTEGER),
  "End" = CAST((julianday('now', 'start of day', "End" || ' days') - 1721425.5) * 864000000000 AS INTEGER);
UPDATE CrossDetail SET
  Year = CAST(strftime('%Y', 'now', Date || ' days') AS INTEGER),
  Date = CAST((julianday('now', 'start of day', Date || ' days') - 1721425.5) * 864000000000 AS INTEGER);
UPDATE Rider SET BirthDate = CAST((julianday(BirthDate) - 1721425.5) * 864000000000 AS INTEGER);
