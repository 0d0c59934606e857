#!/usr/bin/env bash
# Stand-in for the building-security server: makes its self-signed certificate for localhost
# (cert.pem, key.pem in $SECURITY_SERVER_CERTS, default ~/.local/share/security-server) and adds
# it to the system's trusted store. Run as root; safe to run again.
set -euo pipefail
dir="${SECURITY_SERVER_CERTS:-${XDG_DATA_HOME:-$HOME/.local/share}/security-server}"
missing=()
command -v openssl >/dev/null || missing+=(openssl)
command -v update-ca-certificates >/dev/null || missing+=(ca-certificates)
if [ ${#missing[@]} -gt 0 ]; then
  apt-get update && apt-get install -y "${missing[@]}"
fi
mkdir -p "$dir"
if [ ! -s "$dir/cert.pem" ] || [ ! -s "$dir/key.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" \
    -keyout "$dir/key.pem" -out "$dir/cert.pem"
fi
trusted=/usr/local/share/ca-certificates/security-server-localhost.crt
if ! cmp -s "$dir/cert.pem" "$trusted"; then
  cp "$dir/cert.pem" "$trusted"
  update-ca-certificates
fi
echo "certificate: $dir/cert.pem"
