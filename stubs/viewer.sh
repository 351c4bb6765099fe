#!/usr/bin/env bash
# Lets the program open the PDFs and reports it writes: PdfOpener looks for Chrome in the registry's
# App Paths. Installs Debian's Chromium when missing and registers stubs/chrome.sh there, in Mono's
# registry of the current user.
set -e
if ! command -v chromium >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y chromium
fi
key="$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/app paths/chrome.exe"
mkdir -p "$key"
printf '<values>\n<value name=""\ntype="string">%s</value>\n</values>\n' "$(cd "$(dirname "$0")" && pwd)/chrome.sh" > "$key/values.xml"
