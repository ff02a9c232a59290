#!/usr/bin/env bash
# Sets up AlneTro's database, as root: installs Debian's postgresql if it is missing, starts the server,
# creates the role and database of the default connection string, and loads db/schema.sql. Safe to run twice.
set -euo pipefail
cd "$(dirname "$0")"
if ! ls /usr/lib/postgresql/*/bin/postgres >/dev/null 2>&1; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y postgresql
fi
ver=$(ls /usr/lib/postgresql | sort -V | tail -n 1)
[ -d "/etc/postgresql/$ver/main" ] || pg_createcluster "$ver" main
# The machine's own boot script may be starting the server at the same time: wait until it accepts connections.
for try in $(seq 30); do
    pg_isready -q && break
    pg_ctlcluster "$ver" main status >/dev/null || pg_ctlcluster "$ver" main start || true
    sleep 1
done
pg_isready
pg() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qAt "$@"; }
[ "$(pg -c "select 1 from pg_roles where rolname = 'alnetro'")" = 1 ] || pg -c "create role alnetro login password 'alnetro'"
[ "$(pg -c "select 1 from pg_database where datname = 'alnetro'")" = 1 ] || pg -c "create database alnetro owner alnetro"
PGPASSWORD=alnetro PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U alnetro -d alnetro -v ON_ERROR_STOP=1 -q -f schema.sql
echo "database ready: Host=localhost;Username=alnetro;Password=alnetro;Database=alnetro"
