#!/bin/bash
# Builds the site, starts MariaDB on a new database with the schema and the site, runs the tests
# in tests/ against it, then stops what it started.
. "$(dirname "$0")/site.sh"
RUN=$(mktemp -d /tmp/fixedassets-test.XXXXXX)
trap stop_all EXIT
build && start_db "$RUN/db" && start_site "$RUN" && dotnet test "$ROOT/tests" -nologo
