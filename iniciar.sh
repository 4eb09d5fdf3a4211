#!/usr/bin/env bash
# Compila el sitio y lo sirve en http://127.0.0.1:8080/RunApp.aspx: PostgreSQL en lugar de
# SOLIDA (stubs/solida.sql), fastcgi-mono-server4 detrás de nginx en lugar de IIS.
# Sin argumentos espera hasta Ctrl+C; con argumentos ejecuta ese comando con el sitio
# arriba (./iniciar.sh dotnet test pruebas) y sale con su código. Al salir no queda nada corriendo.
set -euo pipefail
RAIZ=$(cd "$(dirname "$0")" && pwd)
RUN=/tmp/AvisosPrivacidad

como_postgres() {
    if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi
}

detener() {
    kill $(jobs -p) 2>/dev/null || true
    como_postgres pg_ctl -D "$RUN/pgdata" -m fast stop >/dev/null 2>&1 || true
    wait 2>/dev/null || true
}
trap detener EXIT
trap 'exit 130' INT TERM

dotnet build "$RAIZ/src/AvisosPrivacidad.csproj" -nologo -v q

# Cada inicio parte de copias nuevas de los avisos de stubs/avisos: nunca se escribe en los del repo.
rm -rf "$RUN"
mkdir -p "$RUN/avisos" "$RUN/pgdata"
cp "$RAIZ"/stubs/avisos/* "$RUN/avisos/"
[ "$(id -u)" = 0 ] && chown postgres "$RUN/pgdata"
como_postgres initdb -D "$RUN/pgdata" -U postgres -A trust >/dev/null
como_postgres pg_ctl -D "$RUN/pgdata" -l "$RUN/pgdata/postgres.log" -w \
    -o "-p 5433 -c listen_addresses=127.0.0.1 -k $RUN/pgdata" start >/dev/null
createdb -h 127.0.0.1 -p 5433 -U postgres solida
psql -q -h 127.0.0.1 -p 5433 -U postgres -d solida -v ON_ERROR_STOP=1 -v raiz="$RUN/avisos" -f "$RAIZ/stubs/solida.sql"

fastcgi-mono-server4 /applications=/:"$RAIZ/src" /socket=tcp:127.0.0.1:9000 >"$RUN/mono.log" 2>&1 &

cat >"$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/nginx_cuerpo;
    fastcgi_temp_path $RUN/nginx_fastcgi;
    server {
        listen 127.0.0.1:8080;
        charset utf-8;
        root $RAIZ/src;
        index RunApp.aspx;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf" -g 'daemon off;' &

curl -sf --retry 120 --retry-connrefused --retry-delay 1 -o /dev/null http://127.0.0.1:8080/RunApp.aspx

if [ $# -gt 0 ]; then
    "$@"
else
    echo "Sitio en http://127.0.0.1:8080/RunApp.aspx (Ctrl+C para detener)"
    wait
fi
