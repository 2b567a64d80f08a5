#!/usr/bin/env bash
# Builds the C stand-ins of the vendor DLLs (stubs/*.c) as shared libraries into bin/native/,
# where the Mono dllmaps of the calling assemblies find them (.ci/run puts it on LD_LIBRARY_PATH).
set -e
cd "$(dirname "$0")"
mkdir -p ../bin/native
for c in *.c; do
  [ -e "$c" ] || continue
  gcc -shared -fPIC -O1 -o "../bin/native/lib${c%.c}.so" "$c" -lm
done
