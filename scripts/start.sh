#!/usr/bin/env bash
# Starts one of Security's programs under Mono: scripts/start.sh CreateDefaultFolders|ZalteLin
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
case "${1:-}" in
  CreateDefaultFolders) dotnet build 002_CreateDefaultFolders -nologo -v q
                        exec mono 002_CreateDefaultFolders/bin/Debug/net48/CreateDefaultFolders.exe ;;
  ZalteLin) dotnet build 004_ZalteLin -nologo -v q
            if [ -n "${DISPLAY:-}" ]; then exec mono 004_ZalteLin/bin/Debug/net48/ZalteLin.exe; fi
            exec xvfb-run -a mono 004_ZalteLin/bin/Debug/net48/ZalteLin.exe ;;
  *) echo "usage: $0 CreateDefaultFolders|ZalteLin" >&2; exit 2 ;;
esac
