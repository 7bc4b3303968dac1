#!/usr/bin/env bash
# Builds and starts the site: the database stand-in, Mono's FastCGI server and nginx. Runs until
# stopped (Ctrl+C). The data stays in .run/site.db between starts.
source "$(dirname "$0")/common.sh"
install_missing
build
trap stop_all EXIT
stop_all
start_database "$RUN/site.db"
start_site
echo "The site is at http://127.0.0.1:$SITE_PORT/ (back office: http://127.0.0.1:$SITE_PORT/manage/login.aspx)"
wait
