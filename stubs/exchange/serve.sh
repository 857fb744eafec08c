#!/bin/bash
# Starts the exchange stand-in (Program.cs) in the background on 127.0.0.1:PORT and waits until it listens.
# Usage: stubs/exchange/serve.sh PORT        (start; does nothing if something already listens on PORT)
#        stubs/exchange/serve.sh stop PORT   (stop the stand-in that this script started on PORT)
# Makes cert.pem/key.pem when missing, trusts cert.pem for Mono (cert-sync --user) and builds the stand-in
# when its dll is missing (with http_proxy unset, so the SDK's restore is not sent to the stand-in).
DIR=$(cd "$(dirname "$0")" && pwd)
if [ "$1" = stop ]; then
    PID_FILE="$DIR/exchange-${2:?usage: serve.sh stop PORT}.pid"
    [ -f "$PID_FILE" ] && kill "$(cat "$PID_FILE")" 2>/dev/null
    rm -f "$PID_FILE"
    exit 0
fi
PORT=${1:?usage: serve.sh PORT}
LOG="$DIR/exchange-$PORT.log"
DLL="$DIR/bin/Debug/net10.0/exchange.dll"
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }

if listening; then
    exit 0
fi
if [ ! -f "$DIR/cert.pem" ] || [ ! -f "$DIR/key.pem" ]; then
    HOSTS="yobit.net yobit.io bittrex.com poloniex.com api.hitbtc.com api.livecoin.net api.exmo.com www.cryptopia.co.nz wex.nz c-cex.com"
    SAN=$(printf 'DNS:%s,' $HOSTS)
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=yobit.net -addext "subjectAltName=${SAN%,}" \
        -keyout "$DIR/key.pem" -out "$DIR/cert.pem" >/dev/null 2>&1 || { echo "openssl failed" >&2; exit 1; }
fi
cert-sync --user "$DIR/cert.pem" >/dev/null 2>&1 || echo "warning: cert-sync --user failed" >&2
if [ ! -f "$DLL" ]; then
    env -u http_proxy -u https_proxy -u HTTP_PROXY -u HTTPS_PROXY dotnet build "$DIR" -nologo -v q >/dev/null \
        || { echo "building the stand-in failed" >&2; exit 1; }
fi
env -u http_proxy -u https_proxy -u HTTP_PROXY -u HTTPS_PROXY \
    nohup dotnet "$DLL" "$PORT" "$DIR/cert.pem" "$DIR/key.pem" "$DIR/exchange.json" >"$LOG" 2>&1 &
echo $! >"$DIR/exchange-$PORT.pid"
for _ in $(seq 80); do
    if listening; then
        exit 0
    fi
    sleep 0.25
done
echo "the stand-in did not start on port $PORT, see $LOG" >&2
exit 1
