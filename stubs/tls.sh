#!/bin/bash
# For the stand-ins that answer under a real host name over https on port 443: makes, once, a
# local certificate authority shared by all of them and a server certificate for the host names
# given (openssl), has Mono trust the authority (cert-sync --user, which keeps only the list that
# it is given, hence one authority), and puts the certificate where Mono's HttpListener reads it
# for port 443 in a process whose XDG_CONFIG_HOME is the folder given.
# Usage: tls.sh <folder> <host>...
set -e
dir=$1; shift
ca=~/.config/.mono/stand-in-ca
mkdir -p "$ca" "$dir/.mono/httplistener"
if [ ! -f "$ca/ca.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=stand-in CA" -keyout "$ca/ca.key" -out "$ca/ca.crt" 2>/dev/null
fi
# Mono's TLS fails every handshake with a key one of whose private parts is shorter than its full
# length (private exponent 256 bytes, exponent1, exponent2 and coefficient 128), so such a key,
# made now or before, is made again.
full_key() {
  openssl rsa -in "$1" -noout -text 2>/dev/null | awk '
    /^[A-Za-z]/ { f = $1; sub(/:$/, "", f); next }
    { n = split($0, b, ":"); for (i = 1; i <= n; i++) { gsub(/[ \t]/, "", b[i]); if (b[i] == "") continue
        if (!len[f] && !sign[f]++ && b[i] == "00") continue; len[f]++ } }
    END { exit !(len["privateExponent"] == 256 && len["exponent1"] == 128 && len["exponent2"] == 128 && len["coefficient"] == 128) }'
}
if [ ! -f "$dir/server.crt" ] || ! full_key "$dir/server.key"; then
  until openssl req -newkey rsa:2048 -nodes -subj "/CN=$1" -keyout "$dir/server.key" -out "$dir/server.csr" 2>/dev/null \
    && full_key "$dir/server.key"; do :; done
  echo "subjectAltName=$(printf 'DNS:%s,' "$@" | sed 's/,$//')" > "$dir/san.ext"
  openssl x509 -req -in "$dir/server.csr" -CA "$ca/ca.crt" -CAkey "$ca/ca.key" -CAcreateserial -days 365 \
    -extfile "$dir/san.ext" -out "$dir/server.crt" 2>/dev/null
fi
cert-sync --user "$ca/ca.crt" >/dev/null
openssl x509 -in "$dir/server.crt" -outform DER -out "$dir/.mono/httplistener/443.cer"
openssl rsa -in "$dir/server.key" -outform PVK -pvk-none -out "$dir/.mono/httplistener/443.pvk" 2>/dev/null
