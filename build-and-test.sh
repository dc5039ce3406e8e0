#!/usr/bin/env bash
# The one build-and-test command: builds the solution and the test projects, runs every
# bin/*.Tests.dll with the xunit console under Mono and Xvfb, and closes on "N passed, N failed".
# Needs dotnet, mono, xvfb-run and python3 (.ci/run installs mono and xvfb on a new machine).
set -euo pipefail
cd "$(dirname "$0")"

dotnet build VELVIVEX.slnx
for proj in tests/*/*.csproj; do
  [ -e "$proj" ] && dotnet build "$proj" -p:BuildProjectReferences=false
done

packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=TestResults
rm -rf "$results" && mkdir -p "$results"

shopt -s nullglob
xmls=()
runner_status=0
for dll in bin/*.Tests.dll; do
  xml="$results/$(basename "$dll" .dll).xml"
  xmls+=("$xml")
  # (sed drops the byte-order marks that the runner writes under Mono; a runner that Mono's X11 teardown
  # kills by a signal, or that hangs there past the time-out, runs again, up to three times)
  for try in 1 2 3; do
    status=0
    # (no X input method: a test process holds the Runtime, whose hidden hotkey window runs its message loop on a thread
    # of its own beside the tests' windows, and Mono's X11 driver makes a window's input context on its first focus
    # without the lock under which the other thread's loop filters its events, which crashes in libX11; the search for a
    # free X display starts at a number of this run's own, so that a run beside it doesn't take the same one at once; the
    # numbers are ten apart, as xvfb-run stops its Xvfb without waiting, and the lock left for a moment sends the next
    # suite's search a number or two up, into a neighbour's)
    MONO_IOMAP=all MONO_WINFORMS_XIM_STYLE=disabled timeout -k 10 900 xvfb-run -a -n $((100 + $$ % 5000 * 10)) mono "$runner" "$dll" -xml "$xml" </dev/null 2>&1 | sed 's/\xef\xbb\xbf//g' || status=$?
    [ "$status" -lt 128 ] && [ "$status" -ne 124 ] && break
    echo "the runner died with $status on $dll" >&2
  done
  [ "$status" -eq 0 ] || runner_status=$status
done

python3 - "$runner_status" "${xmls[@]}" <<'PY'
import os, sys, xml.etree.ElementTree as ET
status, files = int(sys.argv[1]), sys.argv[2:]
passed = failed = skipped = errors = 0
for f in files:
    if not os.path.exists(f):
        print("no results from the runner: " + f, file=sys.stderr); errors += 1; continue
    for a in ET.parse(f).getroot().iter("assembly"):
        passed += int(a.get("passed", 0)); failed += int(a.get("failed", 0))
        skipped += int(a.get("skipped", 0)); errors += int(a.get("errors", 0))
if not files: print("no bin/*.Tests.dll found", file=sys.stderr)
if errors: print("%d runner errors" % errors, file=sys.stderr)
if status and not failed: print("the runner exited with %d" % status, file=sys.stderr)
line = "%d passed, %d failed, %d skipped" % (passed, failed, skipped)
open(os.path.join("TestResults", "summary.txt"), "w").write(line + "\n")
sys.stdout.flush(); sys.stderr.flush()
print(line)
sys.exit(1 if failed or errors or status or passed + failed == 0 else 0)
PY
