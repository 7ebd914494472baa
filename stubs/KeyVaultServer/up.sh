#!/bin/bash
# Starts the key vault stand-in (see Program.cs) on this machine, after what the client libraries
# need: the token library only trusts a known sign-in host over https on port 443, so that host
# name points at this machine in /etc/hosts and ../tls.sh makes and trusts its certificate.
# Needs root (port 443, /etc/hosts).
# Setting: KEYVAULT_TOKEN_HOST (the host name), KEYVAULT_CLIENT_ID and KEYVAULT_CLIENT_SECRET.
set -e
cd "$(dirname "$0")"
up() { (exec 3<>/dev/tcp/127.0.0.1/8201) 2>/dev/null; }
up && exit 0
host=${KEYVAULT_TOKEN_HOST:-login.microsoftonline.com}
dir=~/.config/.mono/keyvault-stand-in
bash ../tls.sh "$dir" "$host"
grep -q " $host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
dotnet build -nologo -v q KeyVaultServer.csproj >/dev/null
XDG_CONFIG_HOME=$dir nohup mono bin/Debug/net48/KeyVaultServer.exe http://127.0.0.1:8201/ "https://$host:443/" \
  "https://$host/stand-in-tenant" "${KEYVAULT_CLIENT_ID:-dragon-client}" "${KEYVAULT_CLIENT_SECRET:-dragon-secret}" \
  > obj/server.log 2>&1 &
for i in $(seq 50); do up && exit 0; sleep 0.2; done
echo "key vault stand-in did not start, see stubs/KeyVaultServer/obj/server.log" >&2; exit 1
