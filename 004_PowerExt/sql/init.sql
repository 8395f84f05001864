-- Makes a fresh MariaDB/MySQL database usable (run once):
--   mysql -h 127.0.0.1 -u<user> -p<pass> <db> < 004_PowerExt/sql/init.sql
-- users: as the XPO class PowerExt.users maps it, with the built-in users (USER_ROLE: 0 администратор,
-- 1 специалист, 2 пользователь; empty passwords). sessions and job_actions: used only by raw SQL (log-on,
-- log view, 001's session row; job actions). The other tables are created by XPO's schema update when 004/001 connect.
CREATE TABLE IF NOT EXISTS users (
  ID_USER smallint NOT NULL PRIMARY KEY,
  USER_LOGIN varchar(30) NULL,
  USER_PASSWORD varchar(30) NULL,
  USER_ROLE int NULL,
  USER_DESCRIPTION longtext NULL,
  USER_NAME varchar(150) NULL,
  UNIQUE KEY users_IX_PA_USERS (USER_LOGIN)
) DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO users (ID_USER, USER_LOGIN, USER_PASSWORD, USER_ROLE, USER_DESCRIPTION, USER_NAME) VALUES
  (1, 'Administrator', '', 0, '', 'Администратор'),
  (2, 'Operator', '', 1, '', 'Специалист'),
  (3, 'User', '', 2, '', 'Пользователь');

CREATE TABLE IF NOT EXISTS sessions (
  id_session int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_user int NULL,
  user_name varchar(30) NULL,
  station_name varchar(100) NULL,
  prog_title varchar(100) NULL,
  start_session datetime NULL,
  finish_session datetime NULL,
  active tinyint(1) NOT NULL DEFAULT 0,
  is_deleted tinyint(1) NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE IF NOT EXISTS job_actions (
  id_action int NOT NULL PRIMARY KEY,
  id_job int NOT NULL,
  id_device int NOT NULL DEFAULT 0,
  action_name varchar(100) NULL,
  action_type int NOT NULL DEFAULT 0,
  is_enabled tinyint(1) NOT NULL DEFAULT 0,
  action_data longtext NULL,
  action_order int NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;
