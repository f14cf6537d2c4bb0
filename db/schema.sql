-- EB database schema (SQL Server T-SQL). Column order = the models' / DALs' GetAllColumn() order (SqlBulkCopy maps
-- by position). x_index columns are IDENTITY; x_id (uniqueidentifier) keys are assigned by the application.
-- The SQL Server stand-in (stubs/SqlServer) creates a fresh database from this file when its file is missing.

-- Meeting rooms -------------------------------------------------------------------------------------------------

CREATE TABLE SOLLAZO_Department (
    d_id uniqueidentifier NOT NULL PRIMARY KEY,
    d_parent uniqueidentifier NULL,
    d_index int IDENTITY(1,1) NOT NULL,
    d_name nvarchar(50) NOT NULL,
    d_initials nvarchar(50) NOT NULL,
    d_note nvarchar(255) NOT NULL,
    d_cdate datetime NOT NULL,
    d_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_Manager (
    mr_id uniqueidentifier NOT NULL PRIMARY KEY,
    mr_index int IDENTITY(1,1) NOT NULL,
    mr_name nvarchar(50) NULL,
    mr_user nvarchar(50) NULL,
    mr_pass nvarchar(500) NULL,
    mr_note nvarchar(255) NULL,
    mr_notAllowLogin bit NOT NULL DEFAULT 0,
    mr_cdate datetime NULL,
    mr_udate datetime NULL
);

CREATE TABLE SOLLAZO_Employee (
    ee_id uniqueidentifier NOT NULL PRIMARY KEY,
    ee_index int IDENTITY(1,1) NOT NULL,
    ee_name nvarchar(50) NOT NULL,
    ee_job nvarchar(50) NOT NULL,
    ee_phone nvarchar(50) NOT NULL,
    ee_email nvarchar(50) NOT NULL,
    ee_user nvarchar(50) NOT NULL,
    ee_pass nvarchar(500) NOT NULL,
    ee_note nvarchar(255) NOT NULL,
    ee_initials nvarchar(50) NOT NULL,
    ee_notAllowLogin bit NOT NULL,
    ee_bespeak bit NOT NULL,
    ee_role int NOT NULL,
    ee_cdate datetime NOT NULL,
    ee_udate datetime NOT NULL,
    ee_mrid uniqueidentifier NULL REFERENCES SOLLAZO_Manager (mr_id)
);

CREATE TABLE SOLLAZO_Employee_Department (
    ed_id uniqueidentifier NOT NULL PRIMARY KEY,
    ed_index int IDENTITY(1,1) NOT NULL,
    ed_eid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Employee (ee_id) ON DELETE CASCADE,
    ed_did uniqueidentifier NOT NULL REFERENCES SOLLAZO_Department (d_id),
    ed_cdate datetime NOT NULL,
    ed_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_Room (
    r_id uniqueidentifier NOT NULL PRIMARY KEY,
    r_index int IDENTITY(1,1) NOT NULL,
    r_did uniqueidentifier NOT NULL REFERENCES SOLLAZO_Department (d_id),
    r_name nvarchar(50) NOT NULL,
    r_size int NOT NULL,
    r_maxNumber int NOT NULL,
    r_position nvarchar(255) NOT NULL,
    r_note nvarchar(255) NOT NULL,
    r_photo nvarchar(200) NULL,
    r_disable bit NOT NULL,
    r_bespeak bit NOT NULL,
    r_cdate datetime NOT NULL,
    r_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_SystemAdmin (
    sa_id uniqueidentifier NOT NULL PRIMARY KEY,
    sa_index int IDENTITY(1,1) NOT NULL,
    sa_user nvarchar(50) NOT NULL,
    sa_pass nvarchar(500) NOT NULL,
    sa_name nvarchar(100) NOT NULL,
    sa_note nvarchar(255) NOT NULL,
    sa_question nvarchar(100) NOT NULL,
    sa_answer nvarchar(100) NOT NULL,
    sa_phone nvarchar(50) NOT NULL,
    sa_cdate datetime NOT NULL,
    sa_udate datetime NOT NULL
);

-- Room facilities (sys/Equipment) and bookable devices (sysadmin/EquipmentCreate, EquipmentEdit, weixin/EquipmentSelect, CreateBooking) share this table.
CREATE TABLE SOLLAZO_Equipment (
    e_id uniqueidentifier NOT NULL PRIMARY KEY,
    e_index int IDENTITY(1,1) NOT NULL,
    e_name nvarchar(50) NOT NULL,
    e_note nvarchar(255) NOT NULL,
    e_cdate datetime NOT NULL,
    e_udate datetime NOT NULL,
    e_img nvarchar(200) NULL,
    e_allow bit NOT NULL DEFAULT 0,
    e_said uniqueidentifier NULL REFERENCES SOLLAZO_SystemAdmin (sa_id),
    e_max int NULL,
    e_min int NULL,
    e_before int NULL,
    e_before2 int NULL,
    e_fee decimal(18,2) NULL,
    e_eno int NOT NULL DEFAULT 0,
    e_top int NOT NULL DEFAULT 0,
    e_left int NOT NULL DEFAULT 0
);

CREATE TABLE SOLLAZO_Room_Equipment (
    rr_id uniqueidentifier NOT NULL PRIMARY KEY,
    rr_index int IDENTITY(1,1) NOT NULL,
    rr_name nvarchar(50) NOT NULL,
    rr_rid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Room (r_id) ON DELETE CASCADE,
    rr_eid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Equipment (e_id),
    rr_photo nvarchar(200) NULL,
    rr_note nvarchar(255) NOT NULL,
    rr_cdate datetime NOT NULL,
    rr_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_MeetingRepeat (
    mr_id uniqueidentifier NOT NULL PRIMARY KEY,
    mr_index int IDENTITY(1,1) NOT NULL,
    mr_rpt int NOT NULL,
    mr_params nvarchar(50) NOT NULL,
    mr_cdate datetime NOT NULL,
    mr_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_Meeting (
    m_id uniqueidentifier NOT NULL PRIMARY KEY,
    m_index int IDENTITY(1,1) NOT NULL,
    m_MeetingName nvarchar(50) NOT NULL,
    m_initials nvarchar(50) NOT NULL,
    m_rid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Room (r_id),
    m_buid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Employee (ee_id),
    m_startDate datetime NOT NULL,
    m_endDate datetime NOT NULL,
    m_note nvarchar(255) NOT NULL,
    m_cdate datetime NOT NULL,
    m_udate datetime NOT NULL,
    m_mrid uniqueidentifier NULL REFERENCES SOLLAZO_MeetingRepeat (mr_id)
);

CREATE TABLE SOLLAZO_Meeting_Employee (
    me_id uniqueidentifier NOT NULL PRIMARY KEY,
    me_index int IDENTITY(1,1) NOT NULL,
    me_mid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Meeting (m_id) ON DELETE CASCADE,
    me_eid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Employee (ee_id),
    me_cdate datetime NOT NULL,
    me_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_Company (
    cy_id uniqueidentifier NOT NULL PRIMARY KEY,
    cy_index int IDENTITY(1,1) NOT NULL,
    cy_name nvarchar(255) NOT NULL,
    cy_address nvarchar(50) NOT NULL,
    cy_note nvarchar(50) NOT NULL,
    cy_cdate datetime NOT NULL,
    cy_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_ExternalPerson (
    dep_id uniqueidentifier NOT NULL PRIMARY KEY,
    dep_index int IDENTITY(1,1) NOT NULL,
    dep_did uniqueidentifier NOT NULL REFERENCES SOLLAZO_Company (cy_id),
    dep_name nvarchar(50) NOT NULL,
    dep_initials nvarchar(50) NOT NULL,
    dep_phone nvarchar(50) NOT NULL,
    dep_email nvarchar(50) NOT NULL,
    dep_company nvarchar(50) NOT NULL,
    dep_job nvarchar(50) NOT NULL,
    dep_cdate datetime NOT NULL,
    dep_udate datetime NOT NULL
);

-- SqlBulkCopy fills this table with 6 columns by position (id, index, mid, depid, cdate, udate): the dates come
-- before the copies of the person's details, which the application never writes.
CREATE TABLE SOLLAZO_Meeting_ExternalPerson (
    mep_id uniqueidentifier NOT NULL PRIMARY KEY,
    mep_index int IDENTITY(1,1) NOT NULL,
    mep_mid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Meeting (m_id) ON DELETE CASCADE,
    mep_depid uniqueidentifier NOT NULL REFERENCES SOLLAZO_ExternalPerson (dep_id),
    mep_cdate datetime NOT NULL,
    mep_udate datetime NOT NULL,
    mep_company nvarchar(50) NULL,
    mep_name nvarchar(50) NULL,
    mep_job nvarchar(50) NULL,
    mep_email nvarchar(50) NULL,
    mep_phone nvarchar(50) NULL,
    mep_initials nvarchar(50) NULL
);

CREATE TABLE SOLLAZO_Config (
    c_id int NOT NULL PRIMARY KEY,
    c_value nvarchar(255) NOT NULL,
    c_note nvarchar(255) NULL,
    c_cdate datetime NULL,
    c_udate datetime NULL
);

CREATE TABLE SOLLAZO_Log (
    l_id uniqueidentifier NOT NULL PRIMARY KEY,
    l_index int IDENTITY(1,1) NOT NULL,
    l_name nvarchar(50) NOT NULL,
    l_note nvarchar(500) NOT NULL,
    l_cdate datetime NOT NULL,
    l_udate datetime NOT NULL
);

-- Equipment booking ---------------------------------------------------------------------------------------------

CREATE TABLE SOLLAZO_Teacher (
    t_id uniqueidentifier NOT NULL PRIMARY KEY,
    t_index int IDENTITY(1,1) NOT NULL,
    t_user nvarchar(50) NULL,
    t_pass nvarchar(100) NULL,
    t_name nvarchar(50) NULL,
    t_phone nvarchar(50) NULL,
    t_sex nvarchar(10) NULL,
    t_note nvarchar(255) NULL,
    t_islogin bit NOT NULL DEFAULT 0,
    t_cdate datetime NULL,
    t_udate datetime NULL
);

CREATE TABLE SOLLAZO_User (
    u_id uniqueidentifier NOT NULL PRIMARY KEY,
    u_index int IDENTITY(1,1) NOT NULL,
    u_user nvarchar(50) NOT NULL,
    u_pass nvarchar(100) NOT NULL,
    u_name nvarchar(50) NOT NULL,
    u_phone nvarchar(50) NULL,
    u_sex nvarchar(10) NULL,
    u_note nvarchar(255) NULL,
    u_islogin bit NOT NULL,
    u_cdate datetime NULL,
    u_udate datetime NULL,
    u_tid uniqueidentifier NULL REFERENCES SOLLAZO_Teacher (t_id)
);

CREATE TABLE SOLLAZO_Project (
    p_id uniqueidentifier NOT NULL PRIMARY KEY,
    p_name nvarchar(50) NOT NULL,
    p_content ntext NULL,
    p_index int IDENTITY(1,1) NOT NULL
);

CREATE TABLE SOLLAZO_Booking (
    b_id uniqueidentifier NOT NULL PRIMARY KEY,
    b_index int IDENTITY(1,1) NOT NULL,
    b_pid uniqueidentifier NULL REFERENCES SOLLAZO_Project (p_id),
    b_uid uniqueidentifier NOT NULL REFERENCES SOLLAZO_User (u_id),
    b_eid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Equipment (e_id),
    b_note nvarchar(255) NOT NULL,
    b_stype int NOT NULL,
    b_start datetime NULL,
    b_end datetime NULL,
    b_btime int NOT NULL,
    b_fee decimal(18,2) NULL,
    b_tVerify int NOT NULL,
    b_tVerifyNote nvarchar(255) NULL,
    b_mVerify int NOT NULL,
    b_mVerifyNote nvarchar(255) NULL,
    b_cdate datetime NOT NULL,
    b_udate datetime NOT NULL
);

CREATE TABLE SOLLAZO_BookingTime (
    bt_id uniqueidentifier NOT NULL PRIMARY KEY,
    bt_bid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Booking (b_id) ON DELETE CASCADE,
    bt_start datetime NOT NULL,
    bt_end datetime NOT NULL,
    bt_index int IDENTITY(1,1) NOT NULL
);

CREATE TABLE SOLLAZO_UseDate (
    ud_id uniqueidentifier NOT NULL PRIMARY KEY,
    ud_date datetime NOT NULL,
    ud_eid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Equipment (e_id),
    ud_index int IDENTITY(1,1) NOT NULL
);

CREATE TABLE SOLLAZO_EquipmentUse (
    eu_id uniqueidentifier NOT NULL PRIMARY KEY,
    eu_index int IDENTITY(1,1) NOT NULL,
    eu_uid uniqueidentifier NULL REFERENCES SOLLAZO_User (u_id),
    eu_pid uniqueidentifier NULL REFERENCES SOLLAZO_Project (p_id),
    eu_eid uniqueidentifier NOT NULL REFERENCES SOLLAZO_Equipment (e_id),
    eu_udid uniqueidentifier NULL REFERENCES SOLLAZO_UseDate (ud_id),
    eu_bid uniqueidentifier NULL REFERENCES SOLLAZO_Booking (b_id) ON DELETE CASCADE,
    eu_start datetime NOT NULL,
    eu_end datetime NOT NULL,
    eu_cdate datetime NOT NULL,
    eu_edate datetime NOT NULL
);

-- Questionnaires and equipment tests ----------------------------------------------------------------------------

CREATE TABLE QE_Questionnaire (
    q_id uniqueidentifier NOT NULL PRIMARY KEY,
    q_name nvarchar(100) NULL,
    q_index int IDENTITY(1,1) NOT NULL,
    q_sort int NULL,
    q_description ntext NULL,
    q_note ntext NULL,
    q_complete bit NOT NULL DEFAULT 0,
    q_cdate datetime NULL,
    q_udate datetime NULL,
    q_createUser uniqueidentifier NULL
);

CREATE TABLE QE_ChoiceQuestion (
    ecq_id uniqueidentifier NOT NULL PRIMARY KEY,
    ecq_qid uniqueidentifier NOT NULL REFERENCES QE_Questionnaire (q_id),
    ecq_vertical bit NOT NULL DEFAULT 0,
    ecq_index int IDENTITY(1,1) NOT NULL,
    ecq_questionNo nvarchar(50) NULL,
    ecq_type int NOT NULL DEFAULT 0,
    ecq_question nvarchar(500) NULL,
    ecq_tip nvarchar(500) NULL,
    ecq_note nvarchar(500) NULL,
    ecq_sort int NULL,
    ecq_cdate datetime NULL,
    ecq_udate datetime NULL
);

CREATE TABLE QE_ChoiceQuestionOption (
    eaqo_id uniqueidentifier NOT NULL PRIMARY KEY,
    eaqo_cqid uniqueidentifier NOT NULL REFERENCES QE_ChoiceQuestion (ecq_id),
    eaqo_option nvarchar(500) NULL,
    eaqo_answer bit NOT NULL DEFAULT 0,
    eaqo_index int IDENTITY(1,1) NOT NULL,
    eaqo_sort int NULL,
    eaqo_cdate datetime NULL,
    eaqo_udate datetime NULL
);

CREATE TABLE PT_Project (
    p_id uniqueidentifier NOT NULL PRIMARY KEY,
    p_name nvarchar(50) NULL,
    p_number int NULL,
    p_complete bit NOT NULL DEFAULT 0,
    p_leader uniqueidentifier NULL
);

CREATE TABLE PT_ProjectQuestionnaire (
    pq_id uniqueidentifier NOT NULL PRIMARY KEY,
    pq_index int IDENTITY(1,1) NOT NULL,
    pq_eid uniqueidentifier NULL REFERENCES SOLLAZO_Equipment (e_id),
    pq_number int NULL,
    pq_cancel bit NOT NULL DEFAULT 0,
    pq_name nvarchar(100) NULL,
    pq_description nvarchar(max) NULL,
    pq_cdate datetime NULL,
    pq_udate datetime NULL,
    pq_pid uniqueidentifier NULL,
    pq_isNetworkSurvey bit NOT NULL DEFAULT 0,
    pq_numberStop int NULL,
    pq_dateStop datetime NULL,
    pq_isNSNumberStop int NULL
);

CREATE TABLE PT_ChoiceQuestion (
    pcq_id uniqueidentifier NOT NULL PRIMARY KEY,
    pcq_qid uniqueidentifier NOT NULL REFERENCES PT_ProjectQuestionnaire (pq_id),
    pcq_vertical bit NOT NULL DEFAULT 0,
    pcq_index int IDENTITY(1,1) NOT NULL,
    pcq_questionNo nvarchar(50) NULL,
    pcq_type int NOT NULL DEFAULT 0,
    pcq_question nvarchar(500) NULL,
    pcq_tip nvarchar(500) NULL,
    pcq_note nvarchar(500) NULL,
    pcq_cancel bit NOT NULL DEFAULT 0,
    pcq_sort int NULL,
    pcq_cdate datetime NULL,
    pcq_udate datetime NULL
);

CREATE TABLE PT_ChoiceQuestionOption (
    paqo_id uniqueidentifier NOT NULL PRIMARY KEY,
    paqo_cqid uniqueidentifier NOT NULL REFERENCES PT_ChoiceQuestion (pcq_id),
    paqo_option nvarchar(500) NULL,
    paqo_answer bit NOT NULL DEFAULT 0,
    paqo_index int IDENTITY(1,1) NOT NULL,
    paqo_sort int NULL,
    paqo_cdate datetime NULL,
    paqo_udate datetime NULL
);

CREATE TABLE PT_AnswerQuestionnaire (
    aq_id uniqueidentifier NOT NULL PRIMARY KEY,
    aq_uid uniqueidentifier NULL REFERENCES SOLLAZO_User (u_id),
    aq_pqid uniqueidentifier NOT NULL REFERENCES PT_ProjectQuestionnaire (pq_id),
    aq_index int IDENTITY(1,1) NOT NULL,
    aq_answerStart datetime NULL,
    aq_answerEnd datetime NULL,
    aq_correct int NULL,
    aq_error int NULL,
    aq_cdate datetime NULL,
    aq_udate datetime NULL,
    aq_investigatorsVerify bit NOT NULL DEFAULT 0,
    aq_qualityControlVerify bit NOT NULL DEFAULT 0,
    aq_leaderVerify bit NOT NULL DEFAULT 0,
    aq_isLeaderLooks bit NOT NULL DEFAULT 0,
    aq_pqsid uniqueidentifier NULL,
    aq_iid uniqueidentifier NULL,
    aq_oid uniqueidentifier NULL,
    aq_uniqueNumber uniqueidentifier NULL,
    aq_collectType int NOT NULL DEFAULT 1,
    aq_province nvarchar(50) NULL,
    aq_city nvarchar(50) NULL,
    aq_district nvarchar(50) NULL,
    aq_video nvarchar(200) NULL,
    aq_recording nvarchar(200) NULL,
    aq_signature nvarchar(200) NULL,
    aq_address nvarchar(500) NULL,
    aq_longitude float NULL,
    aq_Latitude float NULL
);

CREATE TABLE PT_AnswerChoiceQuestion (
    acq_id uniqueidentifier NOT NULL PRIMARY KEY,
    acq_index int IDENTITY(1,1) NOT NULL,
    acq_aqid uniqueidentifier NOT NULL REFERENCES PT_AnswerQuestionnaire (aq_id),
    acq_correct bit NOT NULL DEFAULT 0,
    acq_cqoid uniqueidentifier NULL REFERENCES PT_ChoiceQuestionOption (paqo_id),
    acq_cdate datetime NULL,
    acq_udate datetime NULL
);

CREATE TABLE PT_BlankFillingQuestion (
    pbfq_id uniqueidentifier NOT NULL PRIMARY KEY,
    pbfq_qid uniqueidentifier NOT NULL,
    pbfq_questionNo nvarchar(50) NULL,
    pbfq_vertical bit NOT NULL DEFAULT 0,
    pbfq_question nvarchar(500) NULL,
    pbfq_tip nvarchar(500) NULL,
    pbfq_note nvarchar(500) NULL,
    pbfq_sort int NULL,
    pbfq_cdate datetime NULL,
    pbfq_udate datetime NULL
);

CREATE TABLE PT_CancelChoiceQuestion (pcc_oid uniqueidentifier NOT NULL, pcc_cqid uniqueidentifier NOT NULL, pcc_sort int NULL);
CREATE TABLE PT_CancelFillingQuestion (pcf_oid uniqueidentifier NOT NULL, pcf_cqid uniqueidentifier NOT NULL, pcf_sort int NULL);
CREATE TABLE QE_CancelChoiceQuestion (ecc_oid uniqueidentifier NOT NULL, ecc_cqid uniqueidentifier NOT NULL, ecc_sort int NULL);
CREATE TABLE QE_CancelFillingQuestion (ecf_oid uniqueidentifier NOT NULL, ecf_cqid uniqueidentifier NOT NULL, ecf_sort int NULL);
CREATE TABLE PT_ProjectQuestionnaire_Sample (pqs_id uniqueidentifier NOT NULL PRIMARY KEY, pqs_psid uniqueidentifier NULL, pqs_iid uniqueidentifier NULL, pqs_oid uniqueidentifier NULL, pqs_pqid uniqueidentifier NULL);
CREATE TABLE PT_Sample (ps_id uniqueidentifier NOT NULL PRIMARY KEY, ps_name nvarchar(50) NULL, ps_idnumber nvarchar(50) NULL);
CREATE TABLE PT_ProjectInvestigators (pi_id uniqueidentifier NOT NULL PRIMARY KEY, pi_iid uniqueidentifier NULL, pi_pid uniqueidentifier NULL);
CREATE TABLE IS_Investigators (i_id uniqueidentifier NOT NULL PRIMARY KEY, i_user nvarchar(50) NULL, i_name nvarchar(50) NULL);
CREATE TABLE PT_ProjectOutsideInvestigator (poi_id uniqueidentifier NOT NULL PRIMARY KEY, poi_oiid uniqueidentifier NULL, poi_pid uniqueidentifier NULL);
CREATE TABLE IS_OutsideInvestigator (oi_id uniqueidentifier NOT NULL PRIMARY KEY, oi_user nvarchar(50) NULL, oi_name nvarchar(50) NULL);

-- Rows the code reads by fixed id: working-day start and end hour, longest meeting (hours), slot interval
-- (minutes), last date the meeting reminder was sent.
INSERT INTO SOLLAZO_Config (c_id, c_value, c_note, c_cdate, c_udate) VALUES (1, N'8', N'上班时间', '2000-01-01', '2000-01-01');
INSERT INTO SOLLAZO_Config (c_id, c_value, c_note, c_cdate, c_udate) VALUES (2, N'18', N'下班时间', '2000-01-01', '2000-01-01');
INSERT INTO SOLLAZO_Config (c_id, c_value, c_note, c_cdate, c_udate) VALUES (3, N'4', N'最长会议时长(小时)', '2000-01-01', '2000-01-01');
INSERT INTO SOLLAZO_Config (c_id, c_value, c_note, c_cdate, c_udate) VALUES (4, N'30', N'会议时间间隔(分钟)', '2000-01-01', '2000-01-01');
INSERT INTO SOLLAZO_Config (c_id, c_value, c_note, c_cdate, c_udate) VALUES (5, N'2000-01-01', N'会议提醒发送日期', '2000-01-01', '2000-01-01');
