#!/usr/bin/env bash
# Stand-in for the SQL Server that the library is written for: PostgreSQL 15 with PostGIS from
# Debian. Installs the packages when they are missing, starts a cluster on 127.0.0.1 as the
# postgres user, sets that user's password and creates the database with the postgis extension.
# It can be run again: what is already there is left as it is.
set -euo pipefail

DB="${TIMETABLE_PG_DATABASE:-timetable}"
PASSWORD="${TIMETABLE_PG_PASSWORD:-postgres}"

if [ ! -f /usr/share/postgresql/15/extension/postgis.control ] || ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql postgresql-15-postgis-3 >/dev/null
fi

if ! pg_lsclusters -h | grep -q '^15 *main'; then
    pg_createcluster 15 main >/dev/null
fi
if ! pg_lsclusters -h | grep -q '^15 *main .*online'; then
    pg_ctlcluster 15 main start
fi

for _ in $(seq 1 30); do
    pg_isready -q -h 127.0.0.1 -p 5432 && break
    sleep 1
done

psql_postgres() { su postgres -c "psql -v ON_ERROR_STOP=1 -q -h /var/run/postgresql $*"; }
psql_postgres "-c \"ALTER USER postgres PASSWORD '$PASSWORD'\""
if [ -z "$(psql_postgres "-tAc \"SELECT 1 FROM pg_database WHERE datname = '$DB'\"")" ]; then
    psql_postgres "-c 'CREATE DATABASE \"$DB\"'"
fi
psql_postgres "-d \"$DB\" -c 'CREATE EXTENSION IF NOT EXISTS postgis'"
