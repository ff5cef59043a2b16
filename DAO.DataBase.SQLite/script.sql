CREATE TABLE IF NOT EXISTS user_group (
    user_group_id INTEGER PRIMARY KEY AUTOINCREMENT,
    user_group_name TEXT,
    user_group_code TEXT,
    user_group_local TEXT);

CREATE TABLE IF NOT EXISTS user (
    user_id INTEGER PRIMARY KEY AUTOINCREMENT,
    user_full_name TEXT,
    user_rut TEXT,
    user_code TEXT,
    user_enrolled TEXT,
    user_group_id INTEGER,
    user_last_attendance_date DATETIME,
    attendance_no_schedule INTEGER DEFAULT 1,
    punch_outside_group INTEGER DEFAULT 0,
    user_turn_base_block INTEGER DEFAULT 1,
    user_company_id INTEGER DEFAULT 0,
    user_password TEXT,
    user_razon_social_gv INTEGER DEFAULT 0);

CREATE TABLE IF NOT EXISTS user_razon_social (
    user_razon_social_id INTEGER PRIMARY KEY AUTOINCREMENT,
    user_razon_social_gv INTEGER DEFAULT 0,
    user_razon_social_name nvarchar(255),
    user_razon_social_rut nvarchar(25),
    user_razon_social_address nvarchar(255));

CREATE TABLE IF NOT EXISTS fingerprint (
    fingerprint_id INTEGER PRIMARY KEY AUTOINCREMENT,
    fingerprint_minutiae_data BLOB,
    fingerprint_image_view BLOB,
    user_id INTEGER,
    fingerprint_type TEXT,
    synchronized TEXT);

CREATE TABLE IF NOT EXISTS attendance (
    attendance_id INTEGER PRIMARY KEY AUTOINCREMENT,
    attendance_register_date timestamp,
    user_code TEXT,
    user_group_code TEXT,
    attendance_type TEXT,
    attendance_mode TEXT,
    attendance_status TEXT,
    attendance_time_trust nvarchar(10));

CREATE TABLE IF NOT EXISTS attendancepos (
    attendance_id integer primary key autoincrement,
    attendance_register_date timestamp not null,
    user_code nvarchar2(255) not null,
    user_group_code nvarchar2(255) not null,
    attendance_type nvarchar2(20) not null,
    attendance_mode nvarchar2(20) not null,
    attendance_status nvarchar2(20) not null,
    attendance_time_trust nvarchar(10) not null,
    visited nvarchar(10) not null,
    saved nvarchar(10) not null,
    rut nvarchar(10) not null);

CREATE TABLE IF NOT EXISTS configuracion (
    configuracion_id INTEGER PRIMARY KEY AUTOINCREMENT,
    codigo_huellero TEXT,
    verification_mode TEXT,
    ticket_folder text,
    lenguaje text,
    closing_behaviour text DEFAULT 'none',
    remember_supervisor INTEGER DEFAULT 0,
    has_pos_integration text DEFAULT 'none',
    validate_punches_by_password INTEGER DEFAULT 0,
    umbral_doble_marca INTEGER);

CREATE TABLE IF NOT EXISTS supervisor (
    supervisor_id INTEGER PRIMARY KEY AUTOINCREMENT,
    supervisor_code INTEGER,
    supervisor_rut TEXT,
    password TEXT,
    groups TEXT,
    artificial_punch INTEGER DEFAULT 0);

CREATE TABLE IF NOT EXISTS user_schedule (
    user_schedule_id INTEGER PRIMARY KEY AUTOINCREMENT,
    user_id INTEGER,
    start_hour DATETIME,
    end_hour DATETIME,
    schedule_description TEXT,
    schedule_persistent INTEGER default 0);

CREATE TABLE IF NOT EXISTS FailedPunch (
    failed_punch_id INTEGER PRIMARY KEY AUTOINCREMENT,
    user_id INTEGER,
    punch_date timestamp not null,
    error TEXT,
    group_id integer,
    group_name text,
    device_id text);

-- The local group: users pulled one at a time (SynchronizeUserFingerprint) and users of an
-- unknown group code land here.
INSERT INTO user_group (user_group_id, user_group_name, user_group_code, user_group_local) VALUES (1, 'LBG', 'LBG', 'true');
