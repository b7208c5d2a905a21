#!/bin/bash
# Builds the Win32 stand-ins into stubs/native/lib: lib<name>.so, where Mono looks for <name>.dll
# (LD_LIBRARY_PATH). Both spellings of netapi32 are declared in the code.
set -e
cd "$(dirname "$0")"
mkdir -p lib
for name in advapi32 netapi32 kernel32; do
    gcc -shared -fPIC -O2 -o "lib/lib$name.so" "$name.c"
done
cp lib/libnetapi32.so lib/libNetapi32.so
