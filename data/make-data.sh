#!/bin/sh
# Crea una cartella dati: make-data.sh DIR -> DIR/SmartLook.mdb (SQLite, da SmartLook.sql), le sottocartelle
# e i file segnaposto (immagini, pagine, suoni, report) che i programmi leggono.
set -e
[ -n "$1" ] || { echo "uso: $0 DIR" >&2; exit 1; }
src=$(dirname "$(readlink -f "$0")")
mkdir -p "$1"
for d in Maps GroupObjects Pages Wav Log Rpt install Drivers; do mkdir -p "$1/$d"; done
cp -r "$src"/Maps "$src"/GroupObjects "$src"/Pages "$src"/Wav "$src"/Rpt "$src"/install "$1"/ 2>/dev/null || true
rm -f "$1/SmartLook.mdb"
sqlite3 "$1/SmartLook.mdb" < "$src/SmartLook.sql"
# i driver che il configuratore avvia da \Drivers (dopo la build)
for p in 002_DriverTalmenexSmartLoop 001_LorvaRa; do cp "$src/../$p/bin/Debug/"*.exe* "$src/../$p/bin/Debug/"*.dll "$1/Drivers/" 2>/dev/null || true; done
