#!/usr/bin/env bash
# Installs what Debian must provide to build, test and start the program:
# Mono with Windows Forms, libgdiplus, Mono.Data.Sqlite, sqlite3 (builds the data), Xvfb and Indic fonts.
set -e
export DEBIAN_FRONTEND=noninteractive
apt-get update
apt-get install -y --no-install-recommends mono-runtime libmono-system-windows-forms4.0-cil \
  libmono-system-data4.0-cil libmono-system-xml-linq4.0-cil mono-devel libmono-sqlite4.0-cil libsqlite3-0 sqlite3 libgdiplus xvfb xauth fonts-indic
