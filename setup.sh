#!/usr/bin/env bash
# Installs Mono, Xvfb and PostgreSQL, starts PostgreSQL, and makes the tabledb database with its schema.
set -euo pipefail
cd "$(dirname "$0")"
apt-get update -q
DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete xvfb postgresql
pg_ctlcluster 15 main start || pg_ctlcluster 15 main status
su postgres -c "psql -v ON_ERROR_STOP=1" <<'SQL'
SELECT 'CREATE ROLE tabledb LOGIN PASSWORD ''tabledb''' WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'tabledb')\gexec
SELECT 'CREATE DATABASE tabledb OWNER tabledb' WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'tabledb')\gexec
SQL
PGPASSWORD=tabledb psql -h localhost -U tabledb -d tabledb -v ON_ERROR_STOP=1 -f src/schema.sql
