#!/usr/bin/env bash
# Stands in for a printer on a machine with none (frmPrint asks for one even for PDF output): a
# CUPS queue "PDF" whose jobs cups-pdf writes as PDF files to ~/PDF. Installs cups and
# printer-driver-cups-pdf when lpstat is missing, starts cupsd when it is not running and adds the
# queue when it is missing.
set -e
if ! command -v lpstat >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y cups printer-driver-cups-pdf
fi
if lpstat -r | grep -q not; then
    cupsd
    while lpstat -r | grep -q not; do sleep 0.2; done
fi
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
