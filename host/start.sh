#!/usr/bin/env bash
# Builds both apps and starts all that they need: the SQL Server stand-in with the database
# script, fastcgi-mono-server4 serving / (src/WebSearch) and /VideoShow (src/VideoShow), and nginx
# in front of it. Runs until stopped (Ctrl-C), then stops them all.
set -e
cd "$(dirname "$0")/.."
root=$PWD
dotnet build Backend.slnx -nologo -v q
mkdir -p run
trap 'kill $(jobs -p) 2>/dev/null' EXIT
wait_port() {
	for i in $(seq 120); do
		(echo > /dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0
		sleep 0.5
	done
	echo "nothing answers on port $1" >&2; exit 1
}
dotnet stubs/SqlServer/bin/SqlServer.dll src/mvOffline.sql 1433 &
wait_port 1433
fastcgi-mono-server4 /applications=/:"$root/src/WebSearch/",/VideoShow:"$root/src/VideoShow/" \
	/socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
nginx -p "$root/run/" -c "$root/host/nginx.conf" -g 'daemon off;' &
wait_port 9000
wait_port 8080
echo "Serving http://127.0.0.1:8080/index.aspx and http://127.0.0.1:8080/VideoShow/videoSearch.aspx"
wait
