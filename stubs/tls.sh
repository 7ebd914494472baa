#!/bin/bash
# For the stand-ins that answer under a real host name over https on port 443: makes, once, a
# local certificate authority and a server certificate for the host names given (openssl), has
# Mono trust the authority (cert-sync --user), and puts the certificate where Mono's HttpListener
# reads it for port 443 in a process whose XDG_CONFIG_HOME is the folder given.
# Usage: tls.sh <folder> <host>...
set -e
dir=$1; shift
mkdir -p "$dir/.mono/httplistener"
if [ ! -f "$dir/ca.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=stand-in CA for $1" \
    -keyout "$dir/ca.key" -out "$dir/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=$1" -keyout "$dir/server.key" -out "$dir/server.csr" 2>/dev/null
  echo "subjectAltName=$(printf 'DNS:%s,' "$@" | sed 's/,$//')" > "$dir/san.ext"
  openssl x509 -req -in "$dir/server.csr" -CA "$dir/ca.crt" -CAkey "$dir/ca.key" -CAcreateserial -days 365 \
    -extfile "$dir/san.ext" -out "$dir/server.crt" 2>/dev/null
  cert-sync --user "$dir/ca.crt" >/dev/null
fi
openssl x509 -in "$dir/server.crt" -outform DER -out "$dir/.mono/httplistener/443.cer"
openssl rsa -in "$dir/server.key" -outform PVK -pvk-none -out "$dir/.mono/httplistener/443.pvk" 2>/dev/null
