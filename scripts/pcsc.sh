#!/usr/bin/env bash
# Starts pcscd with vsmartcard's virtual reader (vpcd) and its virtual card (vicc), standing in for a
# reader and a smart card. Source it: it exports the PYTHONPATH under which vicc runs.
export DEBIAN_FRONTEND=noninteractive
command -v vicc >/dev/null || apt-get install -y -qq --no-install-recommends pcscd libpcsclite-dev vsmartcard-vpcd vsmartcard-vpicc python3-pycryptodome >/dev/null
# vicc 3.3 on Debian 12 is installed off Python's path and imports Crypto, which Debian ships as Cryptodome.
mkdir -p /tmp/security-vicc && ln -sfn /usr/lib/python3/dist-packages/Cryptodome /tmp/security-vicc/Crypto
export PYTHONPATH=/tmp/security-vicc:/usr/lib/python3/site-packages/virtualsmartcard
gcc -shared -fPIC -O2 -o "$(dirname "${BASH_SOURCE[0]}")/../stubs/winscard/libwinscard.so" "$(dirname "${BASH_SOURCE[0]}")/../stubs/winscard/winscard.c" -ldl
pkill -x pcscd || true; pkill -f /usr/bin/vicc || true
while pgrep -x pcscd >/dev/null; do sleep 0.1; done
pcscd --foreground > /tmp/security-pcscd.log 2>&1 &
for i in $(seq 50); do ss -ltn | grep -q ":35963 " && break; sleep 0.2; done
vicc -t iso7816 > /tmp/security-vicc.log 2>&1 &
