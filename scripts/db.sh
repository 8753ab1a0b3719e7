#!/usr/bin/env bash
# Starts a throwaway PostgreSQL on 127.0.0.1:5433 (standing in for SQL Server) and creates the
# database "security" with the T-SQL helpers (stubs/sqlserver.sql) and ZalteLin's schema.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive
command -v /usr/lib/postgresql/15/bin/initdb >/dev/null || apt-get install -y -qq --no-install-recommends postgresql postgresql-contrib >/dev/null
bin=/usr/lib/postgresql/15/bin dir=/tmp/security-pg
if [ -f $dir/postmaster.pid ]; then su postgres -c "$bin/pg_ctl -D $dir -m fast stop" >/dev/null || true; fi
rm -rf $dir && mkdir -p $dir && chown postgres $dir
su postgres -c "$bin/initdb -D $dir -A trust -U postgres" >/dev/null
su postgres -c "$bin/pg_ctl -D $dir -w -l $dir/log -o '-p 5433 -k $dir -c listen_addresses=127.0.0.1' start" >/dev/null
psql="psql -h 127.0.0.1 -p 5433 -U postgres -v ON_ERROR_STOP=1 -q"
$psql -c "create database security"
$psql -d security -f stubs/sqlserver.sql
$psql -d security -f ZalteLin/Database/schema.sql
