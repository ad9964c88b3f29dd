-- The study site's database (PostgreSQL): every table that studyDAL reads and writes, and the seed the site starts from.
-- Passwords are stored as studyBLL.command.util.MD5Encrypt stores them (key: pageWeb.SystemKeys / sysWeb.SystemKeys).

create table z_role (rId int primary key, rName varchar(50) not null);
create table z_company (cId serial primary key, cName varchar(100) not null, cStudentMax int not null);
create table z_section (sId serial primary key, cId int not null, sName varchar(50) not null);
create table z_userinfo (uId serial primary key, rId int not null, uName varchar(50) not null unique, uPwd varchar(200) not null,
  uRealName varchar(50), uSex varchar(10), uAge varchar(20), uPhone varchar(50), uMood varchar(200), cId int not null,
  sId int, sName varchar(50), uDateTime timestamp, uEmail varchar(100), uAddress varchar(200),
  uImgMax varchar(200) not null default '', uImgMin varchar(200) not null default '', uLoginTime timestamp);
create table z_userdetail (uId int primary key, udEmail varchar(100), udAddress varchar(200), udLocation varchar(100), udSchool varchar(100),
  udQQ varchar(20), udHobby varchar(200), udHotto varchar(200), udAssess text);
create table z_sysadmin (sId serial primary key, sName varchar(50) not null unique, sPwd varchar(200) not null, sRealName varchar(50),
  sType int, sPhone varchar(50), sEmail varchar(100), sAddress varchar(200));

create table z_mainmenu (mmId int primary key, mmTitle varchar(50) not null);
create table z_menu (mId int primary key, mmId int not null, mTitle varchar(50) not null, mUrl varchar(200));
create table z_menucontrol (mcId serial primary key, mmId int not null, mId int not null, rId int not null);

create table z_student_teacher (stId serial primary key, stuUid int not null, stuName varchar(50), tUid int not null, tName varchar(50));
create table z_vote (vId serial primary key, vTitle varchar(200) not null, vStartTime timestamp, vEndTime timestamp, vMaxCount int,
  vType int, uId int, cId int not null, vComment text);
create table z_sub_vote (svId serial primary key, vId int not null references z_vote on delete cascade, svTitle varchar(200) not null, svCount int not null default 0);
create table z_vote_user (vuId serial primary key, vId int not null references z_vote on delete cascade, uId int not null, svId int not null);
create table z_notify (nId serial primary key, cId int not null, nTitle varchar(200) not null, nContent text, nDateTime timestamp, uId int, uRealName varchar(50));
create table z_plan (pId serial primary key, pName varchar(200) not null, pType int, pContext text, uId int, uReal varchar(50), cId int not null,
  pGoal text, pJoin int, pCost int, pYtrainDate varchar(50), pTeacher_uId int, pTeacher_uReal varchar(50),
  pExam_uId int, pExam_uReal varchar(50), pExam_comment text, pStatus int not null default 0);
create table z_require (rId serial primary key, rName varchar(200) not null, rContext text, uId int, uReal varchar(50), cId int not null,
  rStutas int not null default 0, rExam_uId int, rExam_Real varchar(50), rExam_Comment text);
create table z_share (sId serial primary key, sTitle varchar(200) not null, sContext varchar(500), cId int not null, sSize varchar(50),
  sDateTime timestamp, sCount int not null default 0);
create table z_studyrecord (srId serial primary key, cId int not null, cName varchar(200), stType int, uId int not null, uReal varchar(50),
  uRole int, companyId int not null, srDateTime timestamp not null default now());

create table e_examclass (ecId serial primary key, ecName varchar(50) not null);
create table e_sweep_type (stId serial primary key, stName varchar(50) not null);
create table z_course (cId serial primary key, cName varchar(200) not null, cContext text, companyId int not null, uId int, uReal varchar(50),
  cDateTime timestamp not null default now());
create table z_courseware (cwId serial primary key, cId int not null, cwTitle varchar(200) not null, cwUrl varchar(500));
create table z_course_comment (ccId serial primary key, cId int not null, uId int, uReal varchar(50), ccContent text, ccDateTime timestamp not null default now());
create table z_course_recommend (crId serial primary key, cId int not null, uId int not null, companyId int not null, crDateTime timestamp not null default now());

create table z_friendtype (ftId serial primary key, ftName varchar(50) not null, uId int not null default 0);
create table z_friend (fId serial primary key, uId int not null, fUid int not null, ftId int);
create table z_invite (iId serial primary key, uId int not null, iUid int not null, uContent varchar(500), iDateTime timestamp not null default now());
create table z_message (mId serial primary key, mSendUid int not null, mRecUid int not null, mTitle varchar(200), mContent text,
  mDateTime timestamp not null default now(), mIsRead int not null default 0, mSendDel int not null default 0, mRecDel int not null default 0);

-- Seed
insert into z_role values (1, '学员'), (2, '讲师'), (3, '企业管理员');
insert into z_company (cName, cStudentMax) values ('示例公司', 50);
insert into z_section (cId, sName) values (1, '培训部');
insert into z_mainmenu values (1, '学习中心'), (2, '交流中心');
insert into z_menu values (1, 1, '我的课程', '../Course/myCourse.aspx'), (2, 1, '学习记录', '../Course/studyRecord.aspx'),
  (3, 2, '站内消息', '../Message/Default.aspx'), (4, 2, '我的朋友', '../Friend/fType.aspx');
insert into z_sysadmin (sName, sPwd, sRealName, sType) values ('admin', 'BhJM/1vIwIOajR8yqtxtNA==', '系统管理员', 1);
insert into z_userinfo (rId, uName, uPwd, uRealName, uSex, uAge, uPhone, cId, sId, sName, uDateTime) values
  (3, 'manager', 'BgDkFiWXVhM=', '管理员', '男', '1980-01-01', '', 1, 1, '培训部', now()),
  (1, 'student', 'BgDkFiWXVhM=', '学员一', '女', '2000-01-01', '', 1, 1, '培训部', now()),
  (2, 'teacher', 'BgDkFiWXVhM=', '讲师一', '男', '1985-01-01', '', 1, 1, '培训部', now());
