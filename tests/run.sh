#!/bin/bash
# Builds everything, starts the exchange stand-in for the tests and runs them under Xvfb and Mono,
# with their own data folder (.testhome), so a user's saved settings are not touched.
set -e
cd "$(dirname "$0")/.."
PORT=18778
dotnet build A.slnx -nologo -v q
stubs/exchange/serve.sh stop $PORT
rm -rf .testhome
export XDG_CONFIG_HOME="$PWD/.testhome"
stubs/exchange/serve.sh $PORT
trap 'stubs/exchange/serve.sh stop $PORT' EXIT
http_proxy=http://127.0.0.1:$PORT MONO_IOMAP=all timeout 1200 xvfb-run -a -s "-screen 0 1280x800x24" dotnet test tests/A.Tests --no-build "$@"
