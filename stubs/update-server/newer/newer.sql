-- The newer database that the update server's stand-in serves in newer/: the bundled data, a new version and
-- a DbVersion above the app's, and this season's Kasteelcross run.
UPDATE DbVersion SET Version = 7;
UPDATE Parameter SET Value = '11' WHERE "Key" = 'DbVersion';
UPDATE CrossDetail SET GoldRiderId = 3, SilverRiderId = 64, BronzeRiderId = 12 WHERE Id = 9;
