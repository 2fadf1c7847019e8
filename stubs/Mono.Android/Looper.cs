// Stand-in for Mono.Android (the main thread's Looper): one UI thread with a SynchronizationContext, counting
// queued work, running async-void handlers and tracked background work, so that the host can wait until idle.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Android.OS
{
    internal sealed class Looper : SynchronizationContext
    {
        internal static readonly Looper Main = new Looper();

        readonly BlockingCollection<(SendOrPostCallback, object)> cola = new BlockingCollection<(SendOrPostCallback, object)>();
        readonly Thread hilo;
        int pendientes;
        long ultimoCambio = Environment.TickCount64;

        Looper()
        {
            hilo = new Thread(Bucle) { IsBackground = true, Name = "main" };
            hilo.Start();
        }

        internal bool IsCurrent => Thread.CurrentThread == hilo;

        void Bucle()
        {
            SetSynchronizationContext(this);
            foreach (var (d, state) in cola.GetConsumingEnumerable())
            {
                // Run as a task of Planificador, so Task.Factory.StartNew from UI code is counted too.
                var t = new Task(_ => d(state), Planificador.Instancia);
                try { t.RunSynchronously(Planificador.Instancia); if (t.IsFaulted) Android.Host.Device.Crash(t.Exception.InnerException); }
                finally { Cambio(-1); }
            }
        }

        internal void Cambio(int delta)
        {
            Interlocked.Add(ref pendientes, delta);
            Interlocked.Exchange(ref ultimoCambio, Environment.TickCount64);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Cambio(1);
            cola.Add((d, state));
        }

        internal void Post(Action action) => Post(_ => action(), null);

        // A worker's start and finish requests reach the UI thread when its work item ends, in the order it
        // made them, as the activity manager takes one thread's requests in order.
        [ThreadStatic] static List<Action> pedidos;
        internal void Pedir(Action action) { if (pedidos != null) pedidos.Add(action); else Post(action); }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent) { d(state); return; }
            System.Exception error = null;
            using (var hecho = new ManualResetEventSlim())
            {
                Post(_ => { try { d(state); } catch (System.Exception ex) { error = ex; } finally { hecho.Set(); } }, null);
                hecho.Wait();
            }
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        internal T Send<T>(Func<T> f)
        {
            T r = default(T);
            Send(_ => r = f(), null);
            return r;
        }

        public override void OperationStarted() => Cambio(1);
        public override void OperationCompleted() => Cambio(-1);
        public override SynchronizationContext CreateCopy() => this;

        // Runs work off the UI thread (a service's worker thread) while the host still counts it and its awaits.
        internal void RunInBackground(Action action) => Trabajo.Instancia.Post(_ => action(), null);

        // Idle: nothing queued, running or awaited, and nothing changed for a short quiet time (which lets
        // untracked Task.Run work post back with RunOnUiThread).
        internal bool WaitIdle(int timeoutMs)
        {
            long limite = Environment.TickCount64 + timeoutMs;
            while (Environment.TickCount64 < limite)
            {
                if (Volatile.Read(ref pendientes) == 0 && Environment.TickCount64 - Interlocked.Read(ref ultimoCambio) >= 200)
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        // Runs the UI thread's own callbacks inline, and tasks started from them on the pool, counted.
        sealed class Planificador : TaskScheduler
        {
            internal static readonly Planificador Instancia = new Planificador();

            protected override void QueueTask(Task t) => Trabajo.Instancia.Post(_ => TryExecuteTask(t), null);
            protected override bool TryExecuteTaskInline(Task t, bool encolada) => t.AsyncState == this && TryExecuteTask(t);
            protected override IEnumerable<Task> GetScheduledTasks() => null;
        }

        sealed class Trabajo : SynchronizationContext
        {
            internal static readonly Trabajo Instancia = new Trabajo();

            public override void Post(SendOrPostCallback d, object state)
            {
                Main.Cambio(1);
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    SetSynchronizationContext(this);
                    pedidos = new List<Action>();
                    try { d(state); }
                    catch (System.Exception ex) { Android.Util.Log.Error("AndroidRuntime", "FATAL EXCEPTION in worker: " + ex); }
                    finally { pedidos.ForEach(Main.Post); pedidos = null; SetSynchronizationContext(null); Main.Cambio(-1); }
                });
            }

            public override void OperationStarted() => Main.Cambio(1);
            public override void OperationCompleted() => Main.Cambio(-1);
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
