#!/usr/bin/env bash
# Starts the main program with its stand-ins: builds IOBoard.sln if bin/IOBoard.exe is missing or
# older than a source, starts the update server stand-in (stubs/update-server) and points
# http_proxy at it, attaches one simulated board of each kind unless IOBOARD_SIM is set, and runs
# `mono bin/IOBoard.exe "$@"` (under xvfb-run when there is no DISPLAY); the server stops with it.
# The working folder stays the caller's, so a settings file path given relative to it is found.
here=$(cd "$(dirname "$0")" && pwd)

if [ ! -f "$here/bin/IOBoard.exe" ] || [ -n "$(cd "$here" && find . -path ./bin -prune -o -path '*/obj' -prune -o \
		\( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' -o -name '*.c' \) -newer bin/IOBoard.exe -print -quit)" ]; then
	(cd "$here" && dotnet build IOBoard.sln -nologo -v q -clp:ErrorsOnly) || exit 1
fi

export IOBOARD_SIM=${IOBOARD_SIM-ARM:ARM-0001,RED2:RED2-0001,BLACKFIN:BF-0001,WEXP:WEXP-0001}
export MONO_IOMAP=all

# The update server offers IOBOARD_UPDATE_LATEST (default: no newer version than the program's).
portfile=$(mktemp)
python3 "$here/stubs/update-server/update_server.py" --latest "${IOBOARD_UPDATE_LATEST:-1.0.0}" \
	--port-file "$portfile" --url "http://project.example/download" 2>/dev/null >/dev/null &
server=$!
trap 'pkill -P $server 2>/dev/null; kill $server 2>/dev/null; rm -f "$portfile"' EXIT
for i in $(seq 50); do [ -s "$portfile" ] && break; sleep 0.1; done
export http_proxy=http://127.0.0.1:$(cat "$portfile")

if [ -z "$DISPLAY" ]; then
	xvfb-run -a -s "-screen 0 1280x1024x24" mono "$here/bin/IOBoard.exe" "$@"
else
	mono "$here/bin/IOBoard.exe" "$@"
fi
