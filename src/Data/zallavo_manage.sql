-- Rights of the manager forms (added to the seeded administrator role), then the EMS work tables with a small seed.
INSERT INTO raldeza_userresctest (resc, desp, sysname) VALUES ('用户新增', '用户新增', 'EMS'), ('用户删除', '用户删除', 'EMS'), ('角色新增', '角色新增', 'EMS'), ('角色删除', '角色删除', 'EMS'),
 ('工单新增', '工单新增', 'EMS'), ('工单删除', '工单删除', 'EMS'), ('事件新增', '事件新增', 'EMS'), ('事件删除', '事件删除', 'EMS'), ('探测仪新增', '探测仪新增', 'EMS'),
 ('探测仪删除', '探测仪删除', 'EMS'), ('巡检人员新增', '巡检人员新增', 'EMS'), ('巡检人员删除', '巡检人员删除', 'EMS'), ('标识器修改', '标识器修改', 'EMS');
UPDATE raldeza_userroletest SET gid = gid || ',用户新增,用户删除,角色新增,角色删除,工单新增,工单删除,事件新增,事件删除,探测仪新增,探测仪删除,巡检人员新增,巡检人员删除,标识器修改' WHERE id = 1;
-- Work orders and events: a position (x = longitude, y = latitude), a state and a time.
CREATE TABLE raldeza_task (id INTEGER PRIMARY KEY, taskname TEXT, person TEXT, state TEXT, tasktime TEXT, x REAL, y REAL);
INSERT INTO raldeza_task VALUES (1, '中山路给水管线探测', '张工', '进行中', '2024-03-01 09:00:00', 116.3912, 39.90053), (2, '人民路燃气管线探测', '李工', '未开始', '2024-03-05 09:00:00', 116.39255, 39.9002);
CREATE TABLE raldeza_event (id INTEGER PRIMARY KEY, eventname TEXT, reporter TEXT, state TEXT, eventtime TEXT, x REAL, y REAL);
INSERT INTO raldeza_event VALUES (1, '中山路标识器信号弱', '张工', '未处理', '2024-03-02 14:20:00', 116.3916, 39.90046), (2, '人民路井盖破损', '李工', '已处理', '2024-03-06 10:05:00', 116.39245, 39.9022);
-- Detectors and the field staff who locate markers (with the position last reported).
CREATE TABLE raldeza_equipment (id INTEGER PRIMARY KEY, code TEXT, model TEXT, person TEXT, state TEXT);
INSERT INTO raldeza_equipment VALUES (1, 'TCY-001', 'RD8100', '张工', '在用'), (2, 'TCY-002', 'RD7100', '李工', '维修');
CREATE TABLE raldeza_patroler (id INTEGER PRIMARY KEY, name TEXT, phone TEXT, x REAL, y REAL);
INSERT INTO raldeza_patroler VALUES (1, '张工', '13800000001', 116.3905, 39.90053), (2, '李工', '13800000002', 116.39245, 39.9015);
