#!/usr/bin/env bash
# MaterialByShopDetail: ./site.sh install | start | stop | test (see README.md).
set -euo pipefail
cd "$(dirname "$0")"
URL=http://127.0.0.1:8080/MaterialByShopDetail.aspx

install() {
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y curl mono-runtime mono-mcs libmono-system-web4.0-cil \
        libmono-system-web-extensions4.0-cil mono-fastcgi-server4 nginx mariadb-server
}

stop() {
    [ -f .run/nginx.pid ] && nginx -p "$PWD/" -c nginx.conf -s stop || true
    [ -f .run/fastcgi.pid ] && kill "$(cat .run/fastcgi.pid)" 2>/dev/null || true
    rm -f .run/*.pid
}

start() {
    stop
    mkdir -p .run
    dotnet build -nologo -v quiet MaterialByShopDetail.csproj
    service mariadb start
    mariadb <<'SQL'
CREATE DATABASE IF NOT EXISTS pos CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'pos'@'localhost' IDENTIFIED BY 'pos';
CREATE USER IF NOT EXISTS 'pos'@'127.0.0.1' IDENTIFIED BY 'pos';
GRANT ALL ON pos.* TO 'pos'@'localhost', 'pos'@'127.0.0.1';
SQL
    mariadb --default-character-set=utf8mb4 pos < db/schema.sql
    mariadb --default-character-set=utf8mb4 pos < db/sample.sql
    setsid fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 \
        > .run/fastcgi.log 2>&1 < /dev/null &
    echo $! > .run/fastcgi.pid
    nginx -p "$PWD/" -c nginx.conf
    # The first request compiles the page; wait until it answers.
    for i in $(seq 120); do
        curl -sf -o /dev/null "$URL?KeyID=1" && break
        sleep 1
    done
    echo "The sample list: $URL?KeyID=1"
    echo "The add mode:    $URL?Add=2"
}

case "${1:-}" in
    install) install ;;
    start) start ;;
    stop) stop ;;
    test)
        for tool in fastcgi-mono-server4 mcs nginx mariadbd curl; do
            command -v "$tool" > /dev/null || { install; break; }
        done
        start
        dotnet test tests ;;
    *) echo "usage: $0 install|start|stop|test" >&2; exit 2 ;;
esac
