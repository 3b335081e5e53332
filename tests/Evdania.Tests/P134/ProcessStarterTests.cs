using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Fog.Project.HE7Flooding2D;
using Microsoft.CSharp;
using Xunit;

namespace Evdania.Tests.P134
{
    public class ProcessStarterTests
    {
        // A small engine: it sends its messages over the pipe named after its own process id,
        // each as a header with the size followed by the message, as the 2D engine does.
        private const string EngineSource = @"
using evdania.he2d;
using Fog.Project.HE7Flooding2D;
using Google.Protobuf;
static class Engine
{
    static int Main(string[] args)
    {
        var pipe = new NamedPipeClient(System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
        pipe.Start();
        Send(pipe, new ProcessMessage { Type = ProcessMessage.Types.MessageType.Information, Progress = 40 });
        var warning = new ProcessMessage { Type = ProcessMessage.Types.MessageType.Warning, Text = args[0] };
        warning.Points.Add(new ProcessMessage.Types.Point { X = 1.5, Y = 2.5, Label = ""P1"" });
        Send(pipe, warning);
        Send(pipe, new ProcessMessage { Type = ProcessMessage.Types.MessageType.Finished, Text = ""fertig"" });
        pipe.Stop();
        return int.Parse(args[1]);
    }
    static void Send(NamedPipeClient pipe, ProcessMessage m)
    {
        byte[] bytes = m.ToByteArray();
        pipe.WriteMessage(new ProcessMessage.Types.Header { Size = bytes.Length }.ToByteArray());
        pipe.WriteMessage(bytes);
    }
}";

        private sealed class EngineStarter : ProcessStarter
        {
            private readonly string exe;
            public EngineStarter(string exe_, params string[] args) : base(args) => exe = exe_;
            public override EProcessType ProcessType => EProcessType.Simulation;
            protected override string ExeName => exe;
        }

        private static readonly Lazy<string> Engine = new Lazy<string>(BuildEngine);

        private static string BuildEngine()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string exe = Path.Combine(dir, "P134Engine.exe");
            var options = new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe };
            options.ReferencedAssemblies.AddRange(new[] { "System.dll", "System.Core.dll",
                Path.Combine(dir, "Fog.Project.HE7Flooding2D.dll"), Path.Combine(dir, "Google.Protobuf.dll"),
                Path.Combine(System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory(), "Facades", "netstandard.dll") });
            CompilerResults result = new CSharpCodeProvider().CompileAssemblyFromSource(options, EngineSource);
            Assert.False(result.Errors.HasErrors, string.Join(Environment.NewLine, result.Output.Cast<string>()));
            return exe;
        }

        [Fact]
        public void Start_EmpfaengtFortschrittGisDatenUndEnde_UeberDiePipe()
        {
            var starter = new EngineStarter(Engine.Value, "Zelle ohne Höhe", "0");
            var progress = new List<int>();
            GisEventArgs gis = null;
            MessageEventArgs finished = null, exited = null;
            var done = new CountdownEvent(2);
            starter.ProgressChanged += e => progress.Add(e.Progress);
            starter.GisData += e => gis = e;
            starter.Finished += e => { finished = e; done.Signal(); };
            starter.Exited += e => { exited = e; done.Signal(); };

            Assert.True(starter.Start(false));
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));

            Assert.Equal(new[] { 40 }, progress);
            Assert.Equal("Zelle ohne Höhe", gis.Message);
            Assert.Equal(MessageEventArgs.MessageType.Warning, gis.Type);
            Assert.Equal(2.5, gis.Points[0].Y);
            Assert.Equal(MessageEventArgs.MessageType.Finished, finished.Type);
            Assert.Equal("fertig", finished.Message);
            Assert.Equal(MessageEventArgs.MessageType.Information, exited.Type);
            Assert.Equal("2D-Simulation wurde erfolgreich beendet.", exited.Message);
        }
    
        [Fact]
        public void Start_ProzessEndetMitFehlercode_MeldetFehlerBeimBeenden()
        {
            var starter = new EngineStarter(Engine.Value, "x", "3");
            MessageEventArgs exited = null;
            var done = new ManualResetEventSlim();
            starter.Exited += e => { exited = e; done.Set(); };

            Assert.True(starter.Start(false));
            Assert.True(done.Wait(TimeSpan.FromSeconds(60)));

            Assert.Equal(MessageEventArgs.MessageType.Error, exited.Type);
            Assert.Equal("2D-Simulation wurde mit Fehler beendet.", exited.Message);
        }
    }
}
