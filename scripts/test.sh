#!/usr/bin/env bash
# Installs what the tests need, starts their services, builds Security and runs its tests.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive MONO_IOMAP=all
apt-get update -qq
apt-get install -y -qq --no-install-recommends mono-devel >/dev/null
dotnet build Security.sln -nologo -v q
dotnet test Security.sln --no-build -nologo
