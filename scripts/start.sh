#!/usr/bin/env bash
# Starts one of Security's programs under Mono: scripts/start.sh CreateDefaultFolders
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
case "${1:-}" in
  CreateDefaultFolders) dotnet build 002_CreateDefaultFolders -nologo -v q
                        exec mono 002_CreateDefaultFolders/bin/Debug/net48/CreateDefaultFolders.exe ;;
  *) echo "usage: $0 CreateDefaultFolders" >&2; exit 2 ;;
esac
