#!/usr/bin/env bash
# Starts the plugins the way MediaPortal does, in a MediaPortal folder laid out as a fresh install:
#   ./start.sh setup | window [download|maj|restore] | planification
# TVSERVER=1 before it: with the TV Server (its database in MariaDB, TvPlugin.dll in place).
source "$(dirname "$0")/scripts/common.sh"
install_missing
build_all
MP="$(mkdir -p "${MEDIAPORTAL_DIR:-$ROOT/mediaportal}" && cd "${MEDIAPORTAL_DIR:-$ROOT/mediaportal}" && pwd)"
export MEDIAPORTAL_DIR="$MP"
mkdir -p "$MP"/config "$MP"/plugins/Windows "$MP"/plugins/process "$MP"/skin "$MP"/thumbs/tv/logos "$MP"/xmltv
cp -r "$ROOT"/WebEPGfr/src/WebEPGfr/bin/Debug/net48/. "$MP"/
cp -r "$ROOT"/stubs/MediaPortalHost/bin/Debug/net48/. "$MP"/
mv "$MP"/WebEPGfr.dll "$MP"/WebEPGfr.dll.config "$MP"/libwininet.so "$MP"/plugins/Windows/
cp "$ROOT"/WebEPGfr_planification/src/bin/Debug/net48/WebEPGfr_planification.dll "$MP"/plugins/process/
cp "$ROOT"/WebEPGfr/skin/*.xml "$MP"/skin/
[ -f "$MP"/config/MediaPortal.xml ] || cat > "$MP"/config/MediaPortal.xml <<XML
<?xml version="1.0" encoding="utf-8"?>
<profile>
  <section name="xmltv">
    <entry name="folder">$MP/xmltv</entry>
  </section>
</profile>
XML
trap stop_started EXIT
start_xvfb
# The guide sites' stand-in, reached by the plugins as their web proxy.
EPG_SITES_PORT="${EPG_SITES_PORT:-18080}"
mono "$ROOT"/stubs/EpgSites/bin/Debug/net48/EpgSites.exe "${EPG_SITES_DIR:-$ROOT/stubs/EpgSites/sample}" "$EPG_SITES_PORT" &
STARTED_PIDS+=($!)
export http_proxy="http://127.0.0.1:$EPG_SITES_PORT/"
rm -f "$MP"/plugins/Windows/TvPlugin.dll
if [ "${TVSERVER:-}" = 1 ]; then
    start_mariadb
    mariadb --no-defaults -h127.0.0.1 -P"$DB_PORT" -uroot tvserver < "$ROOT"/stubs/TvServer/sample.sql
    # The TV Server's xmlTv setting names the xmltv folder (passed hex-encoded, never as SQL text).
    mariadb --no-defaults -h127.0.0.1 -P"$DB_PORT" -uroot tvserver -e \
        "REPLACE INTO Setting (tag, value) VALUES ('xmlTv', CONVERT(UNHEX('$(printf '%s' "$MP/xmltv" | od -An -tx1 | tr -d ' \n')') USING utf8mb4))"
    echo "<Gentle.Framework><DefaultProvider name=\"MySQL\" connectionString=\"$DB_CONNECTION\"/></Gentle.Framework>" > "$MP"/config/gentle.config
    : > "$MP"/plugins/Windows/TvPlugin.dll
fi
sleep 1
cd "$MP" && mono "$MP"/MediaPortalHost.exe "$@"
