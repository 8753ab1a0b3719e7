-- ZalteLin's database, in PostgreSQL's SQL: the tables, report views, table functions and stored
-- procedures that the data classes name. Stored procedures are functions called with their
-- parameters by name. Load stubs/sqlserver.sql first.
set search_path = dbo, public;

create table gen_divisionmst (divisionkey int primary key, divisionname text not null, statekey int not null);
create table gen_districtmst (districtkey int primary key, districtname text not null, districtcode text not null, divisionkey int not null, statekey int not null);
create table gen_municipalblockmst (municipalblockkey int primary key, municipalblockcode text not null, municipalblockname text not null, municipalblocktype text not null, districtkey int not null);
create table gen_unitmst (unitkey int primary key, unitname text not null, districtkey int not null, divisionkey int not null);
create table um_usermst (loginid text primary key, password text not null, unitkey int not null, usertypekey int not null);
-- The labour master table of each division.
create table boc_tabledetails (divkey int not null, tablename text not null);
create table boc_occupationmst (occkey int primary key, shortname text not null);
create table acts_areamst (areakey int primary key, area text not null);
create table gen_schememst (schemekey int primary key, schemename text not null);

-- A labour master table (boc_tabledetails names it).
create table boc_labourmst (
    labregno text primary key, oldlabregno text, labourname text not null, fatherhusbname text, age int, dob date,
    mobileno text, aadhaarcardno text, gender text, dateofreg date, photopath text, occkey int not null, occothername text,
    labregflag int, tempdistkey int not null, cancelled int not null default 0, isverified int, mundevblockkey int not null default 0,
    tempaddress text, permaddress text, areakey int, nominee text, nomineerelation text);
create table boc_labourfamilydetail (labregno text not null, membername text, memberrelation text, membergender text, memberage int,
    agemonthyear text, isnomee int not null default 0, districtkey int, divisionkey int);
create table boc_labourrenewalmst (labregno text not null, duration text, renewalfee numeric not null default 0, latefee numeric not null default 0,
    totalfee numeric, renewed int, renewaldate date, nextduedate date, bankname text, accountno text, depositno text, depositdate date,
    districtkey int, divisionkey int);
create table boc_schemeappmst (schemeappkey serial primary key, appno text not null, labregno text not null, schemekey int not null,
    appdate date, biometricstatus int not null default 0, duplicatelabregno text);
create table boc_schemepayment (schemeappkey int not null, labregno text not null, paymentamt numeric, installmentno int, checkno text,
    checkdate date, districtkey int, divisionkey int);
-- A fingerprint table (the forms name it); scheme fingerprints carry their number.
create table boc_labourfpdetail (fpkey serial primary key, labregno text not null, fpno text, fpdata text, username text,
    entrydate timestamp not null default now());

-- Smart cards: status 1 processing, 2 print requested, 3 printed, 4 written, 5 sent, 6 received, 7 issued.
create table smc_dataprocessing (smcdatakey serial primary key, labregno text not null, smctype text not null default 'Original',
    starteddate date not null default current_date, status int not null);
create table smc_dataprocessingdetail (labregno text not null, statustext citext not null, currentdate date not null default current_date);
create table smc_labdatacorrectionmst (labregno text not null, districtkey int, remarks text, username text, entrydate timestamp not null default now());

-- The report views, as the data classes alter them, unfiltered.
create view viewrepsmc_labourdetail as
    select m.labregno, a.oldlabregno, labourname, fatherhusbname, age, gender, to_char(dateofreg, 'DD/MM/YYYY') as dateofreg, photopath,
        c.shortname, b.districtname, labregflag, tempdistkey, cancelled
    from smc_dataprocessing m, boc_labourmst a, gen_districtmst b, boc_occupationmst c
    where m.labregno = a.labregno and a.tempdistkey = b.districtkey and a.occkey = c.occkey;
create view viewrepsmc_labourfamilydetail as
    select m.labregno, membername as name, membergender as gender, cast(memberage as varchar(20)) || ' ' || agemonthyear as age, memberrelation as relation
    from smc_dataprocessing m, boc_labourfamilydetail d where m.labregno = d.labregno;
create view viewrepsmc_labourschemedetail as
    select p.labregno, s.schemename, paymentamt, installmentno, checkno as chequeno, checkdate as chequedate
    from smc_dataprocessing p, boc_schemepayment m, boc_schemeappmst d, gen_schememst s
    where p.labregno = m.labregno and m.schemeappkey = d.schemeappkey and d.schemekey = s.schemekey;
create view viewrepsmc_labourrenewaldetail as
    select p.labregno, duration, renewalfee, latefee, totalfee, renewed, renewaldate, nextduedate, bankname, accountno, depositno, depositdate
    from smc_dataprocessing p, boc_labourrenewalmst m where p.labregno = m.labregno;
create view viewrepsmc_blockwiseprintdata as
    select distinct m.labregno, labourname, tempaddress, permaddress, mobileno, dateofreg, municipalblockcode || '-' || municipalblockname as blockname
    from smc_dataprocessingdetail m inner join boc_labourmst l on m.labregno = l.labregno
    left outer join gen_municipalblockmst b on l.mundevblockkey = b.municipalblockkey where statustext = 'print card';

-- A worker's renewals.
create function getrendata(p_labregno text)
returns table (labregno text, duration text, renewalfee numeric, latefee numeric, renewed int, renewaldate date, nextduedate date)
language sql stable as $$
    select r.labregno, r.duration, r.renewalfee, r.latefee, r.renewed, r.renewaldate, r.nextduedate
    from boc_labourrenewalmst r where r.labregno = p_labregno order by r.nextduedate
$$;

-- Each card started between two dates in a division (0: all), with its district and status, from the
-- labour table of that division (boc_tabledetails names it).
create function getsmcstatus(p_fromdate date, p_todate date, p_divkey int)
returns table (labregno text, labourname text, distkey int, districtname text, starteddate date, status int)
language plpgsql stable as $$
declare tbl text;
begin
    for tbl in select distinct t.tablename from boc_tabledetails t where p_divkey = 0 or t.divkey = p_divkey loop
        return query execute format('select m.labregno, l.labourname, d.districtkey, d.districtname, m.starteddate, m.status
            from smc_dataprocessing m inner join %I l on l.labregno = m.labregno inner join gen_districtmst d on d.districtkey = l.tempdistkey
            where m.starteddate between $1 and $2 and ($3 = 0 or d.divisionkey = $3)', tbl)
            using p_fromdate, p_todate, p_divkey;
    end loop;
end $$;
create view viewrepsmc_getsmcstatus as select * from getsmcstatus('01/01/1900', '12/31/9999', 0) where labregno is not null;

-- Fingerprints: QueryType 'D' deletes the worker's fingerprints from the table, any other adds one.
create function dmp_smc_fpdata1(querytype text, tbl text, labregno text, fpdata text, username text) returns void language plpgsql as $$
begin
    if upper(left($1, 1)) = 'D' then
        execute format('delete from %I where labregno = $1', $2) using $3;
    else
        execute format('insert into %I (labregno, fpdata, username) values ($1, $2, $3)', $2) using $3, $4, $5;
    end if;
end $$;

create function dmp_smc_schemefpdata2(querytype text, labregno text, tbl text, fpno text, fpdata text, username text) returns void language plpgsql as $$
begin
    if upper(left($1, 1)) = 'D' then
        execute format('delete from %I where labregno = $1 and fpno = $2', $3) using $2, $4;
    else
        execute format('insert into %I (labregno, fpno, fpdata, username) values ($1, $2, $3, $4)', $3) using $2, $4, $5, $6;
    end if;
end $$;

-- Data correction: QueryType 'D' takes the worker out of correction, any other puts him in.
create function dmp_smc_labdatacorrectionmst(querytype text, labregno text, districtkey int, remarks text, username text) returns void language plpgsql as $$
begin
    if upper(left($1, 1)) = 'D' then
        delete from smc_labdatacorrectionmst c where c.labregno = $2;
    else
        insert into smc_labdatacorrectionmst (labregno, districtkey, remarks, username) values ($2, $3, $4, $5);
    end if;
end $$;

create function upd_updateschbiometricstatus(schemeappno text, status int, labregno text, duplicatelabregno text) returns void language sql as $$
    update boc_schemeappmst s set biometricstatus = $2, duplicatelabregno = nullif($4, '') where s.appno = $1 and s.labregno = $3
$$;

-- The data of each card to print, with the caller's conditions on m (card), l (worker) and d (district).
create function fd_smccardprintdatatest(whereclause text, tblname text)
returns table (smcdatakey int, labregno text, oldlabregno text, labourname text, fatherhusbname text, gender text, age int,
    dob date, dateofreg text, photopath text, tempaddress text, districtname text, smctype text)
language plpgsql stable as $$
begin
    return query execute format('select m.smcdatakey, m.labregno, l.oldlabregno, l.labourname, l.fatherhusbname, l.gender, l.age, l.dob,
        to_char(l.dateofreg, ''DD/MM/YYYY''), l.photopath, l.tempaddress, d.districtname, m.smctype
        from smc_dataprocessing m inner join %I l on l.labregno = m.labregno inner join gen_districtmst d on d.districtkey = l.tempdistkey
        where 1 = 1 %s order by m.smcdatakey', $2, coalesce($1, ''));
end $$;

-- The registered workers of a district (0: all) that have no card in process yet.
create function fd_smcprintreqsendfromdist(distkey int, whereclause text, tblname text)
returns table (labregno text, labourname text, fatherhusbname text, smctype text, dateofreg date, verified text)
language plpgsql stable as $$
begin
    return query execute format('select l.labregno, l.labourname, l.fatherhusbname, ''Original''::text, l.dateofreg,
        case l.isverified when 1 then ''Verified'' else ''Not Verified'' end
        from %I l where l.cancelled = 0 and ($1 = 0 or l.tempdistkey = $1)
        and not exists (select 1 from smc_dataprocessing m where m.labregno = l.labregno) %s order by l.labregno', $3, coalesce($2, ''))
        using $1;
end $$;

-- Scheme applications, with the caller's conditions on s (application) and g (scheme).
create function fd_smcschemedata(whereclause text)
returns table (appno text, labregno text, schemename text, appdate text, biometricstatus int)
language plpgsql stable as $$
begin
    return query execute format('select s.appno, s.labregno, g.schemename, to_char(s.appdate, ''DD/MM/YYYY''), s.biometricstatus
        from boc_schemeappmst s inner join gen_schememst g on g.schemekey = s.schemekey where 1 = 1 %s order by s.appno', coalesce($1, ''));
end $$;

-- Print requests (status 2 to 4) counted by division, district and start date, as GetSchemaForReqPrinting shows them.
create function fd_smcgetrequestdata(whereclause text, tblname text)
returns table (divisionkey int, districtkey int, districtname text, starteddate text, total int, detail text)
language plpgsql stable as $$
begin
    return query execute format('select d.divisionkey, d.districtkey, d.districtname, to_char(m.starteddate, ''MM/DD/YYYY''), count(*)::int, ''View''::text
        from smc_dataprocessing m inner join %I l on l.labregno = m.labregno inner join gen_districtmst d on d.districtkey = l.tempdistkey
        where m.status in (2, 3, 4) %s group by d.divisionkey, d.districtkey, d.districtname, m.starteddate
        order by d.districtname, m.starteddate', $2, coalesce($1, ''));
end $$;

-- The workers whose cards were started between two dates, in a district, division (0: all) or for one worker.
create type rep_smcprintlabdetail_row as (labregno text, oldlabregno text, labourname text, fatherhusbname text, age int, gender text,
    dateofreg text, photopath text, districtname text, starteddate date, status int);
create function rep_smcprintlabdetail(fromdate timestamp, todate timestamp, distkey int, divkey int, labregno text, tblname text)
returns setof rep_smcprintlabdetail_row language plpgsql stable as $$
begin
    return query execute format('select m.labregno, l.oldlabregno, l.labourname, l.fatherhusbname, l.age, l.gender,
        to_char(l.dateofreg, ''DD/MM/YYYY''), l.photopath, d.districtname, m.starteddate, m.status
        from smc_dataprocessing m inner join %I l on l.labregno = m.labregno inner join gen_districtmst d on d.districtkey = l.tempdistkey
        where m.starteddate between $1 and $2 and ($3 = 0 or d.districtkey = $3) and ($4 = 0 or d.divisionkey = $4)
        and (coalesce($5, '''') = '''' or m.labregno = $5) order by m.labregno', $6)
        using $1::date, $2::date, $3, $4, $5;
end $$;

-- Cards printed between two dates, counted by district, in a district or division (0: all).
create function rep_smcprintcardsummary(fromdate timestamp, todate timestamp, distkey int, divkey int, tblname text)
returns table (districtkey int, districtname text, total int)
language plpgsql stable as $$
begin
    return query execute format('select d.districtkey, d.districtname, count(distinct p.labregno)::int
        from smc_dataprocessingdetail p inner join %I l on l.labregno = p.labregno inner join gen_districtmst d on d.districtkey = l.tempdistkey
        where p.statustext = ''Print Card'' and p.currentdate between $1 and $2 and ($3 = 0 or d.districtkey = $3) and ($4 = 0 or d.divisionkey = $4)
        group by d.districtkey, d.districtname order by d.districtname', $5)
        using $1::date, $2::date, $3, $4;
end $$;
