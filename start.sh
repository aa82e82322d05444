#!/bin/bash
# Starts the program: MariaDB with the schema (db/), the built solution, and the web root
# TORSADEX.HR.HRIS.UX/src served by fastcgi-mono-server4 behind nginx at http://127.0.0.1:8080/.
# Runs until Ctrl-C (or TERM), which stops the web servers.
cd "$(dirname "$0")"
export MONO_IOMAP=all
bash db/start-mariadb.sh || exit 1
bash db/load.sh || echo "warning: a schema file failed to load (see above)"
dotnet build TORSADEX.HR.sln || exit 1
fastcgi-mono-server4 /applications=/:"$PWD/TORSADEX.HR.HRIS.UX/src",/LoginService:"$PWD/stubs/LoginService",/JobPortal:"$PWD/stubs/JobPortal" /socket=tcp:127.0.0.1:9000 &
mono_pid=$!
nginx -p "$PWD/" -c nginx.conf || { kill $mono_pid; exit 1; }
trap 'nginx -p "$PWD/" -c nginx.conf -s quit; kill $mono_pid' EXIT
trap exit INT TERM
echo "serving http://127.0.0.1:8080/"
wait $mono_pid
