#!/usr/bin/env bash
# Installs what the tests need, starts their services, builds Security and runs its tests.
set -euo pipefail
cd "$(dirname "$0")/.."
export DEBIAN_FRONTEND=noninteractive MONO_IOMAP=all
apt-get update -qq
apt-get install -y -qq --no-install-recommends mono-devel xvfb xauth postgresql postgresql-contrib >/dev/null
bash scripts/db.sh
source scripts/pcsc.sh
dotnet build Security.sln -nologo -v q
# The photo host that clsBO.GIFToJPG names is reached through this proxy, which its test serves.
http_proxy=http://127.0.0.1:8765 no_proxy= xvfb-run -a dotnet test Security.sln --no-build -nologo
