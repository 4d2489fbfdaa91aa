#!/usr/bin/env bash
# Builds the solution, starts a private PostgreSQL cluster on 127.0.0.1:55432 with the database
# of 002_dbcontext/Model/FinanceDB.sql, runs the tests under Mono and stops the cluster.
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build Finance.slnx

PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
PGDIR=$(mktemp -d)
as_postgres() { if [ "$(id -u)" -eq 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
[ "$(id -u)" -ne 0 ] || chown postgres "$PGDIR"
as_postgres "$PGBIN/initdb" -D "$PGDIR/data" -U postgres --auth-local=trust --auth-host=scram-sha-256 >/dev/null
as_postgres "$PGBIN/pg_ctl" -D "$PGDIR/data" -l "$PGDIR/log" -w \
    -o "-c listen_addresses=127.0.0.1 -p 55432 -k $PGDIR" start >/dev/null
trap 'as_postgres "$PGBIN/pg_ctl" -D "$PGDIR/data" -m fast stop >/dev/null; rm -rf "$PGDIR"' EXIT

as_postgres psql -q -h "$PGDIR" -p 55432 -U postgres -d postgres \
    -c "CREATE ROLE finance LOGIN PASSWORD 'finance'" -c "CREATE DATABASE finance OWNER finance"
PGPASSWORD=finance psql -q -h 127.0.0.1 -p 55432 -U finance -d finance -v ON_ERROR_STOP=1 -f 002_dbcontext/Model/FinanceDB.sql

dotnet test tests/Tests.csproj --no-build
