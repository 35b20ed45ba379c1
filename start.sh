#!/usr/bin/env bash
# Starts Digital Brain here: builds it if needed, starts the stand-in server (stubs/) on a
# loopback port and the sign-in stand-in, points the program's base-address settings at the
# stand-in, and runs the program under Mono on the display (on Xvfb when there is none).
set -eu
cd "$(dirname "$0")"
port=${STANDIN_PORT:-8765}
bin=src/bin/Debug/net48
[ -f $bin/DevDiaryControls.exe ] || dotnet build src/DevDiaryControls.csproj -nologo -v q
data=$(mktemp -d)
python3 stubs/standin_server.py "$port" "$data" > "$data/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
python3 stubs/google_signin.py "$bin"
python3 - "$bin/DevDiaryControls.exe.config" "http://127.0.0.1:$port/" <<'PY'
import re, sys
path, url = sys.argv[1], sys.argv[2]
text = open(path).read()
text = re.sub(r"\s*<configSections>.*?</configSections>|\s*<applicationSettings>.*?</applicationSettings>", "", text, flags=re.S)
system = "System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"
settings = "".join(f'<setting name="{n}" serializeAs="String"><value>{url}</value></setting>' for n in ("GoogleApiBaseUrl", "OpenAIBaseUrl", "GeminiBaseUrl"))
text = text.replace("<configuration>", f"""<configuration>
  <configSections><sectionGroup name="applicationSettings" type="System.Configuration.ApplicationSettingsGroup, {system}">
    <section name="DevDiaryControls.Properties.Settings" type="System.Configuration.ClientSettingsSection, {system}" requirePermission="false" />
  </sectionGroup></configSections>
  <applicationSettings><DevDiaryControls.Properties.Settings>{settings}</DevDiaryControls.Properties.Settings></applicationSettings>""", 1)
open(path, "w").write(text)
PY
run=(mono DevDiaryControls.exe)
[ -n "${DISPLAY:-}" ] || run=(xvfb-run -a -s "-screen 0 1920x1080x24" "${run[@]}")
cd $bin
MONO_IOMAP=all "${run[@]}"
