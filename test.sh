#!/usr/bin/env bash
# Costruisce la soluzione e lancia tutti i test (xunit sotto Mono, con Xvfb per i form).
set -uo pipefail
cd "$(dirname "$0")"
dotnet build SmartLook.slnx -nologo -v q -clp:ErrorsOnly || exit 1
pkgs=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
export MONO_IOMAP=all
esegui() {
  timeout -k 10 600 xvfb-run -a -s "-screen 0 1280x1024x24" mono "$pkgs/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
    tests/SmartLook.Tests/bin/Debug/SmartLook.Tests.dll -noshadow | tee /tmp/smartlook-tests.log
  rc=${PIPESTATUS[0]}
}
esegui
# 0 = tutti passati, 1 = test falliti; altro = Mono caduto (libgdiplus, raro) o fermo: si ripete una volta.
if [ "$rc" -gt 1 ]; then echo "runner terminato con $rc: si ripete una volta"; esegui; fi
# Riga finale semplice "N passed, N failed" dal riepilogo di xunit.
grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' /tmp/smartlook-tests.log | tr -dc '0-9 \n' |
  awk '{t+=$1; e+=$2; f+=$3; s+=$4} END {printf "%d passed, %d failed, %d skipped\n", t-e-f-s, e+f, s}'
exit $rc
