using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.GameFramework;

// The host's part: no engine loop runs here, so the frame number is set by hand.
Time.frameCount = 120;

Debugger.Log("player {0} joined room {1}", "alice", 7);
Debugger.LogWarning("low memory: {0} MB", 64);
Debugger.LogError("save failed");
Debugger.LogException("load: ", new InvalidOperationException("file is locked"));

var worker = new Thread(() => Debugger.LogAsync("downloaded {0} bytes", 2048));
worker.Start();
worker.Join();

Debugger.Assert(1 + 1 == 3, "arithmetic");

var net = new DebugModel();
net.SetDebug(true);
net.SetModel("net");
net.SetColor("cyan");
net.Log("connected to {0}", "lobby");
net.SaveLog(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "net.txt"));
