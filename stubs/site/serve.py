# Stand-in for the vendor's sites (updates.example and downloads.example): a static HTTPS file
# server on 127.0.0.1:443 serving the folder www beside this file, with the certificate that
# stubs/site/setup makes from its own CA.
import http.server
import os
import ssl
import sys

here = os.path.dirname(os.path.abspath(__file__))
certs = "/var/lib/selbenia-site"
handler = lambda *a, **k: http.server.SimpleHTTPRequestHandler(*a, directory=os.path.join(here, "www"), **k)
server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 443), handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(certs, "server.crt"), os.path.join(certs, "server.key"))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
