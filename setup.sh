#!/usr/bin/env bash
# Installs what the site and its tests need besides the .NET SDK: Mono, PostgreSQL, fastcgi-mono-server4 and nginx (Debian).
set -euo pipefail
apt-get update -q
DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete postgresql mono-fastcgi-server4 nginx-light
