drop table if exists tbl_master_user, tbl_master_email, tbl_master_cdslClearingMember;

create table tbl_master_user (
  user_id int primary key,
  user_loginId varchar(50) not null unique,
  user_password varchar(50) not null,
  user_name varchar(100) not null,
  user_group int not null,
  user_contactId varchar(20) not null
);
insert into tbl_master_user values
  (1, 'admin', 'admin123', 'Asha Mehta', 1, 'EMA0000001'),
  (2, 'viewer', 'viewer123', 'Ravi Shah', 2, 'EMV0000002');

create table tbl_master_email (
  eml_id int auto_increment primary key,
  eml_cntId varchar(20) not null,
  eml_email varchar(100) not null
);
insert into tbl_master_email (eml_cntId, eml_email) values
  ('EMA0000001', 'asha.mehta@example.com'),
  ('EMV0000002', 'ravi.shah@example.com');

create table tbl_master_cdslClearingMember (
  cdslcm_id varchar(20) primary key,
  cdslcm_name varchar(100) not null,
  cdslcm_address varchar(200) not null
);
insert into tbl_master_cdslClearingMember values
  ('CM1201', 'Shree Capital Services Ltd', '14 Dalal Street, Fort, Mumbai 400001'),
  ('CM1202', 'Western Securities Pvt Ltd', '3 Park Street, Kolkata 700016');
