#!/usr/bin/env bash
# Builds and starts the apps with host/start.sh, runs the tests against them, then stops them
# again.
set -e
cd "$(dirname "$0")/.."
mkdir -p run
setsid bash host/start.sh > run/start.log 2>&1 &
trap "kill -- -$! 2>/dev/null" EXIT
for i in $(seq 240); do
	grep -q Serving run/start.log && break
	kill -0 $! 2>/dev/null || { cat run/start.log; exit 1; }
	sleep 0.5
done
grep -q Serving run/start.log || { echo "the apps did not start in time" >&2; exit 1; }
dotnet test tests/Tests.csproj -nologo
