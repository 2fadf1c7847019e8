// Stand-in for Xamarin.Android.Support.v4 (Android.Support.V4.App): support fragments, their manager and
// transactions with a back stack, the fragment activity that drives them, and the drawer toggle.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Views;

namespace Android.Support.V4
{
    /// <summary>
    /// Fragment states are raised and lowered one level at a time by the manager's Subir and Bajar.
    /// FragmentActivity passes each of its lifecycle steps to the manager as a level: 3 on start
    /// and pause, 4 on resume, 2 on stop and 0 on destroy. A commit only queues its transaction and
    /// posts its execution to the main looper. Executing a replace records the fragments it
    /// removed, so popping the back stack can undo its operations in reverse order. Back press pops
    /// the stack or finishes the activity.
    /// </summary>
    internal static class Placeholder { }
}

namespace Android.Support.V4.App
{
    using View = Android.Views.View;

    public class Fragment : Java.Lang.Object
    {
        bool menu;
        // 0 new, 1 created, 2 view created, 3 started, 4 resumed.
        internal int State;

        public Fragment() { }

        public FragmentActivity Activity { get; internal set; }
        public FragmentManager FragmentManager { get; internal set; }
        public View View { get; internal set; }
        public string Tag { get; internal set; }
        public int Id { get; internal set; }
        public bool IsAdded { get; internal set; }
        public bool IsVisible => IsAdded && View != null && View.Parent != null && View.Visibility == ViewStates.Visible;
        /// <summary>
        /// RetainInstance is only stored here and has no effect, unlike the support library, where
        /// a retained fragment outlives the recreation of its activity.
        /// </summary>
        public bool RetainInstance { get; set; }

        public bool HasOptionsMenu
        {
            get { return menu; }
            set
            {
                if (menu == value) return;
                menu = value;
                if (IsAdded) Activity.InvalidateOptionsMenu();
            }
        }

        public string GetString(int resId) => Activity.GetString(resId);
        public void StartActivity(Intent intent) => Activity.StartActivity(intent);

        public virtual void OnAttach(Activity activity) { }
        public virtual void OnCreate(Bundle savedInstanceState) { }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public virtual void OnStart() { }
        public virtual void OnResume() { }
        public virtual void OnPause() { }
        public virtual void OnStop() { }
        public virtual void OnDestroyView() { }
        public virtual void OnDestroy() { }
        public virtual void OnDetach() { }
        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }
        public virtual void OnPrepareOptionsMenu(IMenu menu) { }
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;
    }

    public class FragmentActivity : Activity
    {
        FragmentManager fm;

        public FragmentManager SupportFragmentManager => fm ??= new FragmentManager(this);

        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.Dispatch(3);
        }

        protected override void OnResume()
        {
            base.OnResume();
            SupportFragmentManager.Dispatch(4);
        }

        protected override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.Dispatch(3);
        }

        protected override void OnStop()
        {
            base.OnStop();
            SupportFragmentManager.Dispatch(2);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SupportFragmentManager.Dispatch(0);
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStackImmediate()) Finish();
        }

        IEnumerable<Fragment> ConMenu => SupportFragmentManager.Added.Where(f => f.HasOptionsMenu).ToList();

        internal override bool DispatchCreateOptionsMenu(IMenu menu)
        {
            bool mostrar = base.DispatchCreateOptionsMenu(menu);
            foreach (var f in ConMenu)
            {
                f.OnCreateOptionsMenu(menu, MenuInflater);
                mostrar = true;
            }
            return mostrar;
        }

        internal override bool DispatchPrepareOptionsMenu(IMenu menu)
        {
            bool mostrar = base.DispatchPrepareOptionsMenu(menu);
            foreach (var f in ConMenu) f.OnPrepareOptionsMenu(menu);
            return mostrar;
        }

        internal override bool DispatchOptionsItemSelected(IMenuItem item)
        {
            return base.DispatchOptionsItemSelected(item) || ConMenu.Any(f => f.OnOptionsItemSelected(item));
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        readonly FragmentActivity actividad;
        internal readonly List<Fragment> Added = new List<Fragment>();
        readonly List<Fragment> activos = new List<Fragment>();
        readonly List<FragmentTransaction> pila = new List<FragmentTransaction>();
        readonly List<FragmentTransaction> pendientes = new List<FragmentTransaction>();

        internal FragmentManager(FragmentActivity actividad) { this.actividad = actividad; }

        public int BackStackEntryCount => pila.Count;

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentByTag(string tag) => Added.LastOrDefault(f => f.Tag == tag) ?? activos.LastOrDefault(f => f.Tag == tag);


        public void PopBackStack() => Looper.Main.Post(() => { ExecutePendingTransactions(); Pop(); });

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return Pop();
        }

        // Transactions run after the current UI work, or when the activity starts, as on Android.
        internal int Commit(FragmentTransaction t)
        {
            pendientes.Add(t);
            Looper.Main.Post(() => ExecutePendingTransactions());
            return t.BackStack ? pila.Count : -1;
        }

        public bool ExecutePendingTransactions()
        {
            bool hubo = false;
            while (pendientes.Count > 0)
            {
                var t = pendientes[0];
                pendientes.RemoveAt(0);
                if (t.BackStack) pila.Add(t);
                foreach (var op in t.Ops) Ejecutar(op, t.BackStack);
                hubo = true;
            }
            return hubo;
        }

        void Ejecutar(FragmentTransaction.Op op, bool guardar)
        {
            if (op.Tipo == 'r')
            {
                op.Quitados = Added.Where(f => f.Id == op.Contenedor && f != op.Fragmento).ToList();
                foreach (var f in op.Quitados) Quitar(f, guardar);
                op.YaEstaba = Added.Contains(op.Fragmento);
                if (!op.YaEstaba) Poner(op.Fragmento, op.Contenedor, op.Tag);
            }
            else Quitar(op.Fragmento, guardar);
        }

        bool Pop()
        {
            if (pila.Count == 0) return false;
            var t = pila[pila.Count - 1];
            pila.RemoveAt(pila.Count - 1);
            foreach (var op in Enumerable.Reverse(t.Ops))
            {
                if (op.Tipo == 'r')
                {
                    if (!op.YaEstaba) Quitar(op.Fragmento, false);
                    foreach (var f in op.Quitados) Poner(f, f.Id, f.Tag);
                }
                else Poner(op.Fragmento, op.Fragmento.Id, op.Fragmento.Tag);
            }
            return true;
        }

        void Poner(Fragment f, int contenedor, string tag)
        {
            if (f.Tag != null && tag != null && f.Tag != tag)
                throw new Java.Lang.IllegalStateException("Can't change tag of fragment " + f.GetType().Name + ": was " + f.Tag + " now " + tag);
            f.Tag = tag ?? f.Tag;
            f.Id = contenedor;
            if (!activos.Contains(f)) activos.Add(f);
            Added.Add(f);
            f.IsAdded = true;
            Subir(f, Nivel);
            if (f.HasOptionsMenu) actividad.InvalidateOptionsMenu();
        }

        void Quitar(Fragment f, bool guardar)
        {
            if (!Added.Remove(f)) return;
            f.IsAdded = false;
            Bajar(f, 1);
            if (!guardar && !pila.Any(t => t.Ops.Any(o => o.Fragmento == f || (o.Quitados?.Contains(f) ?? false))))
            {
                Bajar(f, 0);
                activos.Remove(f);
            }
            if (f.HasOptionsMenu) actividad.InvalidateOptionsMenu();
        }

        int Nivel => actividad.State == Activity.Estado.Activo ? 4
            : actividad.State == Activity.Estado.Iniciado || actividad.State == Activity.Estado.Pausado ? 3
            : actividad.State == Activity.Estado.Destruido ? 0 : 2;

        void Subir(Fragment f, int nivel)
        {
            if (f.State < 1 && nivel >= 1)
            {
                f.Activity = actividad;
                f.FragmentManager = this;
                f.OnAttach(actividad);
                // The saved state is always null in this stub, unlike the support library, which
                // passes a fragment its saved state when it is recreated.
                f.OnCreate(null);
                f.State = 1;
            }
            if (f.State < 2 && nivel >= 2)
            {
                var contenedor = actividad.FindViewById(f.Id) as ViewGroup
                    ?? throw new Java.Lang.IllegalArgumentException("No view found for id 0x" + f.Id.ToString("x") + " (" + (AppFiles.Name("Id", f.Id) ?? "unknown") + ") for fragment " + f.GetType().Name);
                f.View = f.OnCreateView(actividad.LayoutInflater, contenedor, null);
                if (f.View != null)
                {
                    f.View.Parent?.RemoveView(f.View);
                    contenedor.AddView(f.View);
                }
                f.OnActivityCreated(null);
                f.State = 2;
            }
            if (f.State < 3 && nivel >= 3) { f.OnStart(); f.State = 3; }
            if (f.State < 4 && nivel >= 4) { f.OnResume(); f.State = 4; }
        }

        void Bajar(Fragment f, int nivel)
        {
            if (f.State > 3 && nivel <= 3) { f.OnPause(); f.State = 3; }
            if (f.State > 2 && nivel <= 2) { f.OnStop(); f.State = 2; }
            if (f.State > 1 && nivel <= 1)
            {
                f.OnDestroyView();
                f.View?.Parent?.RemoveView(f.View);
                f.View = null;
                f.State = 1;
            }
            if (f.State > 0 && nivel <= 0) { f.OnDestroy(); f.OnDetach(); f.State = 0; }
        }

        // The activity's lifecycle carried to its fragments (added ones; at destruction all).
        internal void Dispatch(int nivel)
        {
            foreach (var f in (nivel == 0 ? activos : Added).ToList())
            {
                if (f.State < nivel && f.IsAdded) Subir(f, nivel);
                else Bajar(f, nivel);
            }
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        internal sealed class Op
        {
            internal char Tipo;
            internal int Contenedor;
            internal Fragment Fragmento;
            internal string Tag;
            internal List<Fragment> Quitados;
            internal bool YaEstaba;
        }

        readonly FragmentManager fm;
        bool hecho;
        internal readonly List<Op> Ops = new List<Op>();
        internal bool BackStack;

        internal FragmentTransaction(FragmentManager fm) { this.fm = fm; }

        /// <summary>
        /// Both animation resources are ignored in this stub, unlike the support library, which
        /// plays them on entering and leaving fragments.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => Replace(containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            Ops.Add(new Op { Tipo = 'r', Contenedor = containerViewId, Fragmento = fragment, Tag = tag });
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            Ops.Add(new Op { Tipo = 'd', Fragmento = fragment });
            return this;
        }

        /// <summary>
        /// The name is ignored here, unlike the support library, which keeps it on the back stack
        /// entry.
        /// </summary>
        public FragmentTransaction AddToBackStack(string name)
        {
            BackStack = true;
            return this;
        }

        public int Commit()
        {
            if (hecho) throw new Java.Lang.IllegalStateException("commit already called");
            hecho = true;
            return fm.Commit(this);
        }
    }

    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        readonly DrawerLayout drawer;

        /// <summary>
        /// Only the drawer is kept, unlike the support library, which uses the activity, icon and
        /// description resources for the home indicator.
        /// </summary>
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            drawer = drawerLayout;
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public virtual void OnDrawerOpened(View drawerView) { }
        public virtual void OnDrawerClosed(View drawerView) { }
        public virtual void OnDrawerSlide(View drawerView, float slideOffset) { }
        public virtual void OnDrawerStateChanged(int newState) { }
        /// <summary>
        /// SyncState and the drawer callbacks above do nothing in this stub, so no indicator is
        /// drawn or updated, unlike the support library.
        /// </summary>
        public virtual void SyncState() { }
        public virtual void OnConfigurationChanged(Configuration newConfig) { }

        // The action bar's home button opens or closes the drawer.
        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled) return false;
            if (drawer.IsDrawerVisible(GravityCompat.Start)) drawer.CloseDrawer(GravityCompat.Start);
            else drawer.OpenDrawer(GravityCompat.Start);
            return true;
        }
    }
}
