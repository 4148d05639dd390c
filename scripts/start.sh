#!/bin/bash
# Starts MariaDB (its data kept in .run/db; the first start loads db/schema.sql) and the site on
# http://127.0.0.1:8080/. Ctrl-C stops both.
. "$(dirname "$0")/site.sh"
trap stop_all EXIT
build && start_db "$ROOT/.run/db" && start_site "$ROOT/.run" && echo "http://127.0.0.1:8080/ is up" && wait
