#!/usr/bin/env python3
"""Stand-in server for the outside services Digital Brain calls (see README: stand-ins).

Loopback only. Usage: standin_server.py PORT DATA_DIR
Answers the Google Drive v3, Sheets v4, Docs v1 and Calendar v3 requests the program sends,
keeping Drive files and spreadsheets in memory; calendar events are read from
DATA_DIR/calendar.json ([{"summary": ..., "start": "2026-01-01T10:00:00Z"}], or "date":
"2026-01-01" for an all-day event) on each request.
It also answers the OpenAI (v1/models, embeddings, chat/completions, audio/transcriptions) and
Gemini (v1beta models, embedContent, generateContent, Files API upload) requests. No model runs
here: embeddings are word-hash vectors, answers are the context sentences sharing most words with
the question, project matches the project sharing most words with the file, and minutes are
computed from the uploaded audio (format, duration, loudness). An OpenAI key must start with
"sk-" and a Gemini key with "AIza". Every answer is computed from the request and stored state.
Each request is logged to DATA_DIR/requests.log.
"""
import base64, gzip, hashlib, io, json, math, re, struct, sys, threading, uuid, wave
from email.parser import BytesParser
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from pathlib import Path
from urllib.parse import urlparse, parse_qs, unquote

DATA_DIR = Path(sys.argv[2] if len(sys.argv) > 2 else ".")
lock = threading.Lock()
files = {}        # Drive: id -> metadata dict (+ "_content" bytes)
sheets = {}       # Sheets: id -> {"title": str, "tabs": {name: [[values]]}}
uploads = {}      # resumable uploads: upload id -> {"meta": dict, "data": bytearray}
gemini_files = {} # Gemini Files API: uri -> {"mimeType": str, "data": bytes}


def now_iso():
    return datetime.now(timezone.utc).strftime("%Y-%m-%dT%H:%M:%S.%f")[:-3] + "Z"


def new_file(meta, content=b""):
    fid = uuid.uuid4().hex
    f = {"id": fid, "name": meta.get("name", "Untitled"), "mimeType": meta.get("mimeType", "application/octet-stream"),
         "parents": meta.get("parents") or [], "trashed": False, "modifiedTime": meta.get("modifiedTime") or now_iso(),
         "owners": [{"me": True, "displayName": "Stand-in User"}], "_content": content}
    if not f["mimeType"].startswith("application/vnd.google-apps"):
        f["webContentLink"] = f"https://drive.google.com/uc?id={fid}&export=download"
    files[fid] = f
    return f


def public(f):
    return {k: v for k, v in f.items() if not k.startswith("_")}


# ---- Drive query language (the forms the program builds) ----
TOKEN = re.compile(r"\s*(?:(\()|(\))|'((?:\\.|[^'\\])*)'|(>=|<=|!=|=|<|>)|([A-Za-z_]+))")


def tokens(q):
    pos, out = 0, []
    while pos < len(q.rstrip()):
        m = TOKEN.match(q, pos)
        if not m:
            raise ValueError("bad query at " + q[pos:])
        pos = m.end()
        lp, rp, s, op, word = m.groups()
        out.append(("(" if lp else ")" if rp else "str" if s is not None else "op" if op else "word",
                    re.sub(r"\\(.)", r"\1", s) if s is not None else (lp or rp or op or word)))
    return out


def matches(q, f):
    toks = tokens(q)
    pos = 0

    def peek():
        return toks[pos] if pos < len(toks) else (None, None)

    def take():
        nonlocal pos
        pos += 1
        return toks[pos - 1]

    def expr():
        value = term()
        while peek() == ("word", "or"):
            take()
            value = term() or value
        return value

    def term():
        value = factor()
        while peek() == ("word", "and"):
            take()
            value = factor() and value
        return value

    def factor():
        kind, val = take()
        if kind == "(":
            value = expr()
            take()
            return value
        if kind == "str":              # 'ID' in parents
            take()
            field = take()[1]
            return val in (f.get(field) or [])
        field = val
        op = take()[1]
        kind2, operand = take()
        actual = f.get(field)
        if kind2 == "word":
            operand = operand == "true"
        return {"=": actual == operand, "!=": actual != operand, "<": actual < operand, "<=": actual <= operand,
                ">": actual > operand, ">=": actual >= operand}[op]

    return expr()


# ---- Sheets ranges ----
def parse_range(text):
    tab, _, cells = unquote(text).partition("!")
    tab = tab.strip("'")
    m = re.match(r"([A-Z]+)(\d+)", cells or "")
    col = row = 0
    if m:
        for ch in m.group(1):
            col = col * 26 + ord(ch) - 64
        col, row = col - 1, int(m.group(2)) - 1
    return tab, row, col


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        with open(DATA_DIR / "requests.log", "a") as log:
            log.write(f"{self.log_date_time_string()} {fmt % args}\n")

    def send(self, code, body=b"", content_type="application/json", headers=None):
        if not isinstance(body, (bytes, bytearray)):
            body = json.dumps(body).encode()
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        for k, v in (headers or {}).items():
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(body)

    def error(self, code, message):
        self.send(code, {"error": {"code": code, "message": message, "errors": [{"message": message}]}})

    def body(self):
        n = int(self.headers.get("Content-Length") or 0)
        data = self.rfile.read(n) if n else b""
        return gzip.decompress(data) if self.headers.get("Content-Encoding") == "gzip" else data

    def route(self, method):
        url = urlparse(self.path)
        self.query = {k: v[0] for k, v in parse_qs(url.query).items()}
        raw = self.body()
        for pattern, handler in ROUTES.get(method, []):
            m = re.fullmatch(pattern, url.path)
            if m:
                if handler.__name__.startswith("g_") and not self.headers.get("Authorization", "").startswith("Bearer "):
                    return self.error(401, "Request is missing a valid access token.")
                try:
                    with lock:
                        return handler(self, raw, *[unquote(g) for g in m.groups()])
                except Exception as ex:  # a request the stand-in can't read
                    return self.error(400, str(ex))
        self.error(404, "No such endpoint: " + method + " " + url.path)

    def do_GET(self):
        self.route("GET")

    def do_POST(self):
        self.route("POST")

    def do_PUT(self):
        self.route("PUT")


# ---- Drive v3 ----
def g_files_list(h, raw):
    found = [public(f) for f in files.values() if not h.query.get("q") or matches(h.query["q"], f)]
    h.send(200, {"kind": "drive#fileList", "files": found})


def g_files_get(h, raw, fid):
    f = files.get(fid)
    if f is None:
        return h.error(404, "File not found: " + fid)
    if h.query.get("alt") == "media":
        if f["mimeType"].startswith("application/vnd.google-apps."):
            return h.error(403, "Only files with binary content can be downloaded. Use Export with Docs Editors files.")
        return h.send(200, f["_content"], f["mimeType"])
    h.send(200, public(f))


def g_files_create(h, raw):
    h.send(200, public(new_file(json.loads(raw or b"{}"))))


def g_upload_start(h, raw):
    if h.query.get("upload_id"):
        return h.error(400, "missing data")
    uid = uuid.uuid4().hex
    uploads[uid] = {"meta": json.loads(raw or b"{}"), "data": bytearray()}
    host = h.headers.get("Host")
    h.send(200, b"", headers={"Location": f"http://{host}/upload/drive/v3/files?uploadType=resumable&upload_id={uid}"})


def g_upload_data(h, raw):
    up = uploads.get(h.query.get("upload_id"))
    if up is None:
        return h.error(404, "Unknown upload")
    up["data"] += raw
    total = (h.headers.get("Content-Range") or "").rpartition("/")[2]
    if total.isdigit() and len(up["data"]) < int(total):
        return h.send(308, b"", headers={"Range": f"bytes=0-{len(up['data']) - 1}"})
    del uploads[h.query["upload_id"]]
    h.send(200, public(new_file(up["meta"], bytes(up["data"]))))


# ---- Sheets v4 ----
def sheet_json(sid):
    s = sheets[sid]
    return {"spreadsheetId": sid, "properties": {"title": s["title"]},
            "sheets": [{"properties": {"title": t}} for t in s["tabs"]]}


def g_sheet_create(h, raw):
    body = json.loads(raw or b"{}")
    title = (body.get("properties") or {}).get("title", "Untitled spreadsheet")
    f = new_file({"name": title, "mimeType": "application/vnd.google-apps.spreadsheet"})
    tabs = [s["properties"]["title"] for s in body.get("sheets") or []] or ["Sheet1"]
    sheets[f["id"]] = {"title": title, "tabs": {t: [] for t in tabs}}
    h.send(200, sheet_json(f["id"]))


def g_sheet_get(h, raw, sid):
    if sid not in sheets:
        return h.error(404, "Requested entity was not found.")
    h.send(200, sheet_json(sid))


def tab_rows(sid, tab):
    if sid not in sheets or tab not in sheets[sid]["tabs"]:
        raise KeyError("Unable to parse range: " + tab)
    return sheets[sid]["tabs"][tab]


def g_values_get(h, raw, sid, rng):
    tab, row, _ = parse_range(rng)
    rows = tab_rows(sid, tab)[row:]
    answer = {"range": rng, "majorDimension": "ROWS"}
    if rows:
        answer["values"] = rows
    h.send(200, answer)


def write_rows(rows, start_row, start_col, values):
    for i, values_row in enumerate(values):
        while len(rows) <= start_row + i:
            rows.append([])
        target = rows[start_row + i]
        while len(target) < start_col + len(values_row):
            target.append("")
        target[start_col:start_col + len(values_row)] = [str(v) if v is not None else "" for v in values_row]


def g_values_append(h, raw, sid, rng):
    tab, _, _ = parse_range(rng)
    rows = tab_rows(sid, tab)
    values = json.loads(raw).get("values") or []
    start = len(rows)
    write_rows(rows, start, 0, values)
    h.send(200, {"spreadsheetId": sid, "updates": {"updatedRange": f"{tab}!A{start + 1}", "updatedRows": len(values)}})


def g_values_update(h, raw, sid, rng):
    tab, row, col = parse_range(rng)
    values = json.loads(raw).get("values") or []
    write_rows(tab_rows(sid, tab), row, col, values)
    h.send(200, {"spreadsheetId": sid, "updatedRange": rng, "updatedRows": len(values)})


# ---- Docs v1, Drive account, Calendar v3 ----
def g_document(h, raw, did):
    f = files.get(did)
    if f is None or f["mimeType"] != "application/vnd.google-apps.document":
        return h.error(404, "Requested entity was not found.")
    lines = f["_content"].decode("utf-8", "replace").splitlines(True)
    content = [{"paragraph": {"elements": [{"textRun": {"content": line}}]}} for line in lines]
    h.send(200, {"documentId": did, "title": f["name"], "body": {"content": [{"sectionBreak": {}}] + content}})


def g_about(h, raw):
    h.send(200, {"user": {"emailAddress": "user@standin.test", "displayName": "Stand-in user"}})


def parse_time(text):
    return datetime.fromisoformat(text.replace("Z", "+00:00"))


def g_events(h, raw, calendar):
    path = DATA_DIR / "calendar.json"
    events = json.loads(path.read_text()) if path.exists() else []
    low, high = parse_time(h.query["timeMin"]), parse_time(h.query["timeMax"])
    # An all-day event is listed when its day (UTC here) overlaps the window.
    def span(e):
        if "date" in e:
            day = datetime.fromisoformat(e["date"]).replace(tzinfo=timezone.utc)
            return day, day + timedelta(days=1)
        return parse_time(e["start"]), parse_time(e["start"])
    items = sorted((e for e in events if span(e)[0] <= high and span(e)[1] >= low), key=lambda e: span(e)[0])
    h.send(200, {"items": [{"summary": e["summary"], "start": {"date": e["date"]} if "date" in e else {"dateTime": e["start"]},
                            "htmlLink": "https://calendar.google.com/event?eid=" + uuid.uuid5(uuid.NAMESPACE_URL, e["summary"] + e.get("start", e.get("date"))).hex}
                           for e in items]})


# ---- AI stand-ins ----
STOP_WORDS = set("the and for are was were with that this from what when where does which who how why you your have has not but all any can its into our out".split())


def words(text):
    return [w for w in re.findall(r"[a-z0-9]+", text.lower()) if len(w) > 2 and w not in STOP_WORDS]


def embed(text, size=256):
    vec = [0.0] * size
    for w in words(text):
        vec[int(hashlib.md5(w.encode()).hexdigest(), 16) % size] += 1.0
    norm = math.sqrt(sum(v * v for v in vec)) or 1.0
    return [round(v / norm, 6) for v in vec]


def section(prompt, name, stop):
    m = re.search(re.escape(name) + r"\s*(.*?)(?:" + stop + r"|$)", prompt, re.S)
    return m.group(1).strip() if m else ""


def answer(context, question):
    asked = set(words(question))
    sentences = [x.strip() for x in re.split(r"(?<=[.!?])\s+|\n+", context) if x.strip()]
    scored = [(len(asked & set(words(x))), i, x) for i, x in enumerate(sentences)]
    best = [x for x in sorted(scored, reverse=True)[:2] if x[0] > 0]
    return " ".join(x for _, _, x in sorted(best, key=lambda t: t[1])) or "I could not find that in the documents."


def match_projects(prompt, text):
    have = set(words(text))
    projects = re.findall(r"ProjectID: (\S+) \| ProjectName: (.*?) \| Desc: (.*)", prompt)
    ranked = sorted(projects, key=lambda p: -len(have & set(words(p[1] + " " + p[2]))))
    matches = [{"ProjectID": pid, "ProjectName": name, "DocumentDesc": " ".join(text.split()[:12]), "Category": "General"}
               for pid, name, _ in ranked[:1]]
    return "```json\n" + json.dumps(matches) + "\n```"


def audio_facts(data):
    with wave.open(io.BytesIO(data)) as w:
        rate, channels, width, frames = w.getframerate(), w.getnchannels(), w.getsampwidth(), w.readframes(w.getnframes())
    samples = struct.unpack("<%dh" % (len(frames) // 2), frames[:len(frames) // 2 * 2]) if width == 2 else [(b - 128) * 256 for b in frames]
    per_second = rate * channels
    seconds = [samples[i:i + per_second] for i in range(0, len(samples), per_second)] or [[0]]
    rms = [math.sqrt(sum(x * x for x in sec) / len(sec)) if sec else 0 for sec in seconds]
    level = lambda r: 20 * math.log10(r / 32768) if r > 0 else -96.0
    overall = math.sqrt(sum(r * r for r in rms) / len(rms))
    return {"duration": len(samples) / per_second, "rate": rate, "channels": channels, "level": level(overall),
            "loudest": max(range(len(rms)), key=lambda i: rms[i]), "quiet": sum(1 for r in rms if level(r) < -50)}


def minutes(data, prompt):
    f = audio_facts(data)
    text = (f"**Subject: Recording of {f['duration']:.0f} seconds**\n"
            f"## Summary\nThe recording lasts {f['duration']:.1f} seconds ({f['rate']} Hz, {f['channels']} channel(s)) "
            f"at an average level of {f['level']:.1f} dBFS; {f['quiet']} second(s) are near silence.\n")
    if "**Highlights**" in prompt:
        text += f"**Highlights**\n- The loudest passage starts at {f['loudest']} s.\n"
    if "**Tasks**" in prompt:
        text += f"**Tasks**\n- Review the passage at {f['loudest']} s.\n"
    return text


def gemini_key_ok(h):
    if not h.query.get("key", "").startswith("AIza"):
        h.send(400, {"error": {"code": 400, "message": "API key not valid. Please pass a valid API key.", "status": "INVALID_ARGUMENT"}})
        return False
    return True


def openai_key_ok(h):
    if not h.headers.get("Authorization", "").startswith("Bearer sk-"):
        h.send(401, {"error": {"message": "Incorrect API key provided.", "type": "invalid_request_error", "code": "invalid_api_key"}})
        return False
    return True


def gm_models(h, raw):
    if gemini_key_ok(h):
        h.send(200, {"models": [{"name": "models/gemini-1.5-flash"}, {"name": "models/text-embedding-004"}]})


def gm_embed(h, raw, model):
    if gemini_key_ok(h):
        parts = json.loads(raw)["content"]["parts"]
        h.send(200, {"embedding": {"values": embed(" ".join(p.get("text", "") for p in parts))}})


def gm_generate(h, raw, model):
    if not gemini_key_ok(h):
        return
    parts = json.loads(raw)["contents"][-1]["parts"]
    prompt = parts[0].get("text", "")
    audio = next((p["file_data"]["file_uri"] for p in parts if "file_data" in p), None)
    if audio:
        if audio not in gemini_files:
            return h.send(400, {"error": {"code": 400, "message": "File not found: " + audio}})
        text = minutes(gemini_files[audio]["data"], prompt)
    elif "Projects:" in prompt:
        content = " ".join(p.get("text", "") for p in parts[1:])
        content += " ".join(base64.b64decode(p["inline_data"]["data"]).decode("latin-1") for p in parts[1:] if "inline_data" in p)
        text = match_projects(prompt, content)
    else:
        text = answer(section(prompt, "Context:", r"Conversation history:|Question:"), section(prompt, "Question:", r"$^"))
    h.send(200, {"candidates": [{"content": {"role": "model", "parts": [{"text": text}]}, "finishReason": "STOP"}]})


def gm_upload(h, raw):
    if "upload_id" not in h.query:
        if not gemini_key_ok(h):
            return
        uid = uuid.uuid4().hex
        uploads[uid] = {"meta": {"mimeType": h.headers.get("X-Goog-Upload-Header-Content-Type")}, "data": bytearray()}
        return h.send(200, json.loads(raw or b"{}"), headers={"X-Goog-Upload-URL": f"http://{h.headers.get('Host')}/upload/v1beta/files?upload_id={uid}"})
    up = uploads.pop(h.query["upload_id"], None)
    if up is None:
        return h.send(404, {"error": {"code": 404, "message": "Unknown upload"}})
    uri = f"http://{h.headers.get('Host')}/v1beta/files/{h.query['upload_id']}"
    gemini_files[uri] = {"mimeType": up["meta"]["mimeType"], "data": bytes(raw)}
    h.send(200, {"file": {"name": "files/" + h.query["upload_id"], "uri": uri, "mimeType": up["meta"]["mimeType"], "sizeBytes": str(len(raw))}})


def oa_models(h, raw):
    if openai_key_ok(h):
        h.send(200, {"object": "list", "data": [{"id": "gpt-4", "object": "model"}, {"id": "text-embedding-ada-002", "object": "model"}]})


def oa_embeddings(h, raw):
    if openai_key_ok(h):
        body = json.loads(raw)
        h.send(200, {"object": "list", "model": body.get("model"), "usage": {"prompt_tokens": 0, "total_tokens": 0},
                     "data": [{"object": "embedding", "index": 0, "embedding": embed(str(body["input"]))}]})


def oa_chat(h, raw):
    if not openai_key_ok(h):
        return
    body = json.loads(raw)
    content = body["messages"][-1]["content"]
    prompt = content if isinstance(content, str) else " ".join(p.get("text", "") for p in content)
    if "[Question=" in prompt:
        text = answer(section(prompt, "[Embeddings=", r"\]"), section(prompt, "[Question=", r"\]"))
    else:
        text = prompt.split("-->", 1)[-1].strip()
    h.send(200, {"id": "chatcmpl-" + uuid.uuid4().hex, "object": "chat.completion", "model": body.get("model"),
                 "choices": [{"index": 0, "message": {"role": "assistant", "content": text}, "finish_reason": "stop"}],
                 "usage": {"prompt_tokens": 0, "completion_tokens": 0, "total_tokens": 0}})


def oa_transcribe(h, raw):
    if not openai_key_ok(h):
        return
    form = BytesParser().parsebytes(b"Content-Type: " + h.headers["Content-Type"].encode() + b"\r\n\r\n" + raw)
    audio = next(p.get_payload(decode=True) for p in form.get_payload() if p.get_param("name", header="content-disposition") == "file")
    f = audio_facts(audio)
    h.send(200, {"text": f"Audio of {f['duration']:.1f} seconds at {f['rate']} Hz with an average level of {f['level']:.1f} dBFS."})


ROUTES = {
    "GET": [(r"/drive/v3/files", g_files_list), (r"/drive/v3/files/([^/]+)", g_files_get),
            (r"/v4/spreadsheets/([^/]+)", g_sheet_get), (r"/v4/spreadsheets/([^/]+)/values/([^/]+)", g_values_get),
            (r"/v1/documents/([^/]+)", g_document), (r"/drive/v3/about", g_about),
            (r"/calendar/v3/calendars/([^/]+)/events", g_events),
            (r"/v1beta/models", gm_models), (r"/v1/models", oa_models)],
    "POST": [(r"/drive/v3/files", g_files_create), (r"/upload/drive/v3/files", g_upload_start),
             (r"/v4/spreadsheets", g_sheet_create), (r"/v4/spreadsheets/([^/]+)/values/([^/]+):append", g_values_append),
             (r"/v1beta/models/([^/:]+):embedContent", gm_embed), (r"/v1beta/models/([^/:]+):generateContent", gm_generate),
             (r"/upload/v1beta/files", gm_upload), (r"/v1/embeddings", oa_embeddings), (r"/v1/chat/completions", oa_chat),
             (r"/v1/audio/transcriptions", oa_transcribe)],
    "PUT": [(r"/upload/drive/v3/files", g_upload_data), (r"/v4/spreadsheets/([^/]+)/values/([^/:]+)", g_values_update)],
}

if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("listening on port", server.server_address[1], flush=True)
    server.serve_forever()
