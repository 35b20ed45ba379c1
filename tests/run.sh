#!/usr/bin/env bash
# Builds the program and the tests, then runs every test under Mono (on Xvfb when there is no
# display) with a temporary home and app-data folder. Ends with "N passed, N failed".
set -u
cd "$(dirname "$0")"
dotnet build DevDiaryControls.Tests.csproj -c Debug -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
tmp=$(mktemp -d)
mkdir -p "$tmp/data"
run=(mono xunit.console.exe DevDiaryControls.Tests.dll -noshadow -appdomains denied -xml "$tmp/results.xml")
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a "${run[@]}")
# The program's temp-file worker never returns, and Mono waits for it at exit: once the runner
# has written its results, it is given a few seconds and then stopped.
(cd bin/Debug/net48 && HOME="$tmp" XDG_DATA_HOME="$tmp/data" XDG_CONFIG_HOME="$tmp/config" MONO_IOMAP=all exec "${run[@]}") &
runner=$!
while kill -0 $runner 2>/dev/null && [ ! -s "$tmp/results.xml" ]; do sleep 1; done
for _ in 1 2 3 4 5; do kill -0 $runner 2>/dev/null && sleep 1; done
pkill -P $runner 2>/dev/null; kill $runner 2>/dev/null
wait $runner 2>/dev/null
status=0
python3 - "$tmp/results.xml" "$status" <<'PY'
import sys, xml.etree.ElementTree as ET
try:
    a = ET.parse(sys.argv[1]).getroot().find("assembly")
    passed, failed = int(a.get("passed")), int(a.get("failed")) + int(a.get("errors", "0"))
except Exception:
    passed, failed = 0, 1
if failed == 0 and sys.argv[2] != "0":
    failed = 1
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed else 0)
PY
