#!/usr/bin/python3
"""Test stand-in for the device's websimulator.py: keeps its last argument and prints it on `get`."""
import os
import sys

kept = os.path.join(os.path.dirname(os.path.abspath(__file__)), "websimulator.last")
if sys.argv[-1] == "get":
    if os.path.exists(kept):
        with open(kept) as f:
            print(f.read())
else:
    with open(kept, "w") as f:
        f.write(sys.argv[-1])
