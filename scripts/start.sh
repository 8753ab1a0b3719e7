#!/usr/bin/env bash
# Starts one of Security's programs under Mono: scripts/start.sh CreateDefaultFolders|ZalteLin|BioAPIExample
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
case "${1:-}" in
  CreateDefaultFolders) dotnet build 002_CreateDefaultFolders -nologo -v q
                        exec mono 002_CreateDefaultFolders/bin/Debug/net48/CreateDefaultFolders.exe ;;
  ZalteLin) pg_isready -q -h 127.0.0.1 -p 5433 || bash scripts/db.sh
            pgrep -x pcscd >/dev/null || source scripts/pcsc.sh
            dotnet build 004_ZalteLin -nologo -v q
            if [ -n "${DISPLAY:-}" ]; then exec mono 004_ZalteLin/bin/Debug/net48/ZalteLin.exe; fi
            exec xvfb-run -a mono 004_ZalteLin/bin/Debug/net48/ZalteLin.exe ;;
  BioAPIExample) dotnet build 001_RenbeVexSDKBioEnBSP/example -nologo -v q
                 example=001_RenbeVexSDKBioEnBSP/example
                 exec mono $example/bin/Debug/net48/BioAPIExample.exe "${2:-$example/finger-1.txt}" "${3:-$example/finger-2.txt}" ;;
  *) echo "usage: $0 CreateDefaultFolders|ZalteLin|BioAPIExample [finger-file other-finger-file]" >&2; exit 2 ;;
esac
