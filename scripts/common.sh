# Shared by test.sh and start.sh: install what is missing, build, start and stop the services.
set -euo pipefail
ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
export MONO_IOMAP=all
export TEMP="${TEMP:-/tmp}" BROWSER="${BROWSER:-echo}"
STARTED_PIDS=()

install_missing() {
    local missing=""
    command -v mono >/dev/null || missing="$missing mono-complete"
    command -v Xvfb >/dev/null || missing="$missing xvfb"
    command -v mariadbd >/dev/null || missing="$missing mariadb-server"
    command -v xdg-open >/dev/null || missing="$missing xdg-utils"
    command -v gcc >/dev/null || missing="$missing gcc libc6-dev"
    if [ -n "$missing" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
    fi
}

build_all() {
    gcc -shared -fPIC -O2 -o "$ROOT/stubs/wininet/libwininet.so" "$ROOT/stubs/wininet/wininet.c"
    dotnet build "$ROOT/WebEPGfr.slnx" -nologo -v q -clp:ErrorsOnly
}

start_xvfb() {
    if [ -z "${DISPLAY:-}" ]; then
        Xvfb :77 -nolisten tcp >/dev/null 2>&1 &
        STARTED_PIDS+=($!)
        export DISPLAY=:77
        sleep 1
    fi
}

# MariaDB on 127.0.0.1:$DB_PORT in a folder of its own, with the TV Server's tables in tvserver.
DB_PORT="${DB_PORT:-3307}"
DB_CONNECTION="Server=127.0.0.1;Port=$DB_PORT;User ID=root;Database=tvserver"
start_mariadb() {
    DB_DIR="$(mktemp -d)"
    mariadb-install-db --no-defaults --datadir="$DB_DIR/data" --auth-root-authentication-method=normal >/dev/null
    mariadbd --no-defaults --datadir="$DB_DIR/data" --socket="$DB_DIR/sock" --port="$DB_PORT" \
        --bind-address=127.0.0.1 --user=root >"$DB_DIR/log" 2>&1 &
    STARTED_PIDS+=($!)
    for _ in $(seq 60); do
        mariadb-admin --no-defaults -h127.0.0.1 -P"$DB_PORT" -uroot ping >/dev/null 2>&1 && break
        sleep 0.5
    done
    mariadb --no-defaults -h127.0.0.1 -P"$DB_PORT" -uroot -e "CREATE DATABASE IF NOT EXISTS tvserver"
    mariadb --no-defaults -h127.0.0.1 -P"$DB_PORT" -uroot tvserver < "$ROOT/stubs/TvServer/tables.sql"
}

stop_started() {
    for pid in "${STARTED_PIDS[@]}"; do kill "$pid" 2>/dev/null || true; done
    wait 2>/dev/null || true
    [ -z "${DB_DIR:-}" ] || rm -rf "$DB_DIR"
}
