#!/usr/bin/env bash
# Stand-in for SQL Server, for tests and development only (not the real thing):
# PostgreSQL holds the data, stubs/sqlserver speaks TDS on 127.0.0.1 and forwards each statement.
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
port="${STANDIN_PORT:-56144}"
db=packaging_logger
me="$(id -un)"
log=/tmp/sqlserver-standin.log
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }

# 1. PostgreSQL installed and running.
if ! command -v pg_ctlcluster >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
fi
pg_lsclusters -h | awk '$4 != "online" {print $1, $2, $3}' | while read -r ver name pgport; do
    # A socket lock left by a postmaster that is gone (say, a restored machine) blocks the start.
    lock="/var/run/postgresql/.s.PGSQL.$pgport.lock"
    [ ! -f "$lock" ] || [ "$(cat "/proc/$(head -1 "$lock")/comm" 2>/dev/null)" = postgres ] ||
        rm -f "$lock" "/var/run/postgresql/.s.PGSQL.$pgport"
    pg_ctlcluster "$ver" "$name" start
done

# 2. Role for this OS user (peer auth), the database, the schema.
su_psql() { runuser -u postgres -- psql -X -qtA -v ON_ERROR_STOP=1 "$@"; }
[ -n "$(su_psql -c "SELECT 1 FROM pg_roles WHERE rolname = '$me'")" ] ||
    su_psql -c "CREATE ROLE \"$me\" SUPERUSER LOGIN"
[ -n "$(su_psql -c "SELECT 1 FROM pg_database WHERE datname = '$db'")" ] ||
    su_psql -c "CREATE DATABASE $db OWNER \"$me\""
psql() { PGOPTIONS='-c client_min_messages=warning' command psql -X -q -v ON_ERROR_STOP=1 -d "$db" "$@"; }
psql -c "ALTER DATABASE $db SET datestyle = 'ISO, MDY'"
psql -f "$here/../db/schema.sql"

# 3. Functions SQL Server (or the program's SQL) has built in and PostgreSQL lacks.
psql <<'SQL'
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT localtimestamp';
CREATE OR REPLACE FUNCTION year(d timestamptz) RETURNS int LANGUAGE sql STABLE AS 'SELECT extract(year FROM d)::int';
CREATE OR REPLACE FUNCTION month(d timestamptz) RETURNS int LANGUAGE sql STABLE AS 'SELECT extract(month FROM d)::int';
-- DATEDIFF(week, a, b): the week boundaries crossed from a to b; weeks begin on Sunday, whatever DATEFIRST.
CREATE OR REPLACE FUNCTION datediff(part text, a timestamp, b timestamp) RETURNS int LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
    IF lower(part) IN ('week', 'wk', 'ww') THEN
        RETURN ((b::date - extract(dow FROM b)::int) - (a::date - extract(dow FROM a)::int)) / 7;
    END IF;
    RAISE EXCEPTION 'datediff: datepart % is not supported by the stand-in', part;
END $$;
SQL

# 4. The TDS stand-in, built and started in the background unless already listening.
if ! listening; then
    dotnet build "$here/sqlserver" -c Release -v q -nologo >/dev/null
    nohup dotnet "$here/sqlserver/bin/Release/net10.0/SqlServerStandIn.dll" "$port" >"$log" 2>&1 &
    for _ in $(seq 60); do listening && break; sleep 0.5; done
    listening || { echo "stand-in did not start, see $log" >&2; exit 1; }
fi
echo "SQL Server stand-in on 127.0.0.1:$port (log: $log)"
