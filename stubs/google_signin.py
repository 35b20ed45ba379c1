#!/usr/bin/env python3
"""Sign-in stand-in: leaves behind what a finished Google sign-in would (see README: stand-ins).

Usage: google_signin.py PROGRAM_FOLDER
Writes PROGRAM_FOLDER/gdrivecred.json (client secrets with a stand-in client id) and a token in
each of the three token folders under the user's home (.credentials/drive-dotnet-quickstart.json,
...-calendar.json, ...-recent.json): an access token with a refresh token and a long lifetime,
so the program loads it without a browser and the stand-in server accepts it.
"""
import json, sys, uuid
from datetime import datetime, timezone
from pathlib import Path

folder = Path(sys.argv[1] if len(sys.argv) > 1 else ".")
(folder / "gdrivecred.json").write_text(json.dumps({"installed": {
    "client_id": "standin-client.apps.googleusercontent.com", "client_secret": "standin-secret",
    "auth_uri": "https://accounts.google.com/o/oauth2/auth", "token_uri": "https://oauth2.googleapis.com/token",
    "redirect_uris": ["http://localhost"]}}))
issued = datetime.now(timezone.utc)
for suffix in ("", "-calendar", "-recent"):
    store = Path.home() / ".credentials" / f"drive-dotnet-quickstart{suffix}.json"
    store.mkdir(parents=True, exist_ok=True)
    (store / "Google.Apis.Auth.OAuth2.Responses.TokenResponse-user").write_text(json.dumps({
        "access_token": "standin-" + uuid.uuid4().hex, "token_type": "Bearer", "expires_in": 315360000,
        "refresh_token": "standin-refresh-" + uuid.uuid4().hex, "scope": "https://www.googleapis.com/auth/drive",
        "Issued": issued.astimezone().strftime("%Y-%m-%dT%H:%M:%S%z"), "IssuedUtc": issued.strftime("%Y-%m-%dT%H:%M:%SZ")}))
print("signed in:", Path.home() / ".credentials")
