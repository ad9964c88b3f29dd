#!/usr/bin/env bash
# Starts PostgreSQL and creates the site's database "study" (user study, password study) from 000_studyDAL/schema.sql
# when it is missing; with --reset, makes it anew.
set -euo pipefail
cd "$(dirname "$0")"
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -q -h 127.0.0.1; do sleep 1; done
psql_pg() { su postgres -c "psql -qtA $*"; }
if [ "${1:-}" = "--reset" ]; then psql_pg "-c 'drop database if exists study with (force)'"; fi
[ "$(psql_pg "-c \"select 1 from pg_roles where rolname = 'study'\"")" = 1 ] || psql_pg "-c \"create user study password 'study'\""
if [ "$(psql_pg "-c \"select 1 from pg_database where datname = 'study'\"")" != 1 ]; then
  psql_pg "-c 'create database study owner study'"
  PGPASSWORD=study psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U study -d study -f 000_studyDAL/schema.sql
fi
