#!/bin/bash
# Builds ElreVio and serves it on http://127.0.0.1:8080: fastcgi-mono-server4 behind nginx,
# both bound to 127.0.0.1, in the foreground; Ctrl-C stops both.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root="$here/src/ElreVio"
dotnet build "$root/ElreVio.csproj" -nologo -v q
run=$(mktemp -d)
chmod 755 "$run"
cat > "$run/nginx.conf" <<EOF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
daemon off;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        root $root;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9081;
        }
    }
}
EOF
fastcgi-mono-server4 --applications=/:"$root" --socket=tcp:127.0.0.1:9081 --printlog &
mono_pid=$!
nginx -c "$run/nginx.conf" &
nginx_pid=$!
trap 'kill $mono_pid $nginx_pid 2>/dev/null; wait; rm -rf "$run"' INT TERM EXIT
echo "ElreVio: http://127.0.0.1:8080/"
wait
