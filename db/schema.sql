create table tbl_master_user (user_id int primary key, user_loginId varchar(50) unique, user_password text,
  user_name text, user_group int, user_contactId varchar(20));
insert into tbl_master_user values
  (1, 'admin', 'admin123', 'Asha Mehta', 1, 'EMA0000001'),
  (2, 'viewer', 'viewer123', 'Ravi Shah', 2, 'EMV0000002');

create table tbl_master_email (eml_cntId varchar(20), eml_email text);
insert into tbl_master_email values
  ('EMA0000001', 'asha.mehta@example.com'),
  ('EMV0000002', 'ravi.shah@example.com'),
  ('1201090000012345', 'kiran.rao@example.com'),
  ('1201090000067890', '');

create table tbl_master_cdslClearingMember (cdslcm_id varchar(20) primary key, cdslcm_name text, cdslcm_address text);
insert into tbl_master_cdslClearingMember values ('CM1201', 'Shree Capital Services Ltd', '14 Dalal Street, Fort, Mumbai 400001');

create table tbl_master_pageaccess (pga_group int, pga_page varchar(100), pga_access varchar(10), primary key (pga_group, pga_page));
insert into tbl_master_pageaccess values (1, 'indices.aspx', 'All'), (2, 'indices.aspx', 'View');

create table tbl_master_indices (ind_id int auto_increment primary key, ind_name text, ind_exchange varchar(20));
insert into tbl_master_indices (ind_name, ind_exchange) values ('NIFTY 50', 'NSE'), ('SENSEX', 'BSE'), ('NIFTY BANK', 'NSE');

create table Master_CdslIsin (CDSLISIN_Number varchar(12) primary key, CDSLISIN_ShortName text);
insert into Master_CdslIsin values ('INE002A01018', 'RELIANCE'), ('INE009A01021', 'INFOSYS'), ('INE040A01034', 'HDFCBANK');

create table Trans_CdslHolding (CdslHolding_BenAccountNumber varchar(16), CdslHolding_HoldingDate date, CdslHolding_ISIN varchar(12),
  CdslHolding_SettlementID varchar(20), CdslHolding_CurrentBalance decimal(18,3), CdslHolding_FreeBalance decimal(18,3),
  CdslHolding_PledgeBalance decimal(18,3), CdslHolding_EarmarkedBalance decimal(18,3),
  CdslHolding_PendingRematBalance decimal(18,3), CdslHolding_PendingDematBalance decimal(18,3));
insert into Trans_CdslHolding values
  ('1201090000012345', '2026-12-10', 'INE002A01018', '', 90, 90, 0, 0, 0, 0),
  ('1201090000012345', '2026-12-11', 'INE002A01018', '', 100, 80, 20, 0, 0, 0),
  ('1201090000012345', '2026-12-11', 'INE009A01021', '2026235', 50, 40, 0, 10, 0, 0),
  ('1201090000012345', '2026-12-11', 'INE040A01034', '', 30, 30, 0, 0, 0, 5);

create table Trans_DailyClosingRate (DCR_ISIN varchar(12), DCR_Date date, DCR_Rate decimal(18,2), primary key (DCR_ISIN, DCR_Date));
insert into Trans_DailyClosingRate values
  ('INE002A01018', '2026-12-10', 1500.50), ('INE002A01018', '2026-12-11', 1525.25), ('INE002A01018', '2026-12-12', 1600),
  ('INE009A01021', '2026-12-09', 1820.40);
