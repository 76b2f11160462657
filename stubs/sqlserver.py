# A stand-in for SQL Server so that the library runs here; see README.
import io, os, re, socketserver, sqlite3, subprocess, sys, threading

db, err = sqlite3.connect(':memory:', check_same_thread=False), ['']
db.create_function('CONCAT', -1, lambda *a: ''.join(str(x) for x in a if x != None))
db.create_function('CHARINDEX', 2, lambda a, b: b.find(a) + 1)
db.create_function('ERROR_MESSAGE', 0, lambda: err[0])
val = lambda e, env: db.execute('SELECT ' + e, env).fetchone()[0]
u16 = lambda s: s.encode('utf-16-le')
name = lambda s: bytes([len(s)]) + u16(s)

for batch in open(sys.path[0] + '/../sql/preferredEatDiet.sql').read().split('\nGO\n'):
  L = batch.splitlines()
  if 'PROCEDURE' in batch:
    decl, body = re.findall(r'@(\w+) \S+(?: = (\w+))?( OUTPUT)?', L[0]), L[2:]
  else:
    db.executescript(';'.join(L))

def enc(v):
  if type(v) == int:
    return b'\x26\x04', b'\4' + v.to_bytes(4, 'little')
  s = u16(str(v))
  return bytes.fromhex('e7401f0904d00034'), b'\xff\xff' if v is None else len(s).to_bytes(2, 'little') + s

def rpc(d):
  r = io.BytesIO(d).read
  r(int.from_bytes(r(4), 'little') - 4)
  r(2 * r(2)[0] + 2)
  env, b, on = {m[0]: val(m[1] or 'NULL', {}) for m in decl}, b'', 1
  while n := r(1):
    k, st, t = r(2 * n[0]).decode('utf-16-le')[1:], *r(2)
    v = r(r(2)[1] if t < 0x70 else int.from_bytes(r(9)[7:], 'little') % 65535)
    if not st & 2:
      env[k] = v.decode('utf-16-le') if t > 0x70 else int.from_bytes(v, 'little') if v else None
  for s in body:
    m = re.match(r'(?:IF (.*?) )?(SET @(\w+) = |RAISERROR|SELECT )(.*)', s)
    if 'CATCH' in s:
      on = s[0] == 'E' or not on
    elif on and m and (not m[1] or val(m[1], env)):
      try:
        if m[3]:
          env[m[3]] = val(m[4], env)
        elif m[2] == 'RAISERROR':
          raise Exception(val(m[4][1:-1], env))
        else:
          c = db.execute(m[2] + m[4], env)
          cols, rows = [d[0] for d in c.description], c.fetchall()
          b += b'\x81' + bytes([len(cols), 0]) + b''.join(bytes(4) + b'\1\0' + enc(v)[0] + name(k) for k, v in zip(cols, (rows or [cols])[0]))
          b += b''.join(b'\xd1' + b''.join(enc(v)[1] for v in row) for row in rows)
      except Exception as e:
        err[0], on = str(e), 0
  for k, _, o in decl:
    if o:
      b += b'\xac\0\0' + name('@' + k) + b'\1' + bytes(6) + b''.join(enc(env[k]))
  return b + b'\xfe' + bytes(12)

class Handler(socketserver.StreamRequestHandler):
  def handle(self):
    while h := self.rfile.read(8):
      d = self.rfile.read(int.from_bytes(h[2:4], 'big') - 8)
      b = {18: bytes.fromhex('00000b00060100110001ff10000000000002'),
           16: bytes.fromhex('e3080007050904d0003400ad0c00017400000401530010000000fd') + bytes(12)}.get(h[0]) or rpc(d)
      self.wfile.write(b'\4\1' + (len(b) + 8).to_bytes(2, 'big') + b'\0\0\1\0' + b)

server = socketserver.ThreadingTCPServer(('127.0.0.1', int(sys.argv[1])), Handler)
os.environ['DIET_DB'] = f'Server=127.0.0.1,{sys.argv[1]};User Id=sa;Password=x'
if sys.argv[2:]:
  threading.Thread(target=server.serve_forever, daemon=True).start()
  sys.exit(subprocess.call(sys.argv[2:]))
server.serve_forever()
