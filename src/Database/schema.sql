-- The program's database (SQLite). The start runs it statement by statement when the database file is missing.

-- Key/value settings read and written through Common.GetSetting/SetSetting.
create table [Settings] (
    SET_Key nvarchar not null primary key,
    SET_Value nvarchar
);

-- UI texts collected and loaded by MultiLanguage.
create table Language (
    LNG_Key nvarchar,
    LNG_Code nvarchar,
    LNG_String1 nvarchar,
    LNG_String2 nvarchar,
    LNG_String3 nvarchar
);

-- Users, the sign-in checks usr_login and usr_password.
create table [User] (
    _auto_id integer primary key autoincrement,
    usr_login nvarchar,
    usr_password nvarchar,
    usr_name nvarchar
);

-- Permission keys of each user (Common.RefreshUserSecurity).
create table UserSecurity (
    uss_usr_auto_id bigint,
    uss_key nvarchar
);

-- Fields of the shipping form (map_type = MappingType).
create table ShippingMapping (
    _auto_id integer primary key autoincrement,
    map_table nvarchar default '',
    map_field nvarchar default '',
    map_type int not null default 0,
    map_format nvarchar default '',
    map_caption nvarchar default '',
    map_caption2 nvarchar default '',
    map_gridcaption nvarchar default '',
    map_group nvarchar default '',
    map_index int not null default 0,
    map_column int not null default 1,
    map_required int not null default 0,
    map_newrow int not null default 0,
    map_multiline int not null default 0,
    map_grid int not null default 0,
    map_check_duplicate int not null default 0,
    map_readonly int not null default 0,
    map_attach_next int not null default 0,
    map_showeng int not null default 0,
    map_search int not null default 0,
    map_searchorder int not null default 0,
    map_searchadvance int not null default 0,
    map_browse int not null default 0,
    map_batchupdate int not null default 0,
    map_lettercase int not null default 0,
    map_fixedwidth int not null default 0,
    map_auto_prefix nvarchar default '',
    map_auto_format nvarchar default '',
    map_defaultvalue nvarchar default '',
    map_requirefield nvarchar default '',
    map_buttontext nvarchar default ''
);

-- Shipments, the mapped fields come first, in the import's column order.
create table ShippingTran (
    _auto_id integer primary key autoincrement,
    tran_date datetime,
    tran_code nvarchar,
    tran_cus_auto_id bigint default -1,
    tran_com_auto_id bigint default -1,
    tran_tank_no nvarchar,
    tran_tank_size_auto_id bigint default -1,
    tran_tank_size_auto_id_text nvarchar,
    tran_lading_no nvarchar,
    tran_lading_date datetime,
    tran_lading_status bigint default -1,
    tran_lading_status_text nvarchar,
    tran_lading_kg decimal default 0,
    tran_tank_heavy_lastday datetime,
    tran_tank_free_days decimal default 0,
    tran_tank_empty_lastday datetime,
    tran_org_auto_id bigint default -1,
    tran_clean_no1 nvarchar,
    tran_clean_no2 nvarchar,
    tran_clean_no3 nvarchar,
    tran_customer_order nvarchar,
    tran_remark nvarchar,
    tran_license int default 0,
    tran_attachment nvarchar,
    tran_premine int default 0,
    tran_custom_tank int default 0,
    tran_custom_no nvarchar,
    tran_fehd_request int default 0,
    tran_fehd_date datetime,
    tran_factory_auto_id bigint default -1,
    tran_fehd_in_no nvarchar,
    tran_qty decimal default 0,
    tran_net_weight decimal default 0,
    tran_car_auto_id bigint default -1,
    tran_car_date datetime,
    tran_com_thc decimal default 0,
    tran_com_doc decimal default 0,
    tran_com_freight decimal default 0,
    tran_import_ship nvarchar,
    tran_import_water decimal default 0,
    tran_img_auto_id bigint default -1,
    tran_exc_auto_id bigint default -1,
    tran_real_amount decimal default 0,
    tran_exg_auto_id bigint default -1,
    tran_rec_order nvarchar,
    tran_rec_stock nvarchar,
    tran_car_remark nvarchar,
    tran_car_type_auto_id bigint default -1,
    tran_car_type_auto_id_text nvarchar,
    tran_udr nvarchar,
    tran_clearance_date datetime,
    tran_fehd_out_date datetime,
    tran_out_date datetime,
    tran_in_date datetime,
    tran_copy_in_date datetime,
    tran_copy_out_date datetime,
    tran_original_in_date datetime,
    tran_original_out_date datetime,
    tran_transfer_date datetime,
    tran_original_tank_date datetime,
    tran_order_no1 nvarchar,
    tran_order_no2 nvarchar,
    tran_order_no3 nvarchar,
    tran_order_ready int default 0,
    tran_blue_copy int default 0,
    tran_car_sign nvarchar,
    tran_car_outstanding nvarchar,
    tran_custom_doc nvarchar,
    tran_in_doc nvarchar,
    tran_com_receipt nvarchar,
    tran_unit_auto_id bigint default -1,
    tran_unit_auto_id_text nvarchar,
    tran_weight_auto_id bigint default -1,
    tran_weight_auto_id_text nvarchar,
    tran_lading_status_auto_id bigint default -1,
    tran_lading_status_auto_id_text nvarchar,
    tran_lading_status_date datetime,
    tran_done int default 0,
    tran_rec_fehd_date datetime,
    tran_china_rec nvarchar,
    tran_china_owner nvarchar,
    tran_out_stock_status_auto_id bigint default -1,
    tran_out_stock_status_auto_id_text nvarchar,
    tran_payment_done int default 0,
    tran_prepared_food int default 0,
    tran_pay_total decimal default 0,
    tran_lading_kg_auto_id bigint default -1,
    tran_currency_auto_id bigint default -1,
    tran_car_pobox nvarchar,
    tran_car_details nvarchar,
    tran_car_details2 nvarchar,
    tran_clean_text nvarchar,
    tran_fehd_in_no_text nvarchar
);

-- Transport (cargo) lines of a shipment.
create table ShippingTranCargo (
    _auto_id integer primary key autoincrement,
    tranc_tran_auto_id bigint default -1,
    tranc_comp_auto_id bigint default -1,
    tranc_index int default 0,
    tranc_comp_tel nvarchar,
    tranc_comp_tel2 nvarchar,
    tranc_comp_fax nvarchar,
    tranc_comp_email nvarchar,
    tranc_comp_main_contact nvarchar,
    tranc_remark nvarchar,
    tranc_date datetime,
    tranc_handover_auto_id bigint default -1,
    tranc_release_auto_id bigint default -1,
    tranc_pobox nvarchar,
    tranc_main_contact nvarchar,
    tranc_main_owner nvarchar,
    tranc_handover_auto_id_text nvarchar,
    tranc_release_auto_id_text nvarchar,
    tranc_car_sign nvarchar,
    tranc_car_outstanding nvarchar,
    tranc_subno nvarchar,
    tranc_is_checked int default 0
);

-- Goods lines of a shipment.
create table ShippingTranDetails (
    _auto_id integer primary key autoincrement,
    trand_tran_auto_id bigint default -1,
    trand_index int default 0,
    trand_pro_auto_id bigint default -1,
    trand_pro_name nvarchar,
    trand_pro_name2 nvarchar,
    trand_qty decimal not null default 0,
    trand_weight decimal not null default 0,
    trand_total_weight decimal not null default 0,
    trand_amount decimal not null default 0,
    trand_unit_auto_id bigint default -1,
    trand_weight_auto_id bigint default -1,
    trand_new int default 0,
    trand_factory_auto_id bigint default -1,
    trand_subno nvarchar,
    trand_weight_text nvarchar,
    trand_factory nvarchar
);

-- Receivables (tranp_paysign 1) and payables (-1) of a shipment.
create table ShippingTranPayment (
    _auto_id integer primary key autoincrement,
    tranp_tran_auto_id bigint default -1,
    tranp_comp_auto_id bigint not null default -1,
    tranp_acc_auto_id bigint default -1,
    tranp_inv_auto_id bigint not null default -1,
    tranp_paysign int not null default 1,
    tranp_amount decimal not null default 0,
    tranp_qty decimal not null default 1,
    tranp_paid int not null default 0,
    tranp_pay_date datetime,
    tranp_subno nvarchar
);

-- Change log of shipment fields.
create table ShippingFieldLog (
    _auto_id integer primary key autoincrement,
    slog_tran_auto_id bigint,
    slog_usr_auto_id bigint,
    slog_field nvarchar,
    slog_field_caption nvarchar,
    slog_old_value nvarchar,
    slog_new_value nvarchar,
    slog_datetime datetime
);

-- Invoices numbered for the shipment payments.
create table [Invoice] (
    _auto_id integer primary key autoincrement,
    inv_code nvarchar,
    inv_date datetime,
    inv_barcode nvarchar,
    inv_flat_auto_id bigint default -1,
    inv_cus_auto_id bigint default -1,
    inv_grp_auto_id bigint default -1,
    inv_paydate datetime,
    inv_payamount decimal default 0,
    inv_method_auto_id bigint default -1,
    inv_ref nvarchar,
    inv_bankcode nvarchar,
    inv_backnumber nvarchar,
    inv_remark nvarchar,
    inv_enabled int default 1,
    inv_usr_auto_id bigint default -1,
    inv_timestamp datetime,
    inv_bank_auto_id bigint default -1,
    inv_paid int default 0
);

-- Companies of every CompanyType (comp_type).
create table [Company] (
    _auto_id integer primary key autoincrement,
    comp_code nvarchar,
    comp_name nvarchar,
    comp_othername nvarchar,
    comp_main_contact nvarchar,
    comp_tel nvarchar,
    comp_tel2 nvarchar,
    comp_fax nvarchar,
    comp_email nvarchar,
    comp_address nvarchar,
    comp_address2 nvarchar,
    comp_remark nvarchar,
    comp_register nvarchar,
    comp_others nvarchar,
    comp_contact_name nvarchar,
    comp_contact_tel nvarchar,
    comp_datetime datetime,
    comp_type int not null default 0,
    comp_creditlimit_auto_id bigint default -1
);

-- Extra company fields designed per company type.
create table CompanyExtraList (
    cel_comp_type int default 0,
    cel_key nvarchar,
    cel_index int default 0,
    cel_caption nvarchar,
    cel_type int default 0
);

-- Values of the extra company fields.
create table CompanyExtra (
    _auto_id integer primary key autoincrement,
    cex_comp_auto_id bigint,
    cex_cel_key nvarchar,
    cex_cel_value nvarchar
);

-- Choice lists of every ListingType (lst_type).
create table Listings (
    _auto_id integer primary key autoincrement,
    lst_type int not null default 0,
    lst_index int default 0,
    lst_name nvarchar,
    lst_othername nvarchar,
    lst_forecolor int,
    lst_backcolor int,
    lst_amount decimal default 0
);

-- Names of every NamingType (nam_type): origins, warehouses.
create table [Naming] (
    _auto_id integer primary key autoincrement,
    nam_code nvarchar,
    nam_name nvarchar,
    nam_othername nvarchar,
    nam_type int not null default 0,
    nam_group_auto_id bigint default -1
);

-- Products.
create table [Product] (
    _auto_id integer primary key autoincrement,
    pro_code nvarchar,
    pro_name nvarchar,
    pro_name2 nvarchar,
    pro_remark nvarchar,
    pro_price decimal default 0,
    pro_percent decimal not null default 0,
    pro_percent_type int default -1,
    pro_percent_min decimal default 0,
    pro_percent_max decimal default 0,
    pro_percent_times decimal default 0,
    pro_autorefresh int default 0,
    pro_enabled int default 1,
    pro_group_auto_id bigint default -1
);

-- Charge items of the shipment payments (acc_type = AccountType).
create table Account (
    _auto_id integer primary key autoincrement,
    acc_name nvarchar,
    acc_othername nvarchar,
    acc_type int not null default 1
);

-- Chart of accounts offered on the settings form.
create table ChartOfAccount (
    _auto_id integer primary key autoincrement,
    coa_name nvarchar,
    coa_othername nvarchar
);

-- Account groups edited on the settings form.
create table AccountGroup (
    _auto_id integer primary key autoincrement,
    grp_code nvarchar,
    grp_accname nvarchar
);

-- Bank accounts of the shipping business.
create table ShippingAccount (
    _auto_id integer primary key autoincrement,
    sha_name nvarchar,
    sha_bank nvarchar,
    sha_account_no nvarchar,
    sha_remark nvarchar
);

-- Exchange rates of each currency (Listings of type Currency).
create table Exchange (
    _auto_id integer primary key autoincrement,
    exr_date datetime,
    exr_currency_auto_id bigint default -1,
    exr_rate decimal default 0,
    exr_remark nvarchar
);

-- Expiry colour rules.
create table [Expiry] (
    _auto_id integer primary key autoincrement,
    exy_name nvarchar,
    exy_forecolor int not null default -16777216,
    exy_backcolor int not null default -1,
    exy_type int not null default 3,
    exy_days int not null default 0,
    exy_remark nvarchar,
    exy_enabled int default 1
);

-- Only probed by the listing editor's in-use check (flat_source_auto_id).
create table [Flat] (
    _auto_id integer primary key autoincrement,
    flat_source_auto_id bigint default -1
);

-- Instalments of a flat's mortgage (Mortgage) and the payments summed by name (Common.GetPaymentByName).
create table FlatPayment (
    _auto_id integer primary key autoincrement,
    flp_flat_auto_id bigint default -1,
    flp_coa_auto_id bigint default -1,
    flp_date datetime,
    flp_amount decimal default 0,
    flp_interest decimal default 0,
    flp_total decimal default 0,
    flp_pay_auto_id bigint default -1,
    flp_remark nvarchar,
    flp_eve_auto_id bigint default -1,
    flp_bank_auto_id bigint default -1
);

-- Payment lots that settle flat payments.
create table PaymentLot (
    _auto_id integer primary key autoincrement,
    plot_date datetime
);

-- Expenses of a flat (Common.GetExpenseByName, GetExpenseDateByName, UpdateExpenseAmount).
create table FlatExpense (
    _auto_id integer primary key autoincrement,
    exp_flat_auto_id bigint default -1,
    exp_acc_auto_id bigint default -1,
    exp_inv_auto_id bigint default -1,
    exp_date datetime,
    exp_amount decimal default 0
);

-- The sign-in user.
insert into [User] (usr_login, usr_password, usr_name) values ('admin', 'admin', '管理員');

-- The shipping form's fields: captions from the import's header map, types from the column types.
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_date', 2, '', '建檔日期', 'group1', 1);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_code', 0, '', '公司單號', 'group1', 2);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_cus_auto_id', -1, '', '客戶', 'group1', 3);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_com_auto_id', -1, '', '船公司名稱', 'group1', 4);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_tank_no', 0, '', '貨櫃號碼', 'group1', 5);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_tank_size_auto_id', 9, '', '呎碼', 'group1', 6);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_lading_no', 0, '', '船公司提單號', 'group1', 7);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_lading_date', 2, '', '船到日期', 'group1', 8);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_lading_status', 9, '', '船到狀態', 'group1', 9);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_lading_kg', 1, 'n0', '提單毛重KG', 'group1', 10);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_tank_heavy_lastday', 2, '', '重櫃尾期', 'group1', 11);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_tank_free_days', 1, 'n0', '免費吉期', 'group1', 12);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_tank_empty_lastday', 2, '', '吉櫃尾期', 'group1', 13);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_org_auto_id', -1, '', '產地英文', 'group1', 14);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_clean_no1', 0, '', '衛生証號1', 'group1', 15);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_clean_no2', 0, '', '衛生証號2', 'group1', 16);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_clean_no3', 0, '', '衛生証號3', 'group1', 17);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_customer_order', 0, '', '客戶訂單號', 'group1', 18);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_remark', 0, '', '備註', '', 19);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_license', 5, '', 'LICENCE', 'group1', 20);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_attachment', 10, '', '附件文件', 'group1', 21);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_premine', 5, '', 'PREMINE', 'group1', 22);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_custom_tank', 5, '', '海關櫃', 'group1', 23);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_custom_no', 0, '', '海關扣留編號', 'group1', 24);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_fehd_request', 5, '', '食環要求入倉', 'group1', 25);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_fehd_date', 2, '', '入倉日期', 'group1', 26);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_factory_auto_id', -1, '', '倉庫', 'group1', 27);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_fehd_in_no', 0, '', '入倉編號', 'group1', 28);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_qty', 1, 'n0', '總件數', 'group1', 29);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_net_weight', 1, 'n0', '總凈重', 'group1', 30);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_car_auto_id', -1, '', '交單運輸', 'group1', 31);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_car_date', 2, '', '交單日期', 'group1', 32);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_com_thc', 1, 'n0', '船公司THC', 'group1', 33);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_com_doc', 1, 'n0', '船公司DOC', 'group1', 34);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_com_freight', 1, 'n0', '船公司OCEANFREIGHT', 'group1', 35);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_import_ship', 0, '', '入口船名', 'group1', 36);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_import_water', 1, 'n0', '水份', 'group1', 37);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_img_auto_id', -1, '', '入口公司代理', 'group1', 38);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_exc_auto_id', -1, '', '外國發貨公司L', 'group1', 39);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_real_amount', 1, 'n0', '真正貨值', 'group1', 40);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_exg_auto_id', -1, '', '外國發貨公司香港代理', 'group1', 41);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_rec_order', 0, '', '收單人', 'group1', 42);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_rec_stock', 0, '', '收貨人', 'group1', 43);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_car_remark', 0, '', '給運輸的備註', 'group1', 44);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_car_type_auto_id', 9, '', '交單方式', 'group1', 45);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_udr', 0, '', 'UDR', 'group1', 46);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_clearance_date', 2, '', '報關日期', 'group1', 47);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_fehd_out_date', 2, '', '食環放貨日期', 'group1', 48);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_out_date', 2, '', '出倉日期', 'group1', 49);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_in_date', 2, '', '存倉到期日', 'group1', 50);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_copy_in_date', 2, '', '副本入証', 'group1', 51);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_copy_out_date', 2, '', '取回副本入証', 'group1', 52);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_original_in_date', 2, '', '正本入証', 'group1', 53);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_original_out_date', 2, '', '取回正本入証', 'group1', 54);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_transfer_date', 2, '', '到船公司轉單', 'group1', 55);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_original_tank_date', 2, '', '正本櫃紙', 'group1', 56);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_order_no1', 0, '', '訂單', 'group1', 57);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_order_no2', 0, '', '訂單2', 'group1', 58);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_order_no3', 0, '', '訂單3', 'group1', 59);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_order_ready', 5, '', '貨到通知', 'group1', 60);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_blue_copy', 5, '', '藍証副件', 'group1', 61);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_car_sign', 10, '', '運輸簽收', 'group1', 62);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_car_outstanding', 10, '', '運輸欠數', 'group1', 63);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_custom_doc', 10, '', '海關文件', 'group1', 64);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_in_doc', 10, '', '入倉文件', 'group1', 65);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_com_receipt', 10, '', '船公司收據', 'group1', 66);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_unit_auto_id', 9, '', '單位總件數', 'group1', 67);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_weight_auto_id', 9, '', '單位總重量', 'group1', 68);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_lading_status_auto_id', 9, '', '提單狀態', 'group1', 69);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_lading_status_date', 2, '', '電放或收到提單日期', 'group1', 70);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_done', 5, '', '完成操作', '', 71);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_rec_fehd_date', 2, '', '收到衛生証', 'group1', 72);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_china_rec', 0, '', '大陸收單人', 'group1', 73);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_china_owner', 0, '', '大陸貨主', 'group1', 74);
insert into ShippingMapping (map_table, map_field, map_type, map_format, map_caption, map_group, map_index) values ('ShippingTran', 'tran_out_stock_status_auto_id', 9, '', '放貨狀態', 'group1', 75);