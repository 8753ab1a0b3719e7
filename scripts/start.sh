#!/usr/bin/env bash
# Starts one of Security's programs under Mono: scripts/start.sh CreateDefaultFolders|ZalteLin|BioAPIExample
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
case "${1:-}" in
  CreateDefaultFolders) dotnet build CreateDefaultFolders -nologo -v q
                        exec mono CreateDefaultFolders/bin/Debug/net48/CreateDefaultFolders.exe ;;
  ZalteLin) pg_isready -q -h 127.0.0.1 -p 5433 || bash scripts/db.sh
            pgrep -x pcscd >/dev/null || source scripts/pcsc.sh
            dotnet build ZalteLin -nologo -v q
            if [ -n "${DISPLAY:-}" ]; then exec mono ZalteLin/bin/Debug/net48/ZalteLin.exe; fi
            exec xvfb-run -a mono ZalteLin/bin/Debug/net48/ZalteLin.exe ;;
  BioAPIExample) dotnet build RenbeVex.SDK.BioEnBSP/example -nologo -v q
                 example=RenbeVex.SDK.BioEnBSP/example
                 exec mono $example/bin/Debug/net48/BioAPIExample.exe "${2:-$example/finger-1.txt}" "${3:-$example/finger-2.txt}" ;;
  *) echo "usage: $0 CreateDefaultFolders|ZalteLin|BioAPIExample [finger-file other-finger-file]" >&2; exit 2 ;;
esac
