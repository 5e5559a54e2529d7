-- Creates the login the environment connects with and lets it use the environment database.
CREATE USER IF NOT EXISTS $(AccessUser)@'%' IDENTIFIED BY $(AccessPassword);
GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON $(DatabaseName).* TO $(AccessUser)@'%';
