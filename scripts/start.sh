#!/usr/bin/env bash
# Builds and starts the site.
source "$(dirname "$0")/common.sh"
install_missing
build
