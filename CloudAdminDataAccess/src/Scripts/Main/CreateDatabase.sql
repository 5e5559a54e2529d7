-- Creates the environment database; ScriptExecuter runs it on the server with no database selected.
CREATE DATABASE $(DatabaseName) CHARACTER SET utf8mb4 COLLATE utf8mb4_unicode_ci;
