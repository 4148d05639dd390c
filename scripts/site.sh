# Sourced by start.sh and test.sh: builds the site's bin dll, starts MariaDB and the site, stops them.
ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
SITE=$ROOT/web
PIDS=()

build() {
    dotnet build "$ROOT/src/FixedAssets.csproj" -nologo -v q && npm ci --prefix "$SITE" --no-audit --no-fund
}

# start_db DIR: MariaDB on 127.0.0.1:3307 with its data in DIR; a new DIR gets the schema and seed rows.
start_db() {
    local dir=$1 new=
    if [ ! -d "$dir/mysql" ]; then
        mkdir -p "$dir"
        mariadb-install-db --no-defaults --datadir="$dir" --user=root --auth-root-authentication-method=normal --skip-test-db >"$dir.install.log" 2>&1 || return 1
        new=1
    fi
    mariadbd --no-defaults --datadir="$dir" --socket="$dir/mysqld.sock" --port=3307 --bind-address=127.0.0.1 --user=root --character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci >"$dir.log" 2>&1 &
    PIDS+=($!)
    for i in $(seq 60); do
        mariadb -uroot --socket="$dir/mysqld.sock" -e 'select 1' >/dev/null 2>&1 && break
        sleep 1
    done
    [ -z "$new" ] || mariadb -uroot --socket="$dir/mysqld.sock" <"$ROOT/db/schema.sql"
}

# start_site RUN: the site on http://127.0.0.1:8080/ through nginx and Mono's FastCGI server, their files in RUN.
start_site() {
    local run=$1
    mkdir -p "$run/tmp" "$run/nginx/logs"
    cat >"$run/nginx/nginx.conf" <<EOF
daemon off;
user root;
pid $run/nginx/nginx.pid;
error_log $run/nginx/logs/error.log;
events {}
http {
    include /etc/nginx/mime.types;
    access_log $run/nginx/logs/access.log;
    client_body_temp_path $run/nginx/client_body;
    fastcgi_temp_path $run/nginx/fastcgi;
    proxy_temp_path $run/nginx/proxy;
    uwsgi_temp_path $run/nginx/uwsgi;
    scgi_temp_path $run/nginx/scgi;
    server {
        listen 127.0.0.1:8080;
        charset utf-8;
        root $SITE;
        location = / { return 302 /Module/FixedAssets/Default.aspx; }
        location ~ ^(/Module/js)?/My97DatePicker/(.*)$ { alias $SITE/node_modules/my97datepicker/\$2; }
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
EOF
    TMPDIR=$run/tmp fastcgi-mono-server4 /applications=/:$SITE /socket=tcp:127.0.0.1:9000 >"$run/mono.log" 2>&1 &
    PIDS+=($!)
    nginx -p "$run/nginx" -c "$run/nginx/nginx.conf" >"$run/nginx/logs/nginx.log" 2>&1 &
    PIDS+=($!)
    for i in $(seq 120); do
        [ "$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/Login.aspx)" = 200 ] && return 0
        sleep 1
    done
    echo "the site did not start: see $run/mono.log" >&2
    return 1
}

stop_all() {
    kill "${PIDS[@]}" 2>/dev/null
    wait
}
