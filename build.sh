#!/usr/bin/env bash
# build.sh deps   installs the Debian packages that the build, the tests and the program need
# build.sh test   builds everything and runs all tests (needs DISPLAY; .ci/run starts Xvfb)
# build.sh start  starts the stand-in activation server and the program
# build.sh uninstall  runs the uninstall example (examples/UninstallExample) against the stand-in server
set -euo pipefail
# The files named to start are the caller's: made absolute before the cd into the repository.
files=(); for f in "${@:2}"; do files+=("$(realpath -m -- "$f")"); done
cd "$(dirname "$0")"
# Builds the SSCE spelling engine's stand-in (stubs/SSCE) over libhunspell; Capture.csproj copies it
# beside the program.
build_native() {
	mkdir -p obj/ssce
	gcc -shared -fPIC -O2 -o obj/ssce/libssce5432.so stubs/SSCE/ssce5432.c -lhunspell
}
# Builds, then starts the stand-in activation server on 127.0.0.1 (port CAPTURE_ACTIVATION_PORT).
start_server() {
	build_native
	dotnet build Capture.sln -v q -nologo
	export MONO_IOMAP=all
	port="${CAPTURE_ACTIVATION_PORT:-18731}"
	log=$(mktemp)
	mono stubs/ActivationServer/bin/Debug/net48/ActivationServer.exe "$port" >"$log" 2>&1 &
	server=$!
	for _ in $(seq 50); do grep -q listening "$log" && break; sleep 0.1; done
	grep -q listening "$log" || { cat "$log"; exit 1; }
}
# Writes the config file ($1) beside a program that points its activation settings at the server
# (see App.config).
local_config() {
	cat >"$1" <<-EOF
	<?xml version="1.0" encoding="utf-8"?>
	<appSettings>
	  <add key="ActivationServiceAddress" value="http://127.0.0.1:$port" />
	  <add key="ActivationConnectionCheckAddress" value="http://127.0.0.1:$port/index.asp" />
	</appSettings>
	EOF
}
case "${1:-test}" in
deps)
	pkgs="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-services4.0-cil libmono-system-configuration-install4.0-cil xvfb libxtst6 gcc libhunspell-dev hunspell-en-us"
	missing=""
	for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
	if [ -n "$missing" ]; then
		apt-get update -qq
		DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
	fi
	;;
test)
	build_native
	dotnet build Capture.sln -v q -nologo
	dotnet test Capture.sln --no-build -nologo
	;;
start)
	start_server
	trap 'kill $server 2>/dev/null; rm -f "$log" bin/Debug/net48/Capture.local.config' EXIT
	local_config bin/Debug/net48/Capture.local.config
	mono bin/Debug/net48/Capture.exe "${files[@]}"
	;;
uninstall)
	# The installer host's part of uninstalling: the example calls Uninstall on the program's
	# installer class, which releases the activation at the stand-in server and deletes the
	# licence data file.
	start_server
	trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
	ex=examples/UninstallExample/bin/Debug/net48
	local_config $ex/UninstallExample.local.config
	mono $ex/UninstallExample.exe bin/Debug/net48/Capture.exe
	sleep 0.5
	echo "The stand-in activation server received:"
	tail -n +2 "$log"
	;;
esac
