#!/usr/bin/env bash
# build.sh deps   installs the Debian packages that the build, the tests and the program need
# build.sh test   builds everything and runs all tests (needs DISPLAY; .ci/run starts Xvfb)
# build.sh start  starts the stand-in activation server and the program
set -euo pipefail
cd "$(dirname "$0")"
case "${1:-test}" in
deps)
	pkgs="mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-services4.0-cil libmono-system-configuration-install4.0-cil xvfb"
	missing=""
	for p in $pkgs; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
	if [ -n "$missing" ]; then
		apt-get update -qq
		DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
	fi
	;;
test)
	dotnet build Capture.sln -v q -nologo
	dotnet test Capture.sln --no-build -nologo
	;;
start)
	dotnet build Capture.sln -v q -nologo
	export MONO_IOMAP=all
	mono bin/Debug/net48/Capture.exe "${@:2}"
	;;
esac
