using Android.Support.V4.App;
using System.Collections.Generic;

namespace Binary.InHotel.UI.Droid.Clases.Sistema
{
    /// <summary>
    /// Eliminar del historial de fragment, los anteriores si su número es mayor que 4.
    /// </summary>
    static public class BackStack
    {
        public static void LimpiarTodo(FragmentManager frgMan)
        {
            LimpiarTodo(frgMan, false);
        }

        public static void LimpiarTodo(FragmentManager frgMan, bool limpiarTodo)
        {
            var count = frgMan.BackStackEntryCount;

            // Pops entries one at a time, each finishing before the next. The loop tries count + 1
            // pops, and popping an empty stack does nothing.
            if (limpiarTodo)
            {
                for (int i = 0; i <= count; ++i)
                {
                    frgMan.PopBackStackImmediate();
                }

                return;
            }

            // Once there are more than 4 entries, entries are popped until only 1 is left. Stacks
            // with 4 or fewer entries are left alone.
            var nivelMin = 1;   // Número mínimo de navegación a eliminar.
            var nivelMax = 4;   // Número máximo de navegación a eliminar.

            if (count > nivelMax)
            {
                while (count > nivelMin)
                {
                    frgMan.PopBackStackImmediate();
                    // Reads the count again after every pop, so each pass uses the real remaining
                    // size.
                    count = frgMan.BackStackEntryCount;
                }
            }
        }

        /// <summary>
        /// Eliminar un fragmento de la pila de navegación
        /// </summary>
        /// <param name="frgMan">FragmentManager</param>
        /// <param name="tagFragment">Tag del fragment</param>       
        /// <param name="transitions">true si se indica transición</param>
        public static void LimpiarFragment(FragmentManager frgMan, string tagFragment, bool transitions)
        {
            // When the tag is not found, the transaction is started but never committed.
            FragmentTransaction ft = frgMan.BeginTransaction();
            Android.Support.V4.App.Fragment frg = frgMan.FindFragmentByTag(tagFragment);
            if (frg != null)
            {
                if (transitions)
                {
                    ft.SetCustomAnimations(global::Android.Resource.Animation.FadeIn, global::Android.Resource.Animation.FadeOut);
                    ft.Remove(frg).Commit();
                }
                else
                {
                    ft.Remove(frg).Commit();
                }
                // Removing the fragment does not pop its back-stack entry, so a separate
                // asynchronous pop of the top entry follows.
                frgMan.PopBackStack();
            }
        }
    }
}
