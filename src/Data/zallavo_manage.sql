-- Rights of the manager forms (added to the seeded administrator role), then the EMS work tables with a small seed.
INSERT INTO raldeza_userresctest (resc, desp, sysname) VALUES ('用户新增', '用户新增', 'EMS'), ('用户删除', '用户删除', 'EMS'), ('角色新增', '角色新增', 'EMS'), ('角色删除', '角色删除', 'EMS');
UPDATE raldeza_userroletest SET gid = gid || ',用户新增,用户删除,角色新增,角色删除' WHERE id = 1;
