#!/usr/bin/env bash
# Installs what the tests need, starts their services, builds Security and runs its tests.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive MONO_IOMAP=all
apt-get update -qq
apt-get install -y -qq --no-install-recommends mono-devel xvfb xauth >/dev/null
dotnet build Security.sln -nologo -v q
xvfb-run -a dotnet test Security.sln --no-build -nologo
