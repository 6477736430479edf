#!/usr/bin/env bash
# Installs what the project needs on a new Debian machine, as root: Mono with Windows Forms, Xvfb
# for the window, and the Windows time zone id "W. Europe Standard Time" that SampleForm looks up,
# linked to Europe/Berlin in the zoneinfo folder where Mono finds zones by file name.
# Does nothing where all is there already.
set -euo pipefail
packages="mono-devel libmono-system-windows-forms4.0-cil xvfb xauth tzdata"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
zone="/usr/share/zoneinfo/W. Europe Standard Time"
if [ ! -e "$zone" ]; then
    ln -s Europe/Berlin "$zone"
fi
