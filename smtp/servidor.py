# Local SMTP server for EnviarEmail's notices: Debian's aiosmtpd with STARTTLS (EnviarEmail turns
# SSL on), AUTH for the one account given, and every message stored in a Maildir.
# Usage: servidor.py CERT KEY MAILDIR USUARIO CLAVE   (listens on 127.0.0.1:2525)
import ssl
import sys
import time

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult

cert, key, maildir, usuario, clave = sys.argv[1:6]
contexto = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
contexto.load_cert_chain(cert, key)
# Mono's TLS client signs its handshake with algorithms that OpenSSL 3 refuses at its default level.
contexto.set_ciphers("DEFAULT@SECLEVEL=0")


def autenticar(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=auth_data.login.decode() == usuario and auth_data.password.decode() == clave)


Controller(Mailbox(maildir), hostname="127.0.0.1", port=2525, tls_context=contexto, require_starttls=True,
           authenticator=autenticar).start()
while True:
    time.sleep(3600)
