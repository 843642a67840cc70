-- Tables of the program's database (SQLite), one per entity set, one column per property.
-- Applied when the database file is new.

-- 账号与权限
CREATE TABLE LoginUser (uid INTEGER PRIMARY KEY, Account TEXT NOT NULL, PassWord TEXT NOT NULL, userType INTEGER NOT NULL DEFAULT 0);
CREATE TABLE LoginPermissions (pid INTEGER PRIMARY KEY, pname TEXT NOT NULL, Description TEXT);
CREATE TABLE UserPermRelation (uid INTEGER NOT NULL, pid INTEGER NOT NULL, PRIMARY KEY (uid, pid));

-- 管理员账号
INSERT INTO LoginUser (Account, PassWord, userType) VALUES ('admin', 'admin', 0);
