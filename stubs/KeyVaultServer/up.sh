#!/bin/bash
# Starts the key vault stand-in (see Program.cs) on this machine, after what the client libraries
# need: the token library only trusts a known sign-in host over https on port 443, so that host
# name points at this machine in /etc/hosts, a locally made certificate authority signs the
# server's certificate, and Mono's store trusts it. Needs root (port 443, /etc/hosts).
# Setting: KEYVAULT_TOKEN_HOST (the host name), KEYVAULT_CLIENT_ID and KEYVAULT_CLIENT_SECRET.
set -e
cd "$(dirname "$0")"
up() { (exec 3<>/dev/tcp/127.0.0.1/8201) 2>/dev/null; }
up && exit 0
host=${KEYVAULT_TOKEN_HOST:-login.microsoftonline.com}
dir=~/.config/.mono/keyvault-stand-in
mkdir -p "$dir" ~/.config/.mono/httplistener
if [ ! -f "$dir/ca.crt" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=key vault stand-in CA" \
    -keyout "$dir/ca.key" -out "$dir/ca.crt" 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=$host" -keyout "$dir/server.key" -out "$dir/server.csr" 2>/dev/null
  printf "subjectAltName=DNS:%s\n" "$host" > "$dir/san.ext"
  openssl x509 -req -in "$dir/server.csr" -CA "$dir/ca.crt" -CAkey "$dir/ca.key" -CAcreateserial -days 365 \
    -extfile "$dir/san.ext" -out "$dir/server.crt" 2>/dev/null
  cert-sync --user "$dir/ca.crt" >/dev/null
fi
openssl x509 -in "$dir/server.crt" -outform DER -out ~/.config/.mono/httplistener/443.cer
openssl rsa -in "$dir/server.key" -outform PVK -pvk-none -out ~/.config/.mono/httplistener/443.pvk 2>/dev/null
grep -q " $host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
dotnet build -nologo -v q KeyVaultServer.csproj >/dev/null
nohup mono bin/Debug/net48/KeyVaultServer.exe http://127.0.0.1:8201/ https://+:443/ "https://$host/stand-in-tenant" \
  "${KEYVAULT_CLIENT_ID:-dragon-client}" "${KEYVAULT_CLIENT_SECRET:-dragon-secret}" > obj/server.log 2>&1 &
for i in $(seq 50); do up && exit 0; sleep 0.2; done
echo "key vault stand-in did not start, see stubs/KeyVaultServer/obj/server.log" >&2; exit 1
