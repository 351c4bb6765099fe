#!/usr/bin/env bash
# Stands in for Chrome, which PdfOpener finds through the registry's App Paths entry (stubs/viewer.sh
# writes it into Mono's registry): opens the given file or link in Debian's Chromium. PdfOpener
# writes file links as Chrome on Windows reads them ("file://C:/..."); here the path is absolute.
exec chromium --no-sandbox --no-first-run --disable-background-networking --disable-component-update \
    --disable-sync --user-data-dir="${TMPDIR:-/tmp}/pelronia-chromium${DISPLAY//[:.]/-}" "${@/#file:\/\//file:///}"
