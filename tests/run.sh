#!/usr/bin/env bash
# The README's test command (Debian, as root): installs what the tests need, makes the test account
# `user` with its websimulator.py, starts a private sshd on 127.0.0.1, builds everything and runs the tests.
# Extra arguments go to dotnet build and dotnet test; the exit status is dotnet test's.
set -euo pipefail
cd "$(dirname "$0")/.."

packages=()
command -v socat > /dev/null || packages+=(socat)
[ -x /usr/sbin/sshd ] || packages+=(openssh-server)
[ -x /usr/bin/python3 ] || packages+=(python3)
if [ ${#packages[@]} -gt 0 ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y "${packages[@]}"
fi

# The test account: not root, a password of its own, the test script in its home.
id user > /dev/null 2>&1 || useradd --create-home --home-dir /home/user --shell /bin/sh user
password=$(head -c 18 /dev/urandom | base64 | tr -d '/+=')
echo "user:$password" | chpasswd
install -d -o user -g user /home/user/bidentifier
install -o user -g user -m 755 tests/device/websimulator.py /home/user/bidentifier/websimulator.py
rm -f /home/user/bidentifier/websimulator.last

# A private sshd on a free port of 127.0.0.1, with its own host key.
run_dir=$(mktemp -d)
port=$(/usr/bin/python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
ssh-keygen -q -t ed25519 -N '' -f "$run_dir/host_key"
cat > "$run_dir/sshd_config" <<CONFIG
ListenAddress 127.0.0.1
Port $port
HostKey $run_dir/host_key
PidFile $run_dir/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
PermitRootLogin no
AllowUsers user
Subsystem sftp internal-sftp
CONFIG
mkdir -p /run/sshd
/usr/sbin/sshd -D -f "$run_dir/sshd_config" -E "$run_dir/sshd.log" &
sshd_pid=$!
trap 'kill "$sshd_pid" 2> /dev/null; rm -rf "$run_dir"' EXIT
for _ in $(seq 50); do
    (: < "/dev/tcp/127.0.0.1/$port") 2> /dev/null && break
    sleep 0.2
done

export BDR_SSH_PORT=$port BDR_SSH_USER=user BDR_SSH_PASSWORD=$password
status=0
dotnet build BidentifieR.sln "$@" || exit $?
dotnet test tests/BidentifieR.Tests.csproj "$@" || status=$?
exit "$status"
